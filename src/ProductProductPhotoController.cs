/*
 * Reads and writes ProductProductPhoto link rows through stored procedures, with one shared
 * SqlConnection and SqlCommand reused by every method. Each call rebuilds the parameters, opens
 * the connection if it is closed and closes it in finally. Write methods can enlist in a caller's
 * transaction and then restore the command to the controller's own connection. Errors are turned
 * into ErrorSource/ErrorMessage plus a -1, 0 or null result, except in IsExist, which rethrows.
 * InsertUpdate uses IsExist per changed object to pick Update or Insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;



namespace ElnoZa
{
	public class ProductProductPhotoController
	{
		private SqlConnection Cnn;
		private SqlCommand Cmd;
		/// <summary>
		/// Hold the last caught exception's source and message; the success paths reset them to
		/// null.
		/// </summary>
		public string ErrorSource;
		public string ErrorMessage;
		/// <summary>
		/// Created lazily by InsertUpdate on the first failure and never emptied here, so it grows
		/// across calls.
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;

		//Constructor(s)
		public ProductProductPhotoController()
		{
			// Targets the elnoza database on the local default SQL Server instance with Windows
			// authentication.
			Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;
		}

	#region Insert
		//Method(s)
		public int Insert(ProductProductPhoto ProductProductPhotoObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int i = 0;
			try
			{
				//write command.Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				// A command run under a transaction must use that transaction's connection and
				// have Transaction set, or SqlClient throws on execute.
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductProductPhotoInsert";
				if (UseTransaction == true) { Cmd.Transaction = sqlTransaction; }
				Cmd.Parameters.AddWithValue("@ProductID", ProductProductPhotoObj.ProductID);
				Cmd.Parameters.AddWithValue("@ProductPhotoID", ProductProductPhotoObj.ProductPhotoID);
				Cmd.Parameters.AddWithValue("@Primary", ProductProductPhotoObj.Primary);
				Cmd.Parameters.AddWithValue("@ModifiedDate", ProductProductPhotoObj.ModifiedDate);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				i = Cmd.ExecuteNonQuery();
				// Any positive row count marks the object clean; 0 rows leaves it dirty for a
				// later save.
				if (i > 0) { ProductProductPhotoObj.HasChanges = false; }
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
	#endregion Insert

	#region Update
		public int Update(ProductProductPhoto ProductProductPhotoObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			if (ProductProductPhotoObj.HasChanges == false) { return 0; }
			int i = 0; 
			try
			{
				//write command.Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductProductPhotoUpdate";
				if (UseTransaction == true) { Cmd.Transaction = sqlTransaction; }
				Cmd.Parameters.AddWithValue("@ProductID", ProductProductPhotoObj.ProductID);
				Cmd.Parameters.AddWithValue("@ProductPhotoID", ProductProductPhotoObj.ProductPhotoID);
				Cmd.Parameters.AddWithValue("@Primary", ProductProductPhotoObj.Primary);
				Cmd.Parameters.AddWithValue("@ModifiedDate", ProductProductPhotoObj.ModifiedDate);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				i = Cmd.ExecuteNonQuery();
				// Only exactly one affected row clears the flag, stricter than Insert's any
				// positive count.
				if (i == 1) { ProductProductPhotoObj.HasChanges = false; }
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
		public int Delete(ProductProductPhoto ProductProductPhotoObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int i = 0;
			try
			{
				//write command.Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductProductPhotoDelete";
				if (UseTransaction == true) { Cmd.Transaction = sqlTransaction; }
				Cmd.Parameters.AddWithValue("@ProductID", ProductProductPhotoObj.ProductID);
				Cmd.Parameters.AddWithValue("@ProductPhotoID", ProductProductPhotoObj.ProductPhotoID);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				i = Cmd.ExecuteNonQuery();
				if (i == 1) { ProductProductPhotoObj.HasChanges = false; }
				ErrorSource = null;
				ErrorMessage = null;
				return i;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source ;
				ErrorMessage = ex.Message ;
				// Returns 0 on failure, indistinguishable by value from deleting no row; check
				// ErrorMessage, which is null after success.
				return 0;
			}
			finally
			{
				//Close connection
				Cnn.Close();
				// Restoring Cnn and dropping the transaction keeps IsExist and the selects, which
				// do not set Connection, off the caller's transaction connection.
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}   
		}
	#endregion Delete

	#region SelectAll
		public List<ProductProductPhoto> SelectAll()
		{
			List<ProductProductPhoto> ProductProductPhoto_list;
			try
			{
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductProductPhotoSelectAll";
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// An empty result is null, not an empty list, and this returns before the error
				// fields are reset.
				if (rdr.HasRows == false) { return null ; }
				ProductProductPhoto_list = new List<ProductProductPhoto>();
				while (rdr.Read())
				{
					// Primary is cast with no DBNull check, so a NULL there throws
					// InvalidCastException, which the catch turns into a null result. The other
					// columns fall back to 0 or DateTime.MinValue.
					ProductProductPhoto ProductProductPhoto  = new ProductProductPhoto(rdr["ProductID"] == DBNull.Value ? 0 : (int)rdr["ProductID"], rdr["ProductPhotoID"] == DBNull.Value ? 0 : (int)rdr["ProductPhotoID"], (bool)rdr["Primary"], rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["ModifiedDate"] );
					ProductProductPhoto_list.Add(ProductProductPhoto);
				}
				ErrorSource = null;
				ErrorMessage = null;
				return ProductProductPhoto_list;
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
		/// Looks up by the ProductID and ProductPhotoID key pair and returns a list, null when no
		/// row matches.
		/// </summary>
		public List<ProductProductPhoto> Select(int ProductID, int ProductPhotoID)
		{
			List<ProductProductPhoto> ProductProductPhoto_list;
			try
			{
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductProductPhotoSelect";
				Cmd.Parameters.AddWithValue("@ProductID", ProductID);
				Cmd.Parameters.AddWithValue("@ProductPhotoID", ProductPhotoID);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (rdr.HasRows == false) { return null ; }
				ProductProductPhoto_list = new List<ProductProductPhoto>();
				while (rdr.Read())
				{
					ProductProductPhoto ProductProductPhoto  = new ProductProductPhoto(rdr["ProductID"] == DBNull.Value ? 0 : (int)rdr["ProductID"], rdr["ProductPhotoID"] == DBNull.Value ? 0 : (int)rdr["ProductPhotoID"], (bool)rdr["Primary"], rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["ModifiedDate"] );
					ProductProductPhoto_list.Add(ProductProductPhoto);
				}
				ErrorSource = null;
				ErrorMessage = null;
				return ProductProductPhoto_list;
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
		public List<ProductProductPhoto> SelectWhere(string whereExpression)
		{
			List<ProductProductPhoto> ProductProductPhoto_list;
			try
			{
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductProductPhotoSelectWhere";
				// Passed to the stored procedure as a single string parameter; the filtering
				// itself happens there.
				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
				if (Cnn.State != System.Data.ConnectionState.Open) { Cnn.Open(); }
				SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (rdr.HasRows == false) { return null ; }
				ProductProductPhoto_list = new List<ProductProductPhoto>();
				while (rdr.Read())
				{
					ProductProductPhoto ProductProductPhoto  = new ProductProductPhoto(rdr["ProductID"] == DBNull.Value ? 0 : (int)rdr["ProductID"], rdr["ProductPhotoID"] == DBNull.Value ? 0 : (int)rdr["ProductPhotoID"], (bool)rdr["Primary"], rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)rdr["ModifiedDate"] );
					ProductProductPhoto_list.Add(ProductProductPhoto);
				}
				ErrorSource = null;
				ErrorMessage = null;
				return ProductProductPhoto_list;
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
		/// Runs the same procedure as Select and reports only whether rows came back. It rethrows
		/// instead of recording the error, so InsertUpdate's catch ends the whole batch with -1.
		/// </summary>
		public bool IsExist(int ProductID, int ProductPhotoID)
		{
			try
			{
				Cmd.CommandType = System.Data.CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductProductPhotoSelect";
				Cmd.Parameters.AddWithValue("@ProductID", ProductID);
				Cmd.Parameters.AddWithValue("@ProductPhotoID", ProductPhotoID);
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
		/// Writes each changed object and sums the rows affected by successful writes. Example: two
		/// changed objects, an update affecting 1 row and an insert failing with -1. The result is
		/// 1, and one ErrorObj is appended for the failed insert.
		/// </summary>
		public int InsertUpdate(List<ProductProductPhoto> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int j = 0;
			int i = 0;
			try
			{
				foreach (ProductProductPhoto ProductProductPhotoObj in ObjList) 
				{
					// Clean objects, such as those just loaded by a select, are not written.
					if (ProductProductPhotoObj.HasChanges == false) { continue; }
					// If IsExist throws, control jumps to the catch and the rest of the list is
					// left unprocessed.
					if (IsExist(ProductProductPhotoObj.ProductID, ProductProductPhotoObj.ProductPhotoID) == true) { j = Update(ProductProductPhotoObj, UseTransaction, sqlTransaction); }
					else { j = Insert(ProductProductPhotoObj, UseTransaction, sqlTransaction); }
					// A -1 from Insert or Update is logged with the error fields they just set;
					// any other result, including 0, is added to the total.
					if (j == -1) { 
						if (InsertUpdateErrorList == null) { InsertUpdateErrorList = new List<ErrorObj>(); }
						InsertUpdateErrorList.Add(new ErrorObj(ProductProductPhotoObj, ErrorSource, ErrorMessage));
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
			// Cleared even when some items failed; the per-item causes remain only in
			// InsertUpdateErrorList.
			ErrorSource = null;
			ErrorMessage = null;
			return i;
		}
	#endregion InsertUpdate
	}
}
