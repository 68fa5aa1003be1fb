/*
 * Round-trips the Sales order, reason, quota, tax, territory, cart, offer and store tables through
 * their controllers with RoundTrip.Run. LineTotal, SalesOrderNumber and TotalDue are computed by
 * the database, so they are named to Run and skipped in comparisons, and the tests check the
 * computed values afterwards. SalesOrderHeader first tries its controller's lookups by status and
 * customer and by order number. It deletes that row before the full round trip so that Run's where
 * expression meets only one row. Single, from System.Linq, fails unless exactly one row is
 * returned.
 */
using System;
using System.Linq;
using Xunit;

namespace ElnoZa.Tests
{
	/// <summary>
	/// Round trips through the controllers of the Sales tables: orders, reasons, quotas, tax rates,
	/// territories, shopping carts, special offers and stores.
	/// </summary>
	public class SalesOrderTests
	{
		/// <summary>
		/// Fixed rather than the clock, so every date written compares equal after the round trip.
		/// </summary>
		static readonly DateTime At = new DateTime(2024, 5, 6, 7, 8, 9);

		[Fact]
		public void SalesOrderDetail()
		{
			// LineTotal is the database's (UnitPrice * (1 - UnitPriceDiscount) * OrderQty)
			SalesOrderDetail row = new SalesOrderDetail(71001, 0, null, 3, 707, 1, 19.99m, 0.1m, 0m, Guid.NewGuid(), At);
			// The change moves SpecialOfferID to 2, and saved keeps the LineTotal read back after
			// Insert.
			SalesOrderDetail saved = RoundTrip.Run(new SalesOrderDetailController(), row, "SalesOrderID = 71001", r => r.SpecialOfferID = 2, "LineTotal");
			// 19.99 × (1 − 0.1) = 17.991, times OrderQty 3 gives 53.973, not the 0m written.
			Assert.Equal(53.973m, saved.LineTotal);
		}

		[Fact]
		public void SalesOrderHeader()
		{
			SalesOrderHeaderController controller = new SalesOrderHeaderController();
			SalesOrderHeader row = new SalesOrderHeader(0, 1, At, At.AddDays(7), DateTime.MinValue, 5, true, "", "PO-SalesOrderHeader", null,
				72001, 72002, 0, 0, 72003, 72004, 5, 0, null, 0, 1000.50m, 80.04m, 25.01m, 0m, null, Guid.NewGuid(), At);
			// SalesOrderNumber ('SO' and the SalesOrderID) and TotalDue (SubTotal + TaxAmt + Freight) are the database's
			Assert.True(controller.Insert(row, false, null) == 1, controller.ErrorMessage);
			// Single asserts that status 5 with customer 72001 matches only the row just inserted.
			SalesOrderHeader saved = controller.SelectByStatusCustomerID(5, 72001).Single();
			// SalesOrderNumber and TotalDue are skipped here because the row as written does not
			// hold the database's values.
			RoundTrip.AssertSameValues(row, saved, "SalesOrderNumber", "TotalDue");
			// 1000.50 + 80.04 + 25.01 = 1105.55.
			Assert.Equal(1105.55m, saved.TotalDue);
			// SalesOrderNumber is 'SO' followed by the SalesOrderID, for example 'SO75123' for ID
			// 75123, so the lookup must return the same row.
			RoundTrip.AssertSameValues(saved, controller.SelectBySalesOrderNumber("SO" + saved.SalesOrderID).Single());
			// The row is deleted here so that the round trip below can insert the same values and
			// still find exactly one row.
			Assert.True(controller.Delete(saved, false, null) == 1, controller.ErrorMessage);
			// The where expression asks for NULL in SalesPersonID, TerritoryID, CreditCardID and
			// CurrencyRateID, so the row is found only if the values given for them are stored as
			// NULL.
			RoundTrip.Run(controller, row, "PurchaseOrderNumber = 'PO-SalesOrderHeader' AND SalesPersonID IS NULL AND TerritoryID IS NULL AND CreditCardID IS NULL AND CurrencyRateID IS NULL", r => r.Comment = "SalesOrderHeader changed", "SalesOrderNumber", "TotalDue");
		}

