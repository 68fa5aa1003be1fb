using System;
using System.Collections.Generic;
using Xunit;

namespace ElnoZa.Tests
{
	public class DboTests
	{
		static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 16);
		}

		[Fact]
		public void MelveRioRoundTrip()
		{
			string version = Unique("v");
			MelveRio row = new MelveRio(0, version, new DateTime(2005, 4, 26, 10, 11, 12), new DateTime(2006, 7, 8, 9, 10, 11));
			RoundTrip.Run(new MelveRioController(), row, "[Database Version] = '" + version + "'",
				saved => saved.VersionDate = new DateTime(2007, 1, 2), "SystemInformationID");
		}

		[Fact]
		public void DatabaseLogRoundTrip()
		{
			string user = Unique("user");
			DatabaseLog row = new DatabaseLog(0, new DateTime(2005, 10, 14, 1, 58, 27), user, "CREATE_TABLE", "Person", "Address",
				"CREATE TABLE [Person].[Address] ([AddressID] int)", "<EVENT_INSTANCE><EventType>CREATE_TABLE</EventType></EVENT_INSTANCE>");
			RoundTrip.Run(new DatabaseLogController(), row, "[DatabaseUser] = '" + user + "'",
				saved => saved.Event = "ALTER_TABLE", "DatabaseLogID");
		}

		[Fact]
		public void ErrorLogRoundTrip()
		{
			string user = Unique("user");
			ErrorLog row = new ErrorLog(0, new DateTime(2006, 3, 4, 5, 6, 7), user, 2627, 14, 1, "uspInsertSomething", 12, "Violation of PRIMARY KEY constraint");
			RoundTrip.Run(new ErrorLogController(), row, "[UserName] = '" + user + "'",
				saved => saved.ErrorLine = 13, "ErrorLogID");
		}

		[Fact]
		public void UpdateWithoutChangesReturnsZero()
		{
			ErrorLogController controller = new ErrorLogController();
			Assert.Equal(0, controller.Update(new ErrorLog(int.MaxValue), false, null));
		}

		[Fact]
		public void SelectOfMissingKeyReturnsNull()
		{
			ErrorLogController controller = new ErrorLogController();
			Assert.Null(controller.Select(int.MaxValue));
			Assert.Null(controller.ErrorMessage);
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
			string changedUser = Unique("changed"), newUser = Unique("new");
			Assert.Equal(1, controller.Insert(new ErrorLog(0, new DateTime(2006, 1, 1), changedUser, 1, 2, 3, "p", 4, "before"), false, null));
			ErrorLog changed = controller.SelectWhere("[UserName] = '" + changedUser + "'")[0];
			changed.ErrorMessage = "after";
			ErrorLog added = new ErrorLog { ErrorTime = new DateTime(2006, 2, 2), UserName = newUser, ErrorNumber = 5, ErrorMessage = "added" };
			ErrorLog failing = new ErrorLog { ErrorTime = new DateTime(2006, 3, 3), UserName = null, ErrorMessage = "UserName may not be NULL" };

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
