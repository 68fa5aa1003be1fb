/*
 * Round-trips one row of each Production table named Product... through its controller with
 * RoundTrip.Run. Run inserts the row and rolls it back, then inserts it for real and reads it back
 * through the where expression, by key and among all rows. It then changes one property, updates,
 * checks that the row exists and deletes it. Each test fixes its own key values or names so that
 * its where expression matches exactly one row, which Run asserts. No property is left out of the
 * comparisons here, so every value written must come back unchanged.
 */
using System;
using Xunit;

namespace ElnoZa.Tests
{
	/// <summary>
	/// One round trip a table through its controller for the Production tables named Product...
	/// Each test uses keys and values of its own.
	/// </summary>
	public class ProductTests
	{
		/// <summary>
		/// A fixed value rather than the clock, so each date written can be compared with Equals to
		/// the one read back, and every run writes the same dates.
		/// </summary>
		static readonly DateTime When = new DateTime(2008, 4, 30, 12, 34, 56);

		[Fact]
		public void Product()
		{
			// The where expression also requires ProductSubcategoryID and ProductModelID to be
			// NULL, so the row is found only if the nulls given here were stored as NULL; decimals
			// such as 24.9900m still compare equal to 24.99 read back, because decimal Equals
			// ignores trailing zeros.
			RoundTrip.Run(new ProductController(),
				new Product(0, "Product round trip", "PT-RT-0001", true, false, null, 500, 375, 12.5m, 24.9900m, null, null, null, 2.25m, 4,
					null, null, null, 0, 0, When, DateTime.MinValue, DateTime.MinValue, Guid.NewGuid(), When),
				"[ProductNumber] = 'PT-RT-0001' AND [ProductSubcategoryID] IS NULL AND [ProductModelID] IS NULL", r => r.Name = "Product round trip changed");
		}

		[Fact]
		public void ProductCategory()
		{
			// The change moves ModifiedDate one day on, a value that differs from the one written,
			// which Run needs because it asserts HasChanges is true after the change.
			RoundTrip.Run(new ProductCategoryController(), new ProductCategory(0, "ProductCategory round trip", Guid.NewGuid(), When),
				"[Name] = 'ProductCategory round trip'", r => r.ModifiedDate = When.AddDays(1));
		}

		[Fact]
		public void ProductCostHistory()
		{
			// ProductID is given as 750001 rather than 0, and the where expression finds the row
			// by it alone, so no other row with that ProductID may exist when the test runs.
			RoundTrip.Run(new ProductCostHistoryController(), new ProductCostHistory(750001, When, DateTime.MinValue, 13.5m, When),
				"[ProductID] = 750001", r => r.StandardCost = 14.2575m);
		}

		[Fact]
		public void ProductDescription()
		{
			RoundTrip.Run(new ProductDescriptionController(), new ProductDescription(0, "ProductDescription round trip", Guid.NewGuid(), When),
				"[Description] = 'ProductDescription round trip'", r => r.ModifiedDate = When.AddDays(1));
		}

		[Fact]
		public void ProductDocument()
		{
			// Select by key reads its ProductID and DocumentID arguments from the row's properties
			// of the same names, matched without regard to case.
			RoundTrip.Run(new ProductDocumentController(), new ProductDocument(710001, 710002, When),
				"[ProductID] = 710001 AND [DocumentID] = 710002", r => r.ModifiedDate = When.AddDays(1));
		}

		[Fact]
		public void ProductInventory()
		{
			RoundTrip.Run(new ProductInventoryController(), new ProductInventory(720001, 7201, "PI shelf", 4, 12, Guid.NewGuid(), When),
				"[ProductID] = 720001 AND [LocationID] = 7201", r => r.Quantity = 13);
		}

		[Fact]
		public void ProductListPriceHistory()
		{
			RoundTrip.Run(new ProductListPriceHistoryController(), new ProductListPriceHistory(730001, When, DateTime.MinValue, 33.99m, When),
				"[ProductID] = 730001", r => r.ListPrice = 34.4999m);
		}

		[Fact]
		public void ProductModel()
		{
			// Instructions are compared as strings, so the XML text must come back exactly as
			// written, both after Insert and after the change.
			RoundTrip.Run(new ProductModelController(),
				new ProductModel(0, "ProductModel round trip", null, "<Instructions>Assemble</Instructions>", Guid.NewGuid(), When),
				"[Name] = 'ProductModel round trip'", r => r.Instructions = "<Instructions>Assemble again</Instructions>");
		}

		[Fact]
		public void ProductModelIllustration()
		{
			RoundTrip.Run(new ProductModelIllustrationController(), new ProductModelIllustration(740001, 740002, When),
				"[ProductModelID] = 740001 AND [IllustrationID] = 740002", r => r.ModifiedDate = When.AddDays(1));
		}

		[Fact]
		public void ProductModelProductDescriptionCulture()
		{
			RoundTrip.Run(new ProductModelProductDescriptionCultureController(), new ProductModelProductDescriptionCulture(760001, 760002, "rt-cul", When),
				"[ProductModelID] = 760001 AND [ProductDescriptionID] = 760002", r => r.ModifiedDate = When.AddDays(1));
		}

		[Fact]
		public void ProductPhoto()
		{
			// Byte arrays are compared element by element, so the thumbnail going from null to
			// three bytes counts as a change, and the read-back must hold the same bytes.
			RoundTrip.Run(new ProductPhotoController(),
				new ProductPhoto(0, null, null, new byte[] { 71, 73, 70, 1, 2, 3, 254 }, "productphoto_round_trip_large.gif", When),
				"[LargePhotoFileName] = 'productphoto_round_trip_large.gif'", r => r.ThumbNailPhoto = new byte[] { 9, 8, 7 });
		}

		[Fact]
		public void ProductProductPhoto()
		{
			RoundTrip.Run(new ProductProductPhotoController(), new ProductProductPhoto(770001, 770002, true, When),
				"[ProductID] = 770001 AND [ProductPhotoID] = 770002", r => r.Primary = false);
		}

		[Fact]
		public void ProductReview()
		{
			// The review is found by ReviewerName alone, and the change raises Rating from 4 to 5.
			RoundTrip.Run(new ProductReviewController(),
				new ProductReview(0, 780001, "ProductReview round trip", When, "productreview@example.com", 4, null, When),
				"[ReviewerName] = 'ProductReview round trip'", r => r.Rating = 5);
		}

		[Fact]
		public void ProductSubcategory()
		{
			// The change moves ProductCategoryID from 3 to 4; the row is found by its Name, which
			// the change leaves alone.
			RoundTrip.Run(new ProductSubcategoryController(), new ProductSubcategory(0, 3, "ProductSubcategory round trip", Guid.NewGuid(), When),
				"[Name] = 'ProductSubcategory round trip'", r => r.ProductCategoryID = 4);
		}
	}
}
