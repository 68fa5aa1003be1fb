/*
 * Round-trips the Sales tables from ContactCreditCard to Individual through their controllers with
 * RoundTrip.Run, one row per test with its own keys or codes. Customer names AccountNumber as
 * computed by the database. Run's comparisons therefore skip it, and the test checks its format
 * afterwards. The other tests compare every property both after Insert and after the update.
 */
using System;
using Xunit;

namespace ElnoZa.Tests
{
	/// <summary>
	/// Round trips of the Sales tables ContactCreditCard to Individual through their controllers.
	/// </summary>
	public class SalesTests
	{
		/// <summary>
		/// Fixed, with whole seconds, so the dates written compare equal with the ones read back.
		/// </summary>
		static readonly DateTime Day = new DateTime(2004, 3, 22, 16, 5, 40);

		[Fact]
		public void ContactCreditCard()
		{
			ContactCreditCard row = new ContactCreditCard(920001, 920002, Day);
			RoundTrip.Run(new ContactCreditCardController(), row, "[ContactID] = 920001 AND [CreditCardID] = 920002", c => c.ModifiedDate = Day.AddHours(5));
		}

		[Fact]
		public void CountryRegionCurrency()
		{
			// The codes ZQ and ZQC form both the composite key and the where expression.
			CountryRegionCurrency row = new CountryRegionCurrency("ZQ", "ZQC", Day);
			RoundTrip.Run(new CountryRegionCurrencyController(), row, "[CountryRegionCode] = 'ZQ' AND [CurrencyCode] = 'ZQC'", c => c.ModifiedDate = Day.AddDays(1));
		}

		[Fact]
		public void CreditCard()
		{
			CreditCard row = new CreditCard(0, "CreditCard round trip", "92000111112222", 11, 2007, Day);
			RoundTrip.Run(new CreditCardController(), row, "[CardNumber] = '92000111112222'", c => c.ExpYear = 2008);
		}

		[Fact]
		public void Currency()
		{
			Currency row = new Currency("ZQD", "Currency round trip", Day);
			RoundTrip.Run(new CurrencyController(), row, "[CurrencyCode] = 'ZQD'", c => c.Name = "Currency round trip, renamed");
		}

		[Fact]
		public void CurrencyRate()
		{
			// Day.Date drops the time, so the rate's date is midnight of Day.
			CurrencyRate row = new CurrencyRate(0, Day.Date, "ZQR", "ZQS", 1.0875m, 1.0902m, Day);
			RoundTrip.Run(new CurrencyRateController(), row, "[FromCurrencyCode] = 'ZQR' AND [ToCurrencyCode] = 'ZQS'", c => c.EndOfDayRate = 1.1004m);
		}

		[Fact]
		public void Customer()
		{
			// AccountNumber is the database's ('AW' and the CustomerID in 8 digits)
			Customer row = new Customer(0, 0, null, "I", new Guid("0c7d8f33-d7ef-4e3c-b1aa-2c9d7a52b8f1"), Day);
			// The where literal is the row's Guid written in capitals, and the TerritoryID IS NULL
			// condition also requires the territory to be stored as NULL.
			Customer saved = RoundTrip.Run(new CustomerController(), row, "[rowguid] = '0C7D8F33-D7EF-4E3C-B1AA-2C9D7A52B8F1' AND [TerritoryID] IS NULL", c => c.CustomerType = "S", "AccountNumber");
			// For a CustomerID of 42 the expected AccountNumber is "AW00000042".
			Assert.Equal("AW" + saved.CustomerID.ToString("D8"), saved.AccountNumber);
		}

		[Fact]
		public void CustomerAddress()
		{
			CustomerAddress row = new CustomerAddress(920021, 920022, 2, new Guid("a3f1c6e2-5b7d-4f0e-9c1a-8e2b4d6f0a13"), Day);
			RoundTrip.Run(new CustomerAddressController(), row, "[CustomerID] = 920021 AND [AddressID] = 920022", c => c.AddressTypeID = 3);
		}

		[Fact]
		public void Individual()
		{
			Individual row = new Individual(920031, 920032, null, Day);
			// Demographics starts null, and the change sets XML text, which must come back as the
			// same string.
			RoundTrip.Run(new IndividualController(), row, "[CustomerID] = 920031",
				i => i.Demographics = "<IndividualSurvey><TotalPurchaseYTD>9120.5</TotalPurchaseYTD></IndividualSurvey>");
		}
	}
}
