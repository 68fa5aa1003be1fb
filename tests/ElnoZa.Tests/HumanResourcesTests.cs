/*
 * Round trips of six HumanResources tables. Each test builds a row with fixed IDs, names or dates
 * that its WHERE expression matches, then hands RoundTrip.Run the controller, the row, that
 * expression and a change to one field.
 */
using System;
using Xunit;

namespace ElnoZa.Tests
{
	/// <summary>
	/// Round trips of the HumanResources tables through their controllers.
	/// </summary>
	public class HumanResourcesTests
	{
		[Fact]
		public void Department()
		{
			Department row = new Department(0, "Department round trip", "Department test group", new DateTime(2024, 5, 6, 7, 8, 9));
			RoundTrip.Run(new DepartmentController(), row, "[Name] = 'Department round trip'", r => r.GroupName = "Department other group");
		}

		[Fact]
		public void EmployeeAddress()
		{
			EmployeeAddress row = new EmployeeAddress(9101, 9102, new Guid("ea000000-0000-0000-0000-000000009101"), new DateTime(2024, 6, 7, 8, 9, 10));
			RoundTrip.Run(new EmployeeAddressController(), row, "[EmployeeID] = 9101 AND [AddressID] = 9102",
				r => r.rowguid = new Guid("ea000000-0000-0000-0000-000000009102"));
		}

		[Fact]
		public void EmployeeDepartmentHistory()
		{
			EmployeeDepartmentHistory row = new EmployeeDepartmentHistory(9201, 9202, 203, new DateTime(2024, 7, 1, 8, 0, 0),
				DateTime.MinValue, new DateTime(2024, 7, 8, 9, 10, 11));
			RoundTrip.Run(new EmployeeDepartmentHistoryController(), row, "[EmployeeID] = 9201 AND [DepartmentID] = 9202",
				r => r.EndDate = new DateTime(2025, 1, 31, 17, 0, 0));
		}

		[Fact]
		public void EmployeePayHistory()
		{
			EmployeePayHistory row = new EmployeePayHistory(9301, new DateTime(2024, 8, 1, 0, 0, 0), 31.4159m, 2, new DateTime(2024, 8, 9, 10, 11, 12));
			RoundTrip.Run(new EmployeePayHistoryController(), row, "[EmployeeID] = 9301", r => r.Rate = 42.5m);
		}

		[Fact]
		public void JobCandidate()
		{
			JobCandidate row = new JobCandidate(0, 0, null, new DateTime(2024, 9, 10, 11, 12, 13));
			RoundTrip.Run(new JobCandidateController(), row, "[ModifiedDate] = '2024-09-10 11:12:13.000' AND [EmployeeID] IS NULL",
				r => r.Resume = "<Resume><Name>JobCandidate round trip</Name></Resume>");
		}

		[Fact]
		public void Shift()
		{
			// The times fall on 1 January 1900, the TDS datetime epoch, so they go out as day 0.
			// For example, 07:00 is 25,200,000 ms, which is sent as 7,560,000 three-hundredths of
			// a second.
			Shift row = new Shift(0, "Shift round trip", new DateTime(1900, 1, 1, 7, 0, 0), new DateTime(1900, 1, 1, 15, 30, 0), new DateTime(2024, 10, 11, 12, 13, 14));
			RoundTrip.Run(new ShiftController(), row, "[Name] = 'Shift round trip'", r => r.EndTime = new DateTime(1900, 1, 1, 16, 0, 0));
		}
	}
}
