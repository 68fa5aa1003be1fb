/*
 * Moves archived transaction rows between the database and TransactionHistoryArchive objects
 * through stored procedures. Unlike the location controller, the caller supplies TransactionID on
 * insert instead of receiving it back. The methods share one connection and one command. Write
 * methods can run inside a caller's transaction and then restore the command in finally, which the
 * reads depend on. InsertUpdate saves a list by choosing Update or Insert per object through
 * IsExist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
	public class TransactionHistoryArchiveController
	{
		
		//******************  Connection string to database  *********************

		SqlConnection Cnn;
		/// <summary>
		/// Shared by every method, which clear its parameters and set its command type and text on
		/// each call.
		/// </summary>
		SqlCommand Cmd;

		/// <summary>
		/// Set from the last caught exception and reset to null when a call succeeds. IsExist never
		/// touches them.
		/// </summary>
		public string ErrorSource;
		public string ErrorMessage;
		public List<ErrorObj> InsertUpdateErrorList;

		// Default constructor
    public TransactionHistoryArchiveController()
    {
			Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;
		}

	/// <summary>
	/// Sends every field, including TransactionID, as input to TransactionHistoryArchiveInsert.
	/// Returns the affected row count, or -1 after any exception. With UseTransaction set, the
	/// command runs on the transaction's connection.
	/// </summary>
	public int Insert(TransactionHistoryArchive TransactionHistoryArchiveObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
				int iNumRowsProc = 0;
				
				try
				{
					Cmd.Parameters.Clear();
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
					Cmd.CommandText = "TransactionHistoryArchiveInsert";
					if (UseTransaction) Cmd.Transaction = sqlTransaction;
					Cmd.Parameters.AddWithValue("@TransactionID", (object)TransactionHistoryArchiveObj.TransactionID);
					Cmd.Parameters.AddWithValue("@ProductID", (object)TransactionHistoryArchiveObj.ProductID);
					Cmd.Parameters.AddWithValue("@ReferenceOrderID", (object)TransactionHistoryArchiveObj.ReferenceOrderID);
					Cmd.Parameters.AddWithValue("@ReferenceOrderLineID", (object)TransactionHistoryArchiveObj.ReferenceOrderLineID);
					Cmd.Parameters.AddWithValue("@TransactionDate", (object)TransactionHistoryArchiveObj.TransactionDate);
					// A null TransactionType is sent as DBNull because a parameter whose value is
					// null is not passed to the procedure as SQL NULL.
					Cmd.Parameters.AddWithValue("@TransactionType", ((object)TransactionHistoryArchiveObj.TransactionType) ?? System.DBNull.Value);
					Cmd.Parameters.AddWithValue("@Quantity", (object)TransactionHistoryArchiveObj.Quantity);
					Cmd.Parameters.AddWithValue("@ActualCost", (object)TransactionHistoryArchiveObj.ActualCost);
					Cmd.Parameters.AddWithValue("@ModifiedDate", (object)TransactionHistoryArchiveObj.ModifiedDate);
					if (Cnn.State != ConnectionState.Open) Cnn.Open();
					iNumRowsProc = Cmd.ExecuteNonQuery();
					// Insert clears the flag when any row is affected, while Update and Delete
					// require exactly one.
					if (iNumRowsProc > 0) TransactionHistoryArchiveObj.HasChanges = false;
					ErrorSource = null;
					ErrorMessage = null;
					return iNumRowsProc;
				}
				catch (Exception e)
				{
					ErrorSource = e.Source;
					ErrorMessage = e.Message;
					return -1;
				}
				finally
				{
					// Always closes the shared connection and resets the transaction and
					// connection, so a later read on the same command does not run inside a
					// finished transaction.
					Cnn.Close();
					Cmd.Transaction = null;
					Cmd.Connection = Cnn;
				}
		}
			
public int Update(TransactionHistoryArchive TransactionHistoryArchiveObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			
				// Clean objects return 0 with no database call.
				if (!TransactionHistoryArchiveObj.HasChanges) return 0;
				int iNumRowsProc = 0;
				
				try
				{
					Cmd.Parameters.Clear();
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
					Cmd.CommandText = "TransactionHistoryArchiveUpdate";
					if (UseTransaction) Cmd.Transaction = sqlTransaction;
					Cmd.Parameters.AddWithValue("@TransactionID", (object)TransactionHistoryArchiveObj.TransactionID);
					Cmd.Parameters.AddWithValue("@ProductID", (object)TransactionHistoryArchiveObj.ProductID);
					Cmd.Parameters.AddWithValue("@ReferenceOrderID", (object)TransactionHistoryArchiveObj.ReferenceOrderID);
					Cmd.Parameters.AddWithValue("@ReferenceOrderLineID", (object)TransactionHistoryArchiveObj.ReferenceOrderLineID);
					Cmd.Parameters.AddWithValue("@TransactionDate", (object)TransactionHistoryArchiveObj.TransactionDate);
					Cmd.Parameters.AddWithValue("@TransactionType", ((object)TransactionHistoryArchiveObj.TransactionType) ?? System.DBNull.Value);
					Cmd.Parameters.AddWithValue("@Quantity", (object)TransactionHistoryArchiveObj.Quantity);
					Cmd.Parameters.AddWithValue("@ActualCost", (object)TransactionHistoryArchiveObj.ActualCost);
					Cmd.Parameters.AddWithValue("@ModifiedDate", (object)TransactionHistoryArchiveObj.ModifiedDate);
					if (Cnn.State != ConnectionState.Open) Cnn.Open();
					iNumRowsProc = Cmd.ExecuteNonQuery();
					// A count of 0 means no row had this TransactionID, and the object stays
					// dirty.
					if(iNumRowsProc == 1) TransactionHistoryArchiveObj.HasChanges = false;
					ErrorSource = null;
					ErrorMessage = null;
					return iNumRowsProc;
				}
				catch (Exception e)
				{
					ErrorSource = e.Source;
					ErrorMessage = e.Message;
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
/// Deletes by TransactionID alone. On failure it returns 0, not -1, so check ErrorMessage to tell a
/// failure apart from a row that was not found.
/// </summary>
public int Delete(TransactionHistoryArchive TransactionHistoryArchiveObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
				int iNumRowsProc = 0;
				
				try
				{
					Cmd.Parameters.Clear();
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
					Cmd.CommandText = "TransactionHistoryArchiveDelete";
					if (UseTransaction) Cmd.Transaction = sqlTransaction;
					Cmd.Parameters.AddWithValue("@TransactionID", (object)TransactionHistoryArchiveObj.TransactionID);
					if (Cnn.State != ConnectionState.Open) Cnn.Open();
					iNumRowsProc = Cmd.ExecuteNonQuery();
					if (iNumRowsProc == 1) TransactionHistoryArchiveObj.HasChanges = false;
					ErrorSource = null;
					ErrorMessage = null;
					return iNumRowsProc;
				}
				catch (Exception e)
				{
					ErrorSource = e.Source;
					ErrorMessage = e.Message;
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
			/// Returns null when the procedure yields no rows or when an exception occurs. A caller
			/// tells the two cases apart through ErrorMessage.
			/// </summary>
			public List<TransactionHistoryArchive> SelectAll()
		{
				
				try
				{
					
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Clear();
					Cmd.CommandText = "TransactionHistoryArchiveSelectAll";

					// open and execute command
					if (Cnn.State != ConnectionState.Open) Cnn.Open();

					// With CloseConnection, disposing the reader would close the connection. The
					// finally block closes it in any case.
					SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (!dr.HasRows) return null;
					
					List<TransactionHistoryArchive> FList = new List<TransactionHistoryArchive>();

					while (dr.Read())
					{
						// Null columns map to 0, 0.00M or DateTime.MinValue, and a null
						// TransactionType becomes an empty string, so these defaults cannot be
						// told from stored values.
						TransactionHistoryArchive TransactionHistoryArchiveObj = new TransactionHistoryArchive(
																			dr["TransactionID"] == System.DBNull.Value ? 0 : (int)dr["TransactionID"],
																			dr["ProductID"] == System.DBNull.Value ? 0 : (int)dr["ProductID"],
																			dr["ReferenceOrderID"] == System.DBNull.Value ? 0 : (int)dr["ReferenceOrderID"],
																			dr["ReferenceOrderLineID"] == System.DBNull.Value ? 0 : (int)dr["ReferenceOrderLineID"],
																			dr["TransactionDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["TransactionDate"],
																			dr["TransactionType"].ToString(),
																			dr["Quantity"] == System.DBNull.Value ? 0 : (int)dr["Quantity"],
																			dr["ActualCost"] == System.DBNull.Value ? 0.00M : (decimal)dr["ActualCost"],
																			dr["ModifiedDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
																		);
						FList.Add(TransactionHistoryArchiveObj);
					}
					ErrorSource = null;
					ErrorMessage = null;
					return FList;
				}
				catch (Exception e)
				{
					ErrorSource = e.Source;
					ErrorMessage = e.Message;
					return null;
				}
				finally
				{
					Cnn.Close();
				}
				
	}

	/// <summary>
	/// May return several objects if the procedure yields more than one row for the ID.
	/// </summary>
	public List<TransactionHistoryArchive> Select(int TransactionID)
		{
				
				try
				{
					
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Clear();
					Cmd.CommandText = "TransactionHistoryArchiveSelect";
					Cmd.Parameters.AddWithValue("@TransactionID", (object)TransactionID);
					// open and execute command
					if (Cnn.State != ConnectionState.Open) Cnn.Open();

					SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (!dr.HasRows) return null;
					
					List<TransactionHistoryArchive> FList = new List<TransactionHistoryArchive>();

					while (dr.Read())
					{
						TransactionHistoryArchive TransactionHistoryArchiveObj = new TransactionHistoryArchive(
																			dr["TransactionID"] == System.DBNull.Value ? 0 : (int)dr["TransactionID"],
																			dr["ProductID"] == System.DBNull.Value ? 0 : (int)dr["ProductID"],
																			dr["ReferenceOrderID"] == System.DBNull.Value ? 0 : (int)dr["ReferenceOrderID"],
																			dr["ReferenceOrderLineID"] == System.DBNull.Value ? 0 : (int)dr["ReferenceOrderLineID"],
																			dr["TransactionDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["TransactionDate"],
																			dr["TransactionType"].ToString(),
																			dr["Quantity"] == System.DBNull.Value ? 0 : (int)dr["Quantity"],
																			dr["ActualCost"] == System.DBNull.Value ? 0.00M : (decimal)dr["ActualCost"],
																			dr["ModifiedDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
																		);
						FList.Add(TransactionHistoryArchiveObj);
					}
					ErrorSource = null;
					ErrorMessage = null;
					return FList;
				}
				catch (Exception e)
				{
					ErrorSource = e.Source;
					ErrorMessage = e.Message;
					return null;
				}
				finally
				{
					Cnn.Close();
				}
				
	}

	/// <summary>
	/// Passes whereExpression to TransactionHistoryArchiveSelectWhere as one string parameter. What
	/// it matches depends on that procedure.
	/// </summary>
	public List<TransactionHistoryArchive> SelectWhere(string whereExpression)
		{
				
				try
				{
					
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Clear();
					Cmd.CommandText = "TransactionHistoryArchiveSelectWhere";
					Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
					// open and execute command
					if (Cnn.State != ConnectionState.Open) Cnn.Open();

					SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (!dr.HasRows) return null;
					
					List<TransactionHistoryArchive> FList = new List<TransactionHistoryArchive>();

					while (dr.Read())
					{
						TransactionHistoryArchive TransactionHistoryArchiveObj = new TransactionHistoryArchive(
																			dr["TransactionID"] == System.DBNull.Value ? 0 : (int)dr["TransactionID"],
																			dr["ProductID"] == System.DBNull.Value ? 0 : (int)dr["ProductID"],
																			dr["ReferenceOrderID"] == System.DBNull.Value ? 0 : (int)dr["ReferenceOrderID"],
																			dr["ReferenceOrderLineID"] == System.DBNull.Value ? 0 : (int)dr["ReferenceOrderLineID"],
																			dr["TransactionDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["TransactionDate"],
																			dr["TransactionType"].ToString(),
																			dr["Quantity"] == System.DBNull.Value ? 0 : (int)dr["Quantity"],
																			dr["ActualCost"] == System.DBNull.Value ? 0.00M : (decimal)dr["ActualCost"],
																			dr["ModifiedDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
																		);
						FList.Add(TransactionHistoryArchiveObj);
					}
					ErrorSource = null;
					ErrorMessage = null;
					return FList;
				}
				catch (Exception e)
				{
					ErrorSource = e.Source;
					ErrorMessage = e.Message;
					return null;
				}
				finally
				{
					Cnn.Close();
				}
				
	}

	
	 	/// <summary>
	 	/// Returns true when TransactionHistoryArchiveSelect yields a row for the ID. Errors
	 	/// propagate instead of being recorded, which ends an InsertUpdate loop at once.
	 	/// </summary>
	 	public bool IsExist(int TransactionID)
		{
				
				try
				{
					
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Clear();
					Cmd.CommandText = "TransactionHistoryArchiveSelect";
					Cmd.Parameters.AddWithValue("@TransactionID", (object)TransactionID);
					// open and execute command
					if (Cnn.State != ConnectionState.Open) Cnn.Open();

					SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (!dr.HasRows) return false;
					return true;				}
				catch (Exception e)
				{
					throw e;
				}
				finally
				{
					Cnn.Close();
				}
				
	}

/// <summary>
/// Writes only dirty objects, updating those whose ID IsExist finds and inserting the rest. A null
/// list or an IsExist failure lands in the catch and returns -1.
/// </summary>
public int InsertUpdate(List<TransactionHistoryArchive> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			
					int iNumRowsProc = 0;
					int TotalRowsAffected = 0;

				try
				{
					
					foreach (TransactionHistoryArchive obj in ObjList)
					{
						if (!obj.HasChanges) continue;

						if (IsExist(obj.TransactionID))
							iNumRowsProc = Update(obj, UseTransaction, sqlTransaction);
						else
							iNumRowsProc = Insert(obj,UseTransaction, sqlTransaction);

						// A failed write is logged with its object and the loop moves on, so one
						// bad row does not stop the others.
						if (iNumRowsProc == -1)
						{
							if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
							InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
						}
						else
						{
							TotalRowsAffected += iNumRowsProc;
						}
					}

					// Cleared even when the batch logged failures, so per-object errors show only
					// in InsertUpdateErrorList.
					ErrorSource = null;
					ErrorMessage = null;
					return TotalRowsAffected;
				}
				catch (Exception e)
				{
					ErrorSource = e.Source;
					ErrorMessage = e.Message;
					return -1;
				}
				finally
				{
					Cnn.Close();
				}
		}
		
	}
}
