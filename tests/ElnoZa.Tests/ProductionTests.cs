/*
 * Round-trips one row of each Production table whose name does not start with Product through its
 * controller with RoundTrip.Run. Rows that carry their own keys, such as the Culture and
 * UnitMeasure codes or the TransactionHistoryArchive ID, are found by those keys. The others are
 * found by a name or by their foreign key values. WorkOrder names StockedQty as filled by the
 * database, so Run's comparisons skip it, and the test checks the computed value afterwards.
 */
using System;
using Xunit;

namespace ElnoZa.Tests
{
	/// <summary>
	/// Round trips through the controllers of the Production tables that do not start with Product.
	/// </summary>
	public class ProductionTests
	{
		/// <summary>
		/// Fixed, with whole seconds, so every date written compares equal to the one read back.
		/// </summary>
		static readonly DateTime Modified = new DateTime(2004, 7, 31, 9, 15, 30);

		[Fact]
		public void BillOfMaterials()
		{
			RoundTrip.Run(new BillOfMaterialsController(),
				new BillOfMaterials(0, 910001, 910002, new DateTime(2004, 7, 20, 8, 0, 0), DateTime.MinValue, "BMT", 2, 1.25m, Modified),
				"[ProductAssemblyID] = 910001 AND [ComponentID] = 910002", r => r.PerAssemblyQty = 3.5m);
		}

		[Fact]
		public void Culture()
		{
			// The CultureID 'CulTst' is given, not generated, and serves as both key and where
			// expression.
			RoundTrip.Run(new CultureController(), new Culture("CulTst", "Culture round trip", Modified),
				"[CultureID] = 'CulTst'", r => r.Name = "Culture round trip changed");
		}

		[Fact]
		public void Illustration()
		{
			// The row is found by its own ModifiedDate, 09:16:00, which differs from Modified
			// (09:15:30); Diagram starts null, and the change gives it XML text.
			RoundTrip.Run(new IllustrationController(), new Illustration(0, null, new DateTime(2004, 7, 31, 9, 16, 0)),
				"[ModifiedDate] = '2004-07-31 09:16:00.000'", r => r.Diagram = "<Illustration>IllustrationRoundTrip</Illustration>");
		}

		[Fact]
		public void Location()
		{
			RoundTrip.Run(new LocationController(), new Location(0, "Location round trip", 12.25m, 80.5m, Modified),
				"[Name] = 'Location round trip'", r => r.Availability = 90.75m);
		}

		[Fact]
		public void ScrapReason()
		{
			RoundTrip.Run(new ScrapReasonController(), new ScrapReason(0, "ScrapReason round trip", Modified),
				"[Name] = 'ScrapReason round trip'", r => r.ModifiedDate = Modified.AddDays(1));
		}

		[Fact]
		public void TransactionHistory()
		{
			// The row is found by ReferenceOrderID alone, so 920002 must match no other row when
			// the test runs.
			RoundTrip.Run(new TransactionHistoryController(),
				new TransactionHistory(0, 920001, 920002, 3, new DateTime(2004, 7, 25, 14, 5, 10), "W", 7, 123.4567m, Modified),
				"[ReferenceOrderID] = 920002", r => r.Quantity = 9);
		}

		[Fact]
		public void TransactionHistoryArchive()
		{
			// The archive row carries its own TransactionID, 930001, which the where expression
			// uses.
			RoundTrip.Run(new TransactionHistoryArchiveController(),
				new TransactionHistoryArchive(930001, 930002, 930003, 1, new DateTime(2003, 9, 1, 11, 20, 0), "S", 5, 45.5m, Modified),
				"[TransactionID] = 930001", r => r.ActualCost = 50.25m);
		}

		[Fact]
		public void UnitMeasure()
		{
			RoundTrip.Run(new UnitMeasureController(), new UnitMeasure("UMt", "UnitMeasure round trip", Modified),
				"[UnitMeasureCode] = 'UMt'", r => r.Name = "UnitMeasure round trip changed");
		}

		[Fact]
		public void WorkOrder()
		{
			// StockedQty is the database's (OrderQty - ScrappedQty)
			WorkOrder saved = RoundTrip.Run(new WorkOrderController(),
				new WorkOrder(0, 940001, 20, 0, 2, new DateTime(2004, 7, 3), DateTime.MinValue, new DateTime(2004, 7, 14), 0, Modified),
				"[ProductID] = 940001 AND [ScrapReasonID] IS NULL", r => r.DueDate = new DateTime(2004, 7, 20), "StockedQty");
			// saved still holds the StockedQty read back after Insert: OrderQty 20 less
			// ScrappedQty 2 gives 18, not the 0 that was written.
			Assert.Equal(18, saved.StockedQty);
		}

		[Fact]
		public void WorkOrderRouting()
		{
			RoundTrip.Run(new WorkOrderRoutingController(),
				new WorkOrderRouting(950001, 950002, 1, 60, new DateTime(2004, 7, 3), new DateTime(2004, 7, 14), DateTime.MinValue, DateTime.MinValue, 4.5m, 92.25m, 95.5m, Modified),
				"[WorkOrderID] = 950001 AND [ProductID] = 950002", r => r.ActualEndDate = new DateTime(2004, 7, 19, 17, 30, 0));
		}
	}
}
