/*
 * Round trips of four Person tables. Each test builds a row, most with fixed Guids and dates, then
 * passes RoundTrip.Run its controller, a WHERE expression on a distinctive name or city, and a
 * change to one field.
 */
using System;
using Xunit;

namespace ElnoZa.Tests
{
	/// <summary>
	/// Round trips of the Person tables through their controllers.
	/// </summary>
	public class PersonTests
	{
		[Fact]
		public void Address()
		{
			Address row = new Address(0, "1 Address Test Street", null, "Addresstown", 9001, "AT-9001",
				new Guid("a0000000-0000-0000-0000-000000009001"), new DateTime(2024, 1, 2, 3, 4, 5));
			// The filter is on City alone, so changing PostalCode leaves it still matching the
			// row.
			RoundTrip.Run(new AddressController(), row, "[City] = 'Addresstown'", r => r.PostalCode = "AT-9002");
		}

		[Fact]
		public void Contact()
		{
			Contact row = new Contact(0, true, null, "Contact", null, "Roundtrip", null, null, 2,
				null, "ContactTestPasswordHash", "CtSalt=", null,
				new Guid("c0000000-0000-0000-0000-000000009002"), new DateTime(2024, 2, 3, 4, 5, 6));
			RoundTrip.Run(new ContactController(), row, "[LastName] = 'Roundtrip' AND [FirstName] = 'Contact'", r => r.EmailPromotion = 1);
		}

		[Fact]
		public void ContactType()
		{
			ContactType row = new ContactType(0, "ContactType round trip", new DateTime(2024, 3, 4, 5, 6, 7));
			RoundTrip.Run(new ContactTypeController(), row, "[Name] = 'ContactType round trip'", r => r.ModifiedDate = new DateTime(2024, 3, 5, 6, 7, 8));
		}

		[Fact]
		public void StateProvince()
		{
			StateProvince row = new StateProvince(0, "SPT", "ZZ", true, "StateProvince round trip", 9004,
				new Guid("50000000-0000-0000-0000-000000009004"), new DateTime(2024, 4, 5, 6, 7, 8));
			// The change flips IsOnlyStateProvinceFlag from true to false, which goes over TDS as
			// a bit of 1 and then 0.
			RoundTrip.Run(new StateProvinceController(), row, "[Name] = 'StateProvince round trip'", r => r.IsOnlyStateProvinceFlag = false);
		}
	}
}
