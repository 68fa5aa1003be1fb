/*
 * Each test drives one controller call into an edge case and checks its return value and
 * ErrorMessage: an update that matches no row, a select of an absent key, a duplicate key, a
 * malformed WHERE expression, and a mixed list given to InsertUpdate. The tests that insert rows
 * delete them as their last step.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace ElnoZa.Tests
{
	/// <summary>
	/// The controllers' error paths, once each: they are written alike in every controller.
	/// </summary>
	public class ErrorPathTests
	{
		[Fact]
		public void UpdateWithoutChangesReturnsZero()
		{
			ErrorLogController controller = new ErrorLogController();
			// int.MaxValue serves as a key that no row has, so the update changes nothing and the
			// count is 0.
			Assert.Equal(0, controller.Update(new ErrorLog(int.MaxValue), false, null));
		}

		[Fact]
		public void SelectOfMissingKeyReturnsNull()
		{
			ErrorLogController controller = new ErrorLogController();
			Assert.Null(controller.Select(int.MaxValue));
			// A missing row leaves ErrorMessage null, unlike the failing SelectWhere below, which
			// also returns null but sets ErrorMessage.
			Assert.Null(controller.ErrorMessage);
		}

		[Fact]
		public void DuplicateInsertReturnsMinusOneWithErrorMessage()
		{
			CurrencyController controller = new CurrencyController();
			Assert.Equal(1, controller.Insert(new Currency("ZQE", "Duplicate insert", new DateTime(2006, 5, 6)), false, null));
			Assert.Equal(-1, controller.Insert(new Currency("ZQE", "Duplicate insert again", new DateTime(2006, 5, 6)), false, null));
			Assert.False(string.IsNullOrEmpty(controller.ErrorMessage));
			controller.Delete(new Currency("ZQE"), false, null);
		}

		[Fact]
		public void SelectWhereWithBadExpressionReturnsNullWithErrorMessage()
		{
			ErrorLogController controller = new ErrorLogController();
			Assert.Null(controller.SelectWhere("[UserName] = = 'x'"));
			Assert.Contains("syntax", controller.ErrorMessage, StringComparison.OrdinalIgnoreCase);
		}

		[Fact]
		public void InsertUpdateSavesNewAndChangedRowsAndListsFailures()
		{
			ErrorLogController controller = new ErrorLogController();
			string changedUser = RoundTrip.Unique("changed"), newUser = RoundTrip.Unique("new");
			Assert.Equal(1, controller.Insert(new ErrorLog(0, new DateTime(2006, 1, 1), changedUser, 1, 2, 3, "p", 4, "before"), false, null));
			ErrorLog changed = controller.SelectWhere("[UserName] = '" + changedUser + "'")[0];
			changed.ErrorMessage = "after";
			ErrorLog added = new ErrorLog { ErrorTime = new DateTime(2006, 2, 2), UserName = newUser, ErrorNumber = 5, ErrorMessage = "added" };
			ErrorLog failing = new ErrorLog { ErrorTime = new DateTime(2006, 3, 3), UserName = null, ErrorMessage = "UserName may not be NULL" };

			// Of the three rows, changed and added are saved, and failing, with its null UserName,
			// is expected to be the one entry in InsertUpdateErrorList, hence 2.
			Assert.Equal(2, controller.InsertUpdate(new List<ErrorLog> { changed, added, failing }, false, null));

			Assert.Single(controller.InsertUpdateErrorList);
			Assert.Equal("after", RoundTrip.SelectByKey(controller, changed).ErrorMessage);
			List<ErrorLog> found = controller.SelectWhere("[UserName] = '" + newUser + "'");
			Assert.True(found != null && found.Count == 1, controller.ErrorMessage);
			Assert.Equal("added", found[0].ErrorMessage);
			controller.Delete(changed, false, null);
			controller.Delete(found[0], false, null);
		}
	}
}
