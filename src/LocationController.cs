/*
 * Reads and writes location rows through stored procedures and turns each result row into a
 * Location. Every method shares one connection and one command. Each write method can point the
 * command at a caller's transaction, and its finally block returns the command to its own
 * connection with no transaction, which the read methods rely on because they never set one.
 * Insert, Update, Delete and the read methods catch their failures and record them in ErrorSource
 * and ErrorMessage instead of throwing. InsertUpdate routes each dirty object to Update or Insert
 * by asking IsExist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
	public class LocationController
	{
		
		//******************  Connection string to database  *********************

		SqlConnection Cnn;
		/// <summary>
		/// Reused by every call, so each method clears the parameters and sets the command type and
		/// text again. Calls on one controller instance must not overlap.
		/// </summary>
		SqlCommand Cmd;

		public string ErrorSource;
		public string ErrorMessage;
		/// <summary>
		/// Gets one ErrorObj for each object whose Insert or Update returned -1 inside
		/// InsertUpdate. It stays null until the first such failure and this class never clears it,
		/// so entries build up across calls.
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;

		// Default constructor
    public LocationController()
    {
			Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;
		}

	/// <summary>
	/// Inserts through LocationInsert and copies the key that the procedure outputs into
	/// LocationObj. Returns the affected row count, or -1 on any exception. When UseTransaction is
	/// true, sqlTransaction must not be null, or the call fails with -1.
	/// </summary>
	public int Insert(Location LocationObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
				int iNumRowsProc = 0;
				
				try
				{
					Cmd.Parameters.Clear();
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
					Cmd.CommandText = "LocationInsert";
					if (UseTransaction) Cmd.Transaction = sqlTransaction;
					Cmd.Parameters.AddWithValue("@Name", ((object)LocationObj.Name) ?? System.DBNull.Value);
					Cmd.Parameters.AddWithValue("@CostRate", (object)LocationObj.CostRate);
					Cmd.Parameters.AddWithValue("@Availability", (object)LocationObj.Availability);
					Cmd.Parameters.AddWithValue("@ModifiedDate", (object)LocationObj.ModifiedDate);
					Cmd.Parameters.Add("@LocationID", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
					if (Cnn.State != ConnectionState.Open) Cnn.Open();
					iNumRowsProc = Cmd.ExecuteNonQuery();
					// Setting the ID through the property marks the object dirty, so it must run
					// before the next line clears the flag. If the output is null, the cast throws
					// and the method returns -1.
					LocationObj.LocationID = (short)Cmd.Parameters["@LocationID"].Value;
					if (iNumRowsProc > 0) LocationObj.HasChanges = false;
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
					// Runs on every path. It closes the shared connection, drops any transaction
					// and restores Cnn so the next call, including reads that never assign these,
					// starts clean.
					Cnn.Close();
					Cmd.Transaction = null;
					Cmd.Connection = Cnn;
				}
		}
			
/// <summary>
/// A clean object returns 0 without reaching the database. Otherwise the method returns the
/// affected count, and only an exact one-row result clears the flag, so 0 or several rows leave the
/// object for a later InsertUpdate.
/// </summary>
public int Update(Location LocationObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			
				if (!LocationObj.HasChanges) return 0;
				int iNumRowsProc = 0;
				
				try
				{
					Cmd.Parameters.Clear();
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
					Cmd.CommandText = "LocationUpdate";
					if (UseTransaction) Cmd.Transaction = sqlTransaction;
					Cmd.Parameters.AddWithValue("@LocationID", (object)LocationObj.LocationID);
					Cmd.Parameters.AddWithValue("@Name", ((object)LocationObj.Name) ?? System.DBNull.Value);
					Cmd.Parameters.AddWithValue("@CostRate", (object)LocationObj.CostRate);
					Cmd.Parameters.AddWithValue("@Availability", (object)LocationObj.Availability);
					Cmd.Parameters.AddWithValue("@ModifiedDate", (object)LocationObj.ModifiedDate);
					if (Cnn.State != ConnectionState.Open) Cnn.Open();
					iNumRowsProc = Cmd.ExecuteNonQuery();
					if(iNumRowsProc == 1) LocationObj.HasChanges = false;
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
/// Deletes by LocationID. A failure here returns 0, the same value as a delete that matched
/// nothing, so only a non-null ErrorMessage tells the two cases apart.
/// </summary>
public int Delete(Location LocationObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
				int iNumRowsProc = 0;
				
				try
				{
					Cmd.Parameters.Clear();
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
					Cmd.CommandText = "LocationDelete";
					if (UseTransaction) Cmd.Transaction = sqlTransaction;
					Cmd.Parameters.AddWithValue("@LocationID", (object)LocationObj.LocationID);
					if (Cnn.State != ConnectionState.Open) Cnn.Open();
					iNumRowsProc = Cmd.ExecuteNonQuery();
					if (iNumRowsProc == 1) LocationObj.HasChanges = false;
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
			/// Returns null both when no rows come back and when an exception occurs. A caller
			/// tells the two cases apart through ErrorMessage.
			/// </summary>
			public List<Location> SelectAll()
		{
				
				try
				{
					
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Clear();
					Cmd.CommandText = "LocationSelectAll";

					// open and execute command
					if (Cnn.State != ConnectionState.Open) Cnn.Open();

					SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (!dr.HasRows) return null;
					
					List<Location> FList = new List<Location>();

					while (dr.Read())
					{
						// Objects come out clean because this constructor clears the flag. Null
						// columns become 0, 0.00M or DateTime.MinValue, and a null Name becomes an
						// empty string, so a stored zero and a stored NULL read the same.
						Location LocationObj = new Location(
																			dr["LocationID"] == System.DBNull.Value ? (short)0 : (short)dr["LocationID"],
																			dr["Name"].ToString(),
																			dr["CostRate"] == System.DBNull.Value ? 0.00M : (decimal)dr["CostRate"],
																			dr["Availability"] == System.DBNull.Value ? 0.00M : (decimal)dr["Availability"],
																			dr["ModifiedDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
																		);
						FList.Add(LocationObj);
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

	public List<Location> Select(short LocationID)
		{
				
				try
				{
					
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Clear();
					Cmd.CommandText = "LocationSelect";
					Cmd.Parameters.AddWithValue("@LocationID", (object)LocationID);
					// open and execute command
					if (Cnn.State != ConnectionState.Open) Cnn.Open();

					SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (!dr.HasRows) return null;
					
					List<Location> FList = new List<Location>();

					while (dr.Read())
					{
						Location LocationObj = new Location(
																			dr["LocationID"] == System.DBNull.Value ? (short)0 : (short)dr["LocationID"],
																			dr["Name"].ToString(),
																			dr["CostRate"] == System.DBNull.Value ? 0.00M : (decimal)dr["CostRate"],
																			dr["Availability"] == System.DBNull.Value ? 0.00M : (decimal)dr["Availability"],
																			dr["ModifiedDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
																		);
						FList.Add(LocationObj);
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

	public List<Location> SelectWhere(string whereExpression)
		{
				
				try
				{
					
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Clear();
					Cmd.CommandText = "LocationSelectWhere";
					Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
					// open and execute command
					if (Cnn.State != ConnectionState.Open) Cnn.Open();

					SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (!dr.HasRows) return null;
					
					List<Location> FList = new List<Location>();

					while (dr.Read())
					{
						Location LocationObj = new Location(
																			dr["LocationID"] == System.DBNull.Value ? (short)0 : (short)dr["LocationID"],
																			dr["Name"].ToString(),
																			dr["CostRate"] == System.DBNull.Value ? 0.00M : (decimal)dr["CostRate"],
																			dr["Availability"] == System.DBNull.Value ? 0.00M : (decimal)dr["Availability"],
																			dr["ModifiedDate"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
																		);
						FList.Add(LocationObj);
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
	 	/// Reuses LocationSelect and reports only whether it returned a row. It rethrows failures
	 	/// instead of filling the error fields, so a failure here ends the whole InsertUpdate batch
	 	/// with -1.
	 	/// </summary>
	 	public bool IsExist(short LocationID)
		{
				
				try
				{
					
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Clear();
					Cmd.CommandText = "LocationSelect";
					Cmd.Parameters.AddWithValue("@LocationID", (object)LocationID);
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
/// Saves each dirty object and returns the sum of the rows affected. A -1 from Insert or Update is
/// logged and the loop continues. For example, with one clean object, one update touching 1 row and
/// one failed insert, it returns 1 and adds one error entry.
/// </summary>
public int InsertUpdate(List<Location> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			
					int iNumRowsProc = 0;
					int TotalRowsAffected = 0;

				try
				{
					
					foreach (Location obj in ObjList)
					{
						if (!obj.HasChanges) continue;

						if (IsExist(obj.LocationID))
							iNumRowsProc = Update(obj, UseTransaction, sqlTransaction);
						else
							iNumRowsProc = Insert(obj,UseTransaction, sqlTransaction);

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
