/*
 * Round-trip tests for three dbo tables. Each test builds a row holding a value from
 * RoundTrip.Unique and passes RoundTrip.Run its controller, the row, a WHERE expression naming
 * that value and a change to make to the saved row.
 */
using System;
using Xunit;

namespace ElnoZa.Tests
{
	public class DboTests
	{
		[Fact]
		public void MelveRioRoundTrip()
		{
			string version = RoundTrip.Unique("v");
			MelveRio row = new MelveRio(0, version, new DateTime(2005, 4, 26, 10, 11, 12), new DateTime(2006, 7, 8, 9, 10, 11));
			// [Database Version] needs its brackets because the column name holds a space.
			RoundTrip.Run(new MelveRioController(), row, "[Database Version] = '" + version + "'",
				saved => saved.VersionDate = new DateTime(2007, 1, 2));
		}

		[Fact]
		public void DatabaseLogRoundTrip()
		{
			string user = RoundTrip.Unique("user");
			DatabaseLog row = new DatabaseLog(0, new DateTime(2005, 10, 14, 1, 58, 27), user, "CREATE_TABLE", null, null,
				"CREATE TABLE [Person].[Address] ([AddressID] int)", "<EVENT_INSTANCE><EventType>CREATE_TABLE</EventType></EVENT_INSTANCE>");
			RoundTrip.Run(new DatabaseLogController(), row, "[DatabaseUser] = '" + user + "'",
				saved => saved.Event = "ALTER_TABLE");
		}

		[Fact]
		public void ErrorLogRoundTrip()
		{
			string user = RoundTrip.Unique("user");
			ErrorLog row = new ErrorLog(0, new DateTime(2006, 3, 4, 5, 6, 7), user, 2627, 14, 1, null, 12, "Violation of PRIMARY KEY constraint");
			RoundTrip.Run(new ErrorLogController(), row, "[UserName] = '" + user + "'",
				saved => saved.ErrorLine = 13);
		}
	}
}
