/*
 * Reads and writes ProductListPriceHistory rows through stored procedures, sharing one
 * SqlConnection and one SqlCommand across every method. Each method clears and rebuilds the
 * command's parameters, opens the connection if needed and closes it in finally. IsExist is the
 * only method that lets exceptions escape. The others record the exception in ErrorSource and
 * ErrorMessage and return -1 (Insert, Update), 0 (Delete) or null (the selects). InsertUpdate
 * walks a list, calls IsExist to choose Update or Insert for each changed object, and collects
 * failures in InsertUpdateErrorList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;



namespace ElnoZa
{
	public class ProductListPriceHistoryController
	{
		private SqlConnection Cnn;
		private SqlCommand Cmd;
		/// <summary>
		/// Set from the last caught exception and reset to null on the success paths; read them
		/// after a -1, 0 or null result.
		/// </summary>
		public string ErrorSource;
		public string ErrorMessage;
		/// <summary>
		/// Created on the first failed item in InsertUpdate and only ever appended to, so entries
		/// pile up across calls until the caller clears it.
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;

		//Constructor(s)
		public ProductListPriceHistoryController()
		{
			// Points at the elnoza database on the local default SQL Server instance using Windows
			// authentication.
			Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;
		}

	#region Insert
		//Method(s)
		public int Insert(ProductListPriceHistory ProductListPriceHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int i = 0;
			try
			{
				//write command.Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				// With a transaction, the command must run on the transaction's connection and be
				// enlisted in it, or SqlClient refuses to execute it.
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductListPriceHistoryInsert";
				if (UseTransaction == true) { Cmd.Transaction = sqlTransaction; }
				Cmd.Parameters.AddWithValue("@ProductID", ProductListPriceHistoryObj.ProductID);
				Cmd.Parameters.AddWithValue("@StartDate", ProductListPriceHistoryObj.StartDate);
				// An unset EndDate (DateTime.MinValue) is sent as SQL NULL, matching how the
				// readers below map NULL back to MinValue, so a row with no end date is unchanged
				// by a read and save.
				Cmd.Parameters.AddWithValue("@EndDate", ProductListPriceHistoryObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : ProductListPriceHistoryObj.EndDate);
				Cmd.Parameters.AddWithValue("@ListPrice", ProductListPriceHistoryObj.ListPrice);
				Cmd.Parameters.AddWithValue("@ModifiedDate", ProductListPriceHistoryObj.ModifiedDate);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				i = Cmd.ExecuteNonQuery();
				// Any positive row count clears the dirty flag; a count of 0 leaves the object
				// marked, so a later save tries it again.
				if (i > 0) { ProductListPriceHistoryObj.HasChanges = false; }
				ErrorSource = null;
				ErrorMessage = null;
				return i;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source ;
				ErrorMessage = ex.Message ;
				return -1;
			}
			finally
			{
				//Close connection
				Cnn.Close();
				// Detaching the transaction and restoring Cnn matters because IsExist and the
				// selects never set Connection themselves. Without it, they would run on the
				// caller's transaction connection.
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}   
		}
	#endregion Insert

	#region Update
		public int Update(ProductListPriceHistory ProductListPriceHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			// An unchanged object is not sent at all and counts as 0 rows.
			if (ProductListPriceHistoryObj.HasChanges == false) { return 0; }
			int i = 0; 
			try
			{
				//write command.Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductListPriceHistoryUpdate";
				if (UseTransaction == true) { Cmd.Transaction = sqlTransaction; }
				Cmd.Parameters.AddWithValue("@ProductID", ProductListPriceHistoryObj.ProductID);
				Cmd.Parameters.AddWithValue("@StartDate", ProductListPriceHistoryObj.StartDate);
				Cmd.Parameters.AddWithValue("@EndDate", ProductListPriceHistoryObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : ProductListPriceHistoryObj.EndDate);
				Cmd.Parameters.AddWithValue("@ListPrice", ProductListPriceHistoryObj.ListPrice);
				Cmd.Parameters.AddWithValue("@ModifiedDate", ProductListPriceHistoryObj.ModifiedDate);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				i = Cmd.ExecuteNonQuery();
				// Unlike Insert, only exactly one affected row clears the flag; 0 rows (no row
				// with this key) or more than one leaves the object dirty.
				if (i == 1) { ProductListPriceHistoryObj.HasChanges = false; }
				ErrorSource = null;
				ErrorMessage = null;
				return i;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source ;
				ErrorMessage = ex.Message ;
				return -1;
			}
			finally
			{
				//Close connection
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}   
		}
	#endregion Update

	#region Delete
		public int Delete(ProductListPriceHistory ProductListPriceHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int i = 0;
			try
			{
				//write command.Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductListPriceHistoryDelete";
				if (UseTransaction == true) { Cmd.Transaction = sqlTransaction; }
				Cmd.Parameters.AddWithValue("@ProductID", ProductListPriceHistoryObj.ProductID);
				Cmd.Parameters.AddWithValue("@StartDate", ProductListPriceHistoryObj.StartDate);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				i = Cmd.ExecuteNonQuery();
				if (i == 1) { ProductListPriceHistoryObj.HasChanges = false; }
				ErrorSource = null;
				ErrorMessage = null;
				return i;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source ;
				ErrorMessage = ex.Message ;
				// Failure is reported as 0, the same value as deleting nothing, so a non-null
				// ErrorMessage is the only way to tell the two apart.
				return 0;
			}
			finally
			{
				//Close connection
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}   
		}
	#endregion Delete

	#region SelectAll
		public List<ProductListPriceHistory> SelectAll()
		{
			List<ProductListPriceHistory> ProductListPriceHistory_list;
			try
			{
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductListPriceHistorySelectAll";
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// No rows gives null rather than an empty list. This returns before ErrorSource
				// and ErrorMessage are reset, so they keep whatever an earlier call left.
				if (rdr.HasRows == false) { return null ; }
				ProductListPriceHistory_list = new List<ProductListPriceHistory>();
				while (rdr.Read())
				{
					// NULL columns become defaults: 0 for ProductID, DateTime.MinValue for the
					// dates and 0.0M for ListPrice. The constructor leaves HasChanges false, so
					// InsertUpdate skips loaded objects until a property is set.
					ProductListPriceHistory ProductListPriceHistory  = new ProductListPriceHistory(rdr["ProductID"] == DBNull.Value ? 0 : (int)rdr["ProductID"], rdr["StartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["StartDate"], rdr["EndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["EndDate"], rdr["ListPrice"] == DBNull.Value ? 0.0M : (decimal)rdr["ListPrice"], rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["ModifiedDate"] );
					ProductListPriceHistory_list.Add(ProductListPriceHistory);
				}
				ErrorSource = null;
				ErrorMessage = null;
				return ProductListPriceHistory_list;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source ;
				ErrorMessage = ex.Message ;
				return null;
			}
			finally
			{
				//Close connection
				Cnn.Close();
			}   
		}
	#endregion SelectAll

	#region Select
		/// <summary>
		/// Looks up by the composite key of ProductID and StartDate; the result is still a list,
		/// and null when nothing matches.
		/// </summary>
		public List<ProductListPriceHistory> Select(int ProductID, DateTime StartDate)
		{
			List<ProductListPriceHistory> ProductListPriceHistory_list;
			try
			{
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductListPriceHistorySelect";
				Cmd.Parameters.AddWithValue("@ProductID", ProductID);
				Cmd.Parameters.AddWithValue("@StartDate", StartDate);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (rdr.HasRows == false) { return null ; }
				ProductListPriceHistory_list = new List<ProductListPriceHistory>();
				while (rdr.Read())
				{
					ProductListPriceHistory ProductListPriceHistory  = new ProductListPriceHistory(rdr["ProductID"] == DBNull.Value ? 0 : (int)rdr["ProductID"], rdr["StartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["StartDate"], rdr["EndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["EndDate"], rdr["ListPrice"] == DBNull.Value ? 0.0M : (decimal)rdr["ListPrice"], rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["ModifiedDate"] );
					ProductListPriceHistory_list.Add(ProductListPriceHistory);
				}
				ErrorSource = null;
				ErrorMessage = null;
				return ProductListPriceHistory_list;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source ;
				ErrorMessage = ex.Message ;
				return null;
			}
			finally
			{
				//Close connection
				Cnn.Close();
			}   
		}
	#endregion Select

	#region SelectWhere
		public List<ProductListPriceHistory> SelectWhere(string whereExpression)
		{
			List<ProductListPriceHistory> ProductListPriceHistory_list;
			try
			{
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductListPriceHistorySelectWhere";
				// The expression goes to the stored procedure as one string parameter; how it is
				// applied is decided by that procedure.
				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (rdr.HasRows == false) { return null ; }
				ProductListPriceHistory_list = new List<ProductListPriceHistory>();
				while (rdr.Read())
				{
					ProductListPriceHistory ProductListPriceHistory  = new ProductListPriceHistory(rdr["ProductID"] == DBNull.Value ? 0 : (int)rdr["ProductID"], rdr["StartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["StartDate"], rdr["EndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["EndDate"], rdr["ListPrice"] == DBNull.Value ? 0.0M : (decimal)rdr["ListPrice"], rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["ModifiedDate"] );
					ProductListPriceHistory_list.Add(ProductListPriceHistory);
				}
				ErrorSource = null;
				ErrorMessage = null;
				return ProductListPriceHistory_list;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source ;
				ErrorMessage = ex.Message ;
				return null;
			}
			finally
			{
				//Close connection
				Cnn.Close();
			}   
		}
	#endregion SelectWhere

	#region IsExist
		/// <summary>
		/// Runs the same procedure as Select and only tests whether any row came back. Unlike the
		/// other methods it lets exceptions propagate, and InsertUpdate's catch turns them into -1.
		/// </summary>
		public bool IsExist(int ProductID, DateTime StartDate)
		{
			try
			{
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductListPriceHistorySelect";
				Cmd.Parameters.AddWithValue("@ProductID", ProductID);
				Cmd.Parameters.AddWithValue("@StartDate", StartDate);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (rdr.HasRows == false) { return false ; }
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				//Close connection
				Cnn.Close();
			}   
		}
	#endregion IsExists

	#region InsertUpdate
		/// <summary>
		/// Saves every changed object in the list and returns the total rows affected by the ones
		/// that succeeded. Example: three changed objects where the first insert affects 1 row, the
		/// second fails with -1 and the third update affects 1. The result is 2, with one ErrorObj
		/// added for the second object.
		/// </summary>
		public int InsertUpdate(List<ProductListPriceHistory> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int j = 0;
			int i = 0;
			try
			{
				foreach (ProductListPriceHistory ProductListPriceHistoryObj in ObjList) 
				{
					// Objects still flagged clean are skipped, so a list fresh from SelectAll
					// saves nothing.
					if (ProductListPriceHistoryObj.HasChanges == false) { continue; }
					// An exception from IsExist leaves the foreach and reaches the catch below, so
					// the remaining objects in the list are not processed.
					if (IsExist(ProductListPriceHistoryObj.ProductID, ProductListPriceHistoryObj.StartDate) == true) { j = Update(ProductListPriceHistoryObj, UseTransaction, sqlTransaction); }
					else { j = Insert(ProductListPriceHistoryObj, UseTransaction, sqlTransaction); }
					// Only -1 counts as failure. The ErrorSource and ErrorMessage set by Insert or
					// Update are copied into the ErrorObj before the next item overwrites them.
					if (j == -1) { 
						if (InsertUpdateErrorList == null) { InsertUpdateErrorList = new List<ErrorObj>(); }
						InsertUpdateErrorList.Add(new ErrorObj(ProductListPriceHistoryObj, ErrorSource, ErrorMessage));
					}
					else { i += j; }
				}
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source ;
				ErrorMessage = ex.Message ;
				return -1;
			}
			finally
			{
				//Close connection
				Cnn.Close();
			}   
			// These are cleared even when items failed, so the per-item causes remain only in
			// InsertUpdateErrorList.
			ErrorSource = null;
			ErrorMessage = null;
			return i;
		}
	#endregion InsertUpdate
	}
}
