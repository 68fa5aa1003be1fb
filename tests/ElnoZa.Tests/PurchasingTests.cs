/*
 * Round-trips each Purchasing table through its controller with RoundTrip.Run, one row per test
 * with key values of its own. PurchaseOrderHeader names TotalDue as computed by the database.
 * Run's comparisons therefore skip it, and the test checks the sum afterwards.
 */
using System;
using Xunit;

namespace ElnoZa.Tests
{
	/// <summary>
	/// Round trips of the Purchasing tables through their controllers.
	/// </summary>
	public class PurchasingTests
	{
		/// <summary>
		/// A fixed timestamp, so ModifiedDate and the other dates compare equal after the round
		/// trip.
		/// </summary>
		static readonly DateTime Day = new DateTime(2005, 7, 14, 9, 30, 15);

		[Fact]
		public void ProductVendor()
		{
			ProductVendor row = new ProductVendor(910001, 910002, 17, 47.25m, 50.2635m, DateTime.MinValue, 100, 1000, 250, "PVU", Day);
			RoundTrip.Run(new ProductVendorController(), row, "[ProductID] = 910001 AND [VendorID] = 910002", p => p.StandardPrice = 48.75m);
		}

		[Fact]
		public void PurchaseOrderHeader()
		{
			// TotalDue is the database's (SubTotal + TaxAmt + Freight)
			PurchaseOrderHeader row = new PurchaseOrderHeader(0, 4, 2, 910011, 910012, 3, Day, DateTime.MinValue, 8847.30m, 707.784m, 221.1825m, 0m, Day);
			// The change sets Status to 3, and the returned row still holds the TotalDue read back
			// after Insert.
			PurchaseOrderHeader saved = RoundTrip.Run(new PurchaseOrderHeaderController(), row, "[EmployeeID] = 910011 AND [VendorID] = 910012",
				p => p.Status = 3, "TotalDue");
			// 8847.30 + 707.784 + 221.1825 = 9776.2665; the 0m written for TotalDue is not what
			// comes back.
			Assert.Equal(9776.2665m, saved.TotalDue);
		}

		[Fact]
		public void ShipMethod()
		{
			ShipMethod row = new ShipMethod(0, "ShipMethod round trip", 3.95m, 0.99m, new Guid("6be756d9-d7be-4463-8f2c-ae60c710d606"), Day);
			RoundTrip.Run(new ShipMethodController(), row, "[Name] = 'ShipMethod round trip'", s => s.ShipRate = 1.49m);
		}

		[Fact]
		public void Vendor()
		{
			Vendor row = new Vendor(0, "VENDORTEST0001", "Vendor round trip", 1, true, false, null, Day);
			// The vendor is found by AccountNumber, and the change raises CreditRating from 1 to
			// 3.
			RoundTrip.Run(new VendorController(), row, "[AccountNumber] = 'VENDORTEST0001'", v => v.CreditRating = 3);
		}

		[Fact]
		public void VendorAddress()
		{
			VendorAddress row = new VendorAddress(910021, 910022, 3, Day);
			RoundTrip.Run(new VendorAddressController(), row, "[VendorID] = 910021 AND [AddressID] = 910022", v => v.AddressTypeID = 5);
		}

		[Fact]
		public void VendorContact()
		{
			VendorContact row = new VendorContact(910031, 910032, 2, Day);
			RoundTrip.Run(new VendorContactController(), row, "[VendorID] = 910031 AND [ContactID] = 910032", v => v.ContactTypeID = 7);
		}
	}
}
