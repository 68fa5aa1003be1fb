/*
 * Runs stored procedures that create, change, delete and read ProductPhoto rows. Insert, Update
 * and Delete share one command and can optionally join a caller's transaction. Read methods turn
 * each result row into a ProductPhoto. Failures are caught and reported through return values plus
 * the ErrorSource and ErrorMessage fields; IsExist is the exception and rethrows. InsertUpdate
 * saves a batch: for each changed photo it checks whether the photo exists, then updates or
 * inserts it, and it records per-item failures in InsertUpdateErrorList.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ElnoZa
{
	public class ProductPhotoController
	{
		/// <summary>
		/// One connection and one command serve every method. Each call clears and refills the
		/// parameters, so calls on the same instance must not overlap.
		/// </summary>
		SqlConnection Cnn;
		SqlCommand Cmd;

		/// <summary>
		/// After a failing call these hold the caught exception's source and message; every
		/// successful call resets both to null.
		/// </summary>
		public string ErrorSource;
		public string ErrorMessage;

		/// <summary>
		/// Created on the first failure inside InsertUpdate and only appended to here, so entries
		/// from earlier batches remain until the caller clears it.
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;

		public ProductPhotoController()
		{
			// The connection target is fixed here rather than passed in, and the command starts
			// bound to it.
			Cnn = new SqlConnection
                ("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;
		}

		/// <summary>
		/// Returns the rows affected, or -1 on any exception. On success it also writes the
		/// generated key back into ProductPhotoObj.
		/// </summary>
		public int Insert(ProductPhoto ProductPhotoObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int NoRows = 0;

			try
			{
				Cmd.Parameters.Clear();

				Cmd.CommandType = CommandType.StoredProcedure;
				// When UseTransaction is true, sqlTransaction must be non-null, or this line
				// throws and the method returns -1.
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

				Cmd.CommandText = "ProductPhotoInsert";

				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;



				// ADO.NET treats a parameter whose Value is null as not supplied, so null photos
				// become SqlBinary.Null and null file names become DBNull.Value.
				Cmd.Parameters.AddWithValue("@ThumbNailPhoto" , ProductPhotoObj.ThumbNailPhoto ?? (object)System.Data.SqlTypes.SqlBinary.Null);
				Cmd.Parameters.AddWithValue("@ThumbnailPhotoFileName" , ProductPhotoObj.ThumbnailPhotoFileName ?? (object)DBNull.Value);
				Cmd.Parameters.AddWithValue("@LargePhoto" , ProductPhotoObj.LargePhoto ?? (object)System.Data.SqlTypes.SqlBinary.Null);
				Cmd.Parameters.AddWithValue("@LargePhotoFileName" , ProductPhotoObj.LargePhotoFileName ?? (object)DBNull.Value);
				Cmd.Parameters.AddWithValue("@ModifiedDate" , ProductPhotoObj.ModifiedDate);
				// Output parameter. The procedure fills it with the new row's key, which is read
				// back after execution.
				Cmd.Parameters.Add("@ProductPhotoID", SqlDbType.Int).Direction = ParameterDirection.Output;


				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				NoRows = Cmd.ExecuteNonQuery();
				// If the procedure leaves the output NULL, this cast throws, and the catch returns
				// -1.
				ProductPhotoObj.ProductPhotoID = (int)Cmd.Parameters["@ProductPhotoID"].Value;

				// Clears the change flag only when at least one row was written, so a zero-row
				// insert can be retried by InsertUpdate.
				if (NoRows > 0)
					ProductPhotoObj.HasChanges = false;


				ErrorSource = null;
				ErrorMessage = null;

				return NoRows;
			}

			catch (Exception Err)
			{
				ErrorSource = Err.Source;
				ErrorMessage = Err.Message;

				return -1;
			}
			finally
			{
				// Restores the shared command to its default connection with no transaction. The
				// read methods depend on this, because they never set Connection themselves.
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}







		/// <summary>
		/// Returns 0 without touching the database when the photo has no pending changes. Otherwise
		/// it returns the affected row count, or -1 on error.
		/// </summary>
		public int Update(ProductPhoto ProductPhotoObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			if (!(ProductPhotoObj.HasChanges)) return 0;

			int NoRows = 0;

			try
			{
				Cmd.Parameters.Clear();

				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

				Cmd.CommandText = "ProductPhotoUpdate";

				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;


				Cmd.Parameters.AddWithValue("@ProductPhotoID" , ProductPhotoObj.ProductPhotoID);
				Cmd.Parameters.AddWithValue("@ThumbNailPhoto" , ProductPhotoObj.ThumbNailPhoto ?? (object)System.Data.SqlTypes.SqlBinary.Null);
				Cmd.Parameters.AddWithValue("@ThumbnailPhotoFileName" , ProductPhotoObj.ThumbnailPhotoFileName ?? (object)DBNull.Value);
				Cmd.Parameters.AddWithValue("@LargePhoto" , ProductPhotoObj.LargePhoto ?? (object)System.Data.SqlTypes.SqlBinary.Null);
				Cmd.Parameters.AddWithValue("@LargePhotoFileName" , ProductPhotoObj.LargePhotoFileName ?? (object)DBNull.Value);
				Cmd.Parameters.AddWithValue("@ModifiedDate" , ProductPhotoObj.ModifiedDate);


				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				NoRows = Cmd.ExecuteNonQuery();

				// Only exactly one affected row counts as saved; zero rows, meaning no matching
				// ID, leaves the flag set.
				if (NoRows == 1)
					ProductPhotoObj.HasChanges = false;

				ErrorSource = null;
				ErrorMessage = null;

				return NoRows;
			}

			catch (Exception Err)
			{
				ErrorSource = Err.Source;
				ErrorMessage = Err.Message;

				return -1;
			}
			finally
			{
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}








		/// <summary>
		/// Removes the row with ProductPhotoObj's ID. Unlike Insert and Update, a failure here
		/// returns 0, the same value as when no row matched.
		/// </summary>
		public int Delete(ProductPhoto ProductPhotoObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int NoRows = 0;

			try
			{
				Cmd.Parameters.Clear();

				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

				Cmd.CommandText = "ProductPhotoDelete";

				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;


				Cmd.Parameters.AddWithValue("@ProductPhotoID" , ProductPhotoObj.ProductPhotoID);


				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				NoRows = Cmd.ExecuteNonQuery();

				if (NoRows == 1)
					ProductPhotoObj.HasChanges = false;

				ErrorSource = null;
				ErrorMessage = null;

				return NoRows;
			}

			catch (Exception Err)
			{
				ErrorSource = Err.Source;
				ErrorMessage = Err.Message;

				return 0;
			}
			finally
			{
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}
















		/// <summary>
		/// Returns null both when the table is empty and when an exception occurs, never an empty
		/// list; ErrorMessage distinguishes the two.
		/// </summary>
		public List<ProductPhoto> SelectAll()
		{
			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;

				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductPhotoSelectAll";

				if (Cnn.State != ConnectionState.Open) Cnn.Open();

				// CloseConnection ties the connection to the reader's lifetime, and the finally
				// block also closes the connection on the early return.
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if (!dr.HasRows) return null;

				List<ProductPhoto> ListObj = new List<ProductPhoto>();
				ProductPhoto ProductPhotoObj;

				while (dr.Read())
				{
					// A NULL ID becomes 0 and a NULL date becomes DateTime.MinValue. The as-casts
					// turn NULL photo and name columns into null.
					ProductPhotoObj = new ProductPhoto
                        (dr["ProductPhotoID"] == DBNull.Value ? 0 : (int)dr["ProductPhotoID"],
						dr["ThumbNailPhoto"] as byte[],
						dr["ThumbnailPhotoFileName"] as string,
						dr["LargePhoto"] as byte[],
						dr["LargePhotoFileName"] as string,
						dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]);

					ListObj.Add(ProductPhotoObj);
				}

				ErrorSource = null;
				ErrorMessage = null;

				return ListObj;
			}

			catch (Exception Err)
			{
				ErrorSource = Err.Source;
				ErrorMessage = Err.Message;

				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}












		/// <summary>
		/// Looks up by key but still returns a list, normally of one element, or null when nothing
		/// matches or an error occurs.
		/// </summary>
		public List<ProductPhoto> Select(int ProductPhotoID)
		{
			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;

				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductPhotoSelect";
				Cmd.Parameters.AddWithValue("@ProductPhotoID" , ProductPhotoID);

				if (Cnn.State != ConnectionState.Open) Cnn.Open();

				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if (!dr.HasRows) return null;

				List<ProductPhoto> ListObj = new List<ProductPhoto>();
				ProductPhoto ProductPhotoObj;

				while (dr.Read())
				{
					ProductPhotoObj = new ProductPhoto
                        (dr["ProductPhotoID"] == DBNull.Value ? 0 : (int)dr["ProductPhotoID"],
						dr["ThumbNailPhoto"] as byte[],
						dr["ThumbnailPhotoFileName"] as string,
						dr["LargePhoto"] as byte[],
						dr["LargePhotoFileName"] as string,
						dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]);

					ListObj.Add(ProductPhotoObj);
				}

				ErrorSource = null;
				ErrorMessage = null;

				return ListObj;
			}

			catch (Exception Err)
			{
				ErrorSource = Err.Source;
				ErrorMessage = Err.Message;

				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}










		public List<ProductPhoto> SelectWhere(string whereExpression)
		{
			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;

				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductPhotoSelectWhere";
				// The expression text is handed to the procedure as a single string parameter; how
				// it is applied is decided inside the procedure.
				Cmd.Parameters.AddWithValue("@whereExpression" , whereExpression);

				if (Cnn.State != ConnectionState.Open) Cnn.Open();

				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if (!dr.HasRows) return null;

				List<ProductPhoto> ListObj = new List<ProductPhoto>();
				ProductPhoto ProductPhotoObj;

				while (dr.Read())
				{
					ProductPhotoObj = new ProductPhoto
                        (dr["ProductPhotoID"] == DBNull.Value ? 0 : (int)dr["ProductPhotoID"],
						dr["ThumbNailPhoto"] as byte[],
						dr["ThumbnailPhotoFileName"] as string,
						dr["LargePhoto"] as byte[],
						dr["LargePhotoFileName"] as string,
						dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]);

					ListObj.Add(ProductPhotoObj);
				}

				ErrorSource = null;
				ErrorMessage = null;

				return ListObj;
			}

			catch (Exception Err)
			{
				ErrorSource = Err.Source;
				ErrorMessage = Err.Message;

				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}










		/// <summary>
		/// Runs the same procedure as Select but reports only whether any row came back. Errors are
		/// rethrown instead of being stored in the error fields.
		/// </summary>
		public bool IsExist(int ProductPhotoID)
		{
			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;

				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductPhotoSelect";
				Cmd.Parameters.AddWithValue("@ProductPhotoID" , ProductPhotoID);

				if (Cnn.State != ConnectionState.Open) Cnn.Open();

				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if (!dr.HasRows) return false;

				return true;
			}

			catch (Exception Err)
			{
				throw Err;
			}
			finally
			{
				Cnn.Close();
			}
		}













		/// <summary>
		/// Example: given three photos, with one unchanged, one existing and edited (Update returns
		/// 1) and one new (Insert returns 1), the unchanged one is skipped and 2 is returned. A
		/// per-item failure is logged and the loop continues. An exception from IsExist ends the
		/// whole batch with -1.
		/// </summary>
		public int InsertUpdate(List<ProductPhoto> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int NoAffRows = 0;
			int i = 0;

			try
			{
				foreach (ProductPhoto ProductPhotoObj in ObjList)
				{
					if (!ProductPhotoObj.HasChanges) continue;

					// The existence check runs on the controller's own connection, outside
					// sqlTransaction, before the write is chosen.
					if (IsExist(ProductPhotoObj.ProductPhotoID))
						NoAffRows = Update(ProductPhotoObj, UseTransaction, sqlTransaction);
					else
						NoAffRows = Insert(ProductPhotoObj, UseTransaction, sqlTransaction);

					// A -1 from Insert or Update is not added to the total; instead the photo is
					// logged together with the error that call just stored.
					if (NoAffRows == -1)
					{
						if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
						InsertUpdateErrorList.Add(new ErrorObj(ProductPhotoObj, ErrorSource, ErrorMessage));
					}
					else i += NoAffRows;
				}

				ErrorSource = null;
				ErrorMessage = null;

				return i;
			}

			catch (Exception Err)
			{
				ErrorSource = Err.Source;
				ErrorMessage = Err.Message;

				return -1;
			}
			finally
			{
				Cnn.Close();
			}
		}




















	}
}
