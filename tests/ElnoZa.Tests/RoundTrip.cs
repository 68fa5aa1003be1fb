using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Xunit;

// The stand-in runs one transaction at a time, and every connection sees it: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElnoZa.Tests
{
	/// <summary>
	/// A table's job through its controller: Insert, SelectWhere, SelectAll, Select by key,
	/// Update of one property (through InsertUpdate), IsExist and Delete, each checked against what was written.
	/// Insert, Update and Delete run once each in a caller's transaction, and the calls after them without one.
	/// The key arguments of Select and IsExist are read from the row's properties of the same names.
	/// </summary>
	internal static class RoundTrip
	{
		/// <param name="whereExpression">finds the inserted row, and only it, before and after the change</param>
		/// <param name="change">changes one property of the saved row before Update</param>
		/// <param name="filledByDatabase">properties that the database computes, which Insert does not give back</param>
		/// <returns>the row as saved and updated, deleted again</returns>
		public static T Run<T>(object controller, T row, string whereExpression, Action<T> change, params string[] filledByDatabase)
		{
			// The row is inserted and rolled back first, so the check below proves the controller
			// writes inside the transaction it is given.
			InTransaction(transaction => Assert.True(Call<int>(controller, "Insert", row, true, transaction) == 1, Error(controller)), false);
			// SelectWhere gives null, not an empty list, when nothing matches; it also gives null
			// on failure, so ErrorMessage must stay null as well.
			Assert.True(Call<List<T>>(controller, "SelectWhere", whereExpression) == null && Error(controller) == null, Error(controller) ?? "the rolled back Insert was kept");

			Assert.True(Call<int>(controller, "Insert", row, false, null) == 1, Error(controller));
			T saved = SelectWhere<T>(controller, whereExpression);
			// Keys are compared too, so an identity key passed as 0 has to come back in row from
			// Insert.
			AssertSameValues(row, saved, filledByDatabase);

			List<T> all = Call<List<T>>(controller, "SelectAll");
			Assert.True(all != null, Error(controller));
			Assert.Contains(all, r => SameValues(r, saved));
			AssertSameValues(saved, SelectByKey(controller, saved));

			change(saved);
			// Fails unless the change leaves HasChanges set on the row.
			Assert.True(saved.GetType().GetProperty("HasChanges").GetValue(saved).Equals(true));
			InTransaction(transaction => Assert.True(Call<int>(controller, "InsertUpdate", new List<T> { saved }, true, transaction) == 1, Error(controller)), true);
			// The change must not touch a column of whereExpression, or the changed row is no
			// longer found.
			AssertSameValues(saved, SelectWhere<T>(controller, whereExpression));

			Assert.True(Call<bool>(controller, "IsExist", Key(controller, "IsExist", saved)));
			InTransaction(transaction => Assert.True(Call<int>(controller, "Delete", saved, true, transaction) == 1, Error(controller)), true);
			Assert.False(Call<bool>(controller, "IsExist", Key(controller, "IsExist", saved)));
			return saved;
		}

		/// <summary>Runs work in a transaction on a connection of the test's own, then commits or rolls it back.</summary>
		static void InTransaction(Action<SqlTransaction> work, bool commit)
		{
			using (SqlConnection connection = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True"))
			{
				connection.Open();
				using (SqlTransaction transaction = connection.BeginTransaction())
				{
					// If work throws, disposing the transaction rolls it back without a commit.
					work(transaction);
					if (commit)
						transaction.Commit();
					else
						transaction.Rollback();
				}
			}
		}

		/// <summary>A value of the test's own, so that tests do not meet each other's rows.</summary>
		public static string Unique(string prefix)
		{
			// The "N" format gives 32 hex digits and 16 are kept, so the result is the prefix plus
			// 16 characters.
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 16);
		}

		static T SelectWhere<T>(object controller, string whereExpression)
		{
			List<T> found = Call<List<T>>(controller, "SelectWhere", whereExpression);
			Assert.True(found != null && found.Count == 1, Error(controller) ?? "SelectWhere found " + (found == null ? 0 : found.Count) + " rows");
			return found[0];
		}

		public static T SelectByKey<T>(object controller, T row)
		{
			List<T> found = Call<List<T>>(controller, "Select", Key(controller, "Select", row));
			Assert.True(found != null && found.Count == 1, Error(controller) ?? "Select found no single row");
			return found[0];
		}

		public static void AssertSameValues<T>(T expected, T actual, params string[] except)
		{
			foreach (PropertyInfo property in Properties(typeof(T)).Where(p => !except.Contains(p.Name)))
				Assert.True(SameValue(property.GetValue(expected), property.GetValue(actual)),
					property.Name + ": expected " + Show(property.GetValue(expected)) + ", got " + Show(property.GetValue(actual)));
		}

		public static bool SameValues<T>(T a, T b)
		{
			return Properties(typeof(T)).All(p => SameValue(p.GetValue(a), p.GetValue(b)));
		}

		static IEnumerable<PropertyInfo> Properties(Type type)
		{
			// HasChanges is state, not a column; indexers are skipped because GetValue would need
			// an index.
			return type.GetProperties().Where(p => p.Name != "HasChanges" && p.GetIndexParameters().Length == 0);
		}

		static bool SameValue(object a, object b)
		{
			// Arrays would otherwise be compared by reference and never match across two reads.
			if (a is byte[] && b is byte[])
				return ((byte[])a).SequenceEqual((byte[])b);
			return Equals(a, b);
		}

		static string Show(object value)
		{
			// The round-trip format shows ticks, so dates that differ by less than a second are
			// told apart; quotes show empty and padded strings.
			return value == null ? "null" : value is byte[] ? BitConverter.ToString((byte[])value) : value is DateTime ? ((DateTime)value).ToString("o") : "'" + value + "'";
		}

		static object[] Key(object controller, string method, object row)
		{
			// The method must have one overload of that name; each parameter takes the one
			// property of the same name, case ignored.
			return FindMethod(controller, method, -1).GetParameters()
				.Select(p => row.GetType().GetProperties().Single(q => string.Equals(q.Name, p.Name, StringComparison.OrdinalIgnoreCase)).GetValue(row))
				.ToArray();
		}

		static string Error(object controller)
		{
			// ErrorMessage has to be a public field; a property of that name would not be found.
			return (string)controller.GetType().GetField("ErrorMessage").GetValue(controller);
		}

		public static TResult Call<TResult>(object controller, string method, params object[] arguments)
		{
			return (TResult)FindMethod(controller, method, arguments.Length).Invoke(controller, arguments);
		}

		static MethodInfo FindMethod(object controller, string method, int argumentCount)
		{
			return controller.GetType().GetMethods().Single(m => m.Name == method && (argumentCount < 0 || m.GetParameters().Length == argumentCount));
		}
	}
}