		[Fact]
		public void SalesOrderHeaderSalesReason()
		{
			SalesOrderHeaderSalesReason row = new SalesOrderHeaderSalesReason(73001, 73002, At);
			RoundTrip.Run(new SalesOrderHeaderSalesReasonController(), row, "SalesOrderID = 73001", r => r.ModifiedDate = At.AddDays(1));
		}

		[Fact]
		public void SalesPersonQuotaHistory()
		{
			SalesPersonQuotaHistory row = new SalesPersonQuotaHistory(74001, new DateTime(2024, 1, 1), 250000.75m, Guid.NewGuid(), At);
			RoundTrip.Run(new SalesPersonQuotaHistoryController(), row, "SalesPersonID = 74001", r => r.SalesQuota = 300000m);
		}

		[Fact]
		public void SalesReason()
		{
			SalesReason row = new SalesReason(0, "SalesReason test", "Other", At);
			RoundTrip.Run(new SalesReasonController(), row, "Name = 'SalesReason test'", r => r.ReasonType = "Promotion");
		}

		[Fact]
		public void SalesTaxRate()
		{
			SalesTaxRate row = new SalesTaxRate(0, 75001, 1, 8.25m, "SalesTaxRate test", Guid.NewGuid(), At);
			RoundTrip.Run(new SalesTaxRateController(), row, "Name = 'SalesTaxRate test'", r => r.TaxRate = 7.75m);
		}

		[Fact]
		public void SalesTerritory()
		{
			SalesTerritory row = new SalesTerritory(0, "SalesTerritory test", "US", "North America", 1234.5678m, 2000m, 300.25m, 400m, Guid.NewGuid(), At);
			RoundTrip.Run(new SalesTerritoryController(), row, "Name = 'SalesTerritory test'", r => r.SalesYTD = 5000.1m);
		}

		[Fact]
		public void SalesTerritoryHistory()
		{
			SalesTerritoryHistory row = new SalesTerritoryHistory(76001, 76002, new DateTime(2024, 2, 1), DateTime.MinValue, Guid.NewGuid(), At);
			// EndDate starts as DateTime.MinValue, and the change sets a real date, which must
			// come back equal.
			RoundTrip.Run(new SalesTerritoryHistoryController(), row, "SalesPersonID = 76001", r => r.EndDate = new DateTime(2025, 6, 30));
		}

		[Fact]
		public void ShoppingCartItem()
		{
			ShoppingCartItem row = new ShoppingCartItem(0, "ShoppingCartItem test", 4, 77001, At, At);
			RoundTrip.Run(new ShoppingCartItemController(), row, "ShoppingCartID = 'ShoppingCartItem test'", r => r.Quantity = 6);
		}

		[Fact]
		public void SpecialOffer()
		{
			SpecialOffer row = new SpecialOffer(0, "SpecialOffer test", 0.15m, "Seasonal Discount", "Reseller", new DateTime(2024, 6, 1), new DateTime(2024, 8, 31), 1, 10, Guid.NewGuid(), At);
			RoundTrip.Run(new SpecialOfferController(), row, "Description = 'SpecialOffer test'", r => r.DiscountPct = 0.2m);
		}

		[Fact]
		public void SpecialOfferProduct()
		{
			SpecialOfferProduct row = new SpecialOfferProduct(78001, 78002, Guid.NewGuid(), At);
			// The change is a new Guid for rowguid, a value that differs from the one written, so
			// HasChanges turns true.
			RoundTrip.Run(new SpecialOfferProductController(), row, "SpecialOfferID = 78001", r => r.rowguid = Guid.NewGuid());
		}

		[Fact]
		public void Store()
		{
			Store row = new Store(79001, "Store test", 0, null, Guid.NewGuid(), At);
			// The store is found by CustomerID 79001 together with a NULL SalesPersonID.
			RoundTrip.Run(new StoreController(), row, "CustomerID = 79001 AND SalesPersonID IS NULL", r => r.Name = "Store test renamed");
		}

		[Fact]
		public void StoreContact()
		{
			StoreContact row = new StoreContact(80001, 80002, 11, Guid.NewGuid(), At);
			RoundTrip.Run(new StoreContactController(), row, "CustomerID = 80001", r => r.ContactTypeID = 14);
		}
	}
}
