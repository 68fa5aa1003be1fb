/*
 * Moves MelveRio records to and from the database through stored procedures, using one
 * SqlConnection and one reused SqlCommand for every method. Insert, Update and Delete can borrow a
 * caller's transaction and its connection. In their finally blocks they put the command back on
 * Cnn with no transaction, and the read methods rely on that because they never set the
 * connection. Methods catch failures instead of throwing them: they store the exception's Source
 * and Message in ErrorSource and ErrorMessage and return -1, 0 or null. IsExist is the exception
 * and rethrows. InsertUpdate calls IsExist for each object to choose between Update and Insert.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
#endregion
namespace ElnoZa
{
	public class MelveRioController
	{
		/// <summary>
		/// Opened when a method needs it and closed in each method's finally block, so no call
		/// leaves it open.
		/// </summary>
		SqlConnection Cnn;
		/// <summary>
		/// Every method reuses this one command, and each call clears its parameters and resets
		/// CommandText, so nothing carries over from the previous call.
		/// </summary>
		SqlCommand Cmd;
		/// <summary>
		/// Holds the last caught exception's source and message, and is set to null after a
		/// successful call; callers read these right after a call that returned a failure value.
		/// </summary>
		public string ErrorSource;
		public string ErrorMessage;
		/// <summary>
		/// Created on the first failed item in InsertUpdate and only appended to after that, so
		/// entries build up across calls on the same instance.
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;
		
		public MelveRioController()
		{
			// The string is fixed, so every instance connects to the same local server and
			// database with Windows authentication.
			Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;

		}

		#region CRUD
		/// <summary>
		/// Inserts through MelveRioInsert and writes the generated key back into the object.
		/// Returns the affected row count, or -1 on any exception. When UseTransaction is true,
		/// sqlTransaction must be non-null, because its Connection is read first.
		/// </summary>
		public int Insert(MelveRio MelveRioObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int rslt = 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				// The command must run on the transaction's own connection; the finally block puts
				// Cnn back.
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "MelveRioInsert";
				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;

				// A null string is sent as DBNull because a parameter whose value is a C# null is
				// treated as not supplied.
				Cmd.Parameters.AddWithValue("@Database_Version", MelveRioObj.Database_Version == null ? (object)System.DBNull.Value : MelveRioObj.Database_Version);
				Cmd.Parameters.AddWithValue("@VersionDate", MelveRioObj.VersionDate);
				Cmd.Parameters.AddWithValue("@ModifiedDate", MelveRioObj.ModifiedDate);
				// Declared as a tinyint output so the procedure can hand back the generated key.
				Cmd.Parameters.Add("@SystemInformationID", SqlDbType.TinyInt).Direction = ParameterDirection.Output;

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();
				rslt = Cmd.ExecuteNonQuery();
				// The value is unboxed directly to byte, so if the procedure leaves the output as
				// DBNull the cast throws and the method returns -1.
				MelveRioObj.SystemInformationID = (byte)Cmd.Parameters["@SystemInformationID"].Value;

				// The clean flag is reset only after a row was written, so a call that affects no
				// row leaves the object marked as changed.
				if (rslt > 0)
					MelveRioObj.HasChanges = false;

				ErrorSource = null;
				ErrorMessage = null;
				return rslt;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
				ErrorMessage = ex.Message;
				return -1;
			}
			finally
			{
				// Restoring Transaction and Connection here lets the next call, including the
				// select methods that never set Connection, run on Cnn outside any transaction.
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}

		}

		/// <summary>
		/// Returns 0 without touching the database when the object has no pending changes.
		/// Otherwise returns the row count from MelveRioUpdate, or -1 on an exception.
		/// </summary>
		public int Update(MelveRio MelveRioObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int rslt = 0;
			if (MelveRioObj.HasChanges == false)
				return 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "MelveRioUpdate";
				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;
				Cmd.Parameters.AddWithValue("@SystemInformationID", MelveRioObj.SystemInformationID);
				Cmd.Parameters.AddWithValue("@Database_Version", MelveRioObj.Database_Version == null ? (object)System.DBNull.Value : MelveRioObj.Database_Version);
				Cmd.Parameters.AddWithValue("@VersionDate", MelveRioObj.VersionDate);
				Cmd.Parameters.AddWithValue("@ModifiedDate", MelveRioObj.ModifiedDate);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();
				rslt = Cmd.ExecuteNonQuery();

				// Only exactly one affected row counts as saved; 0 or several rows leave
				// HasChanges set.
				if (rslt == 1)
					MelveRioObj.HasChanges = false;

				ErrorSource = null;
				ErrorMessage = null;
				return rslt;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
				ErrorMessage = ex.Message;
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
		/// Deletes by SystemInformationID alone. Unlike Insert and Update, a caught exception
		/// returns 0, the same value as a delete that matched no row, so ErrorMessage is what tells
		/// the two apart.
		/// </summary>
		public int Delete(MelveRio MelveRioObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int rslt = 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "MelveRioDelete";
				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;
				Cmd.Parameters.AddWithValue("@SystemInformationID", MelveRioObj.SystemInformationID);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();
				rslt = Cmd.ExecuteNonQuery();

				if (rslt == 1)
					MelveRioObj.HasChanges = false;

				ErrorSource = null;
				ErrorMessage = null;
				return rslt;

			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
				ErrorMessage = ex.Message;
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
		/// Builds a new MelveRio for every row returned. Returns null both when there are no rows
		/// and when an exception occurs; in the no-row case the error fields keep whatever values
		/// they had.
		/// </summary>
		public List<MelveRio> SelectAll()
		{

			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "MelveRioSelectAll";

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();

				// CloseConnection ties the connection to the reader, and the finally block also
				// closes Cnn, so the connection ends up closed either way.
				SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!reader.HasRows)
					return null;

				List<MelveRio> MelveRioObjects = new List<MelveRio>();

				while (reader.Read())
				{
					MelveRio MelveRioTemp;
					byte A0;
					string A1;
					System.DateTime A2;
					System.DateTime A3;
					A0 = (byte)reader["SystemInformationID"];
					// The column name contains a space, unlike the parameter @Database_Version. A
					// database NULL becomes an empty string through ToString, not null.
					A1 = reader["Database Version"].ToString();
					// NULL dates are replaced by DateTime.MinValue so the value-type variable can
					// be filled.
					A2 = reader["VersionDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["VersionDate"];
					A3 = reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"];
					MelveRioTemp = new MelveRio(A0, A1, A2, A3);
					MelveRioObjects.Add(MelveRioTemp);
				}

				ErrorSource = null;
				ErrorMessage = null;
				return MelveRioObjects;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
				ErrorMessage = ex.Message;
				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}

		/// <summary>
		/// Runs the same procedure as IsExist but returns a list rather than one object, or null
		/// when nothing matches or on an error.
		/// </summary>
		public List<MelveRio> Select(byte SystemInformationID)
		{

			try
			{

				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "MelveRioSelect";
				Cmd.Parameters.AddWithValue("@SystemInformationID", SystemInformationID);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();

				SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!reader.HasRows)
					return null;

				List<MelveRio> MelveRioObjects = new List<MelveRio>();

				while (reader.Read())
				{
					MelveRio MelveRioTemp;
					byte A0;
					string A1;
					System.DateTime A2;
					System.DateTime A3;
					A0 = (byte)reader["SystemInformationID"];
					A1 = reader["Database Version"].ToString();
					A2 = reader["VersionDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["VersionDate"];
					A3 = reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"];
					MelveRioTemp = new MelveRio(A0, A1, A2, A3);
					MelveRioObjects.Add(MelveRioTemp);
				}

				ErrorSource = null;
				ErrorMessage = null;
				return MelveRioObjects;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
				ErrorMessage = ex.Message;
				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}

		/// <summary>
		/// The expression text goes to MelveRioSelectWhere as a single parameter; how it is applied
		/// is decided inside that procedure.
		/// </summary>
		public List<MelveRio> SelectWhere(string whereExpression)
		{

			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "MelveRioSelectWhere";
				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();

				SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!reader.HasRows)
					return null;

				List<MelveRio> MelveRioObjects = new List<MelveRio>();

				while (reader.Read())
				{
					MelveRio MelveRioTemp;
					byte A0;
					string A1;
					System.DateTime A2;
					System.DateTime A3;
					A0 = (byte)reader["SystemInformationID"];
					A1 = reader["Database Version"].ToString();
					A2 = reader["VersionDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["VersionDate"];
					A3 = reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"];
					MelveRioTemp = new MelveRio(A0, A1, A2, A3);
					MelveRioObjects.Add(MelveRioTemp);
				}

				ErrorSource = null;
				ErrorMessage = null;
				return MelveRioObjects;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
				ErrorMessage = ex.Message;
				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Reports whether MelveRioSelect yields any row for the key. Unlike the other methods it
		/// lets exceptions propagate, so a failure here stops an InsertUpdate loop in that method's
		/// own catch block.
		/// </summary>
		public bool IsExist(byte SystemInformationID)
		{
			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "MelveRioSelect";
				Cmd.Parameters.AddWithValue("@SystemInformationID", SystemInformationID);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();
				SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if (!reader.HasRows)
					return false;

				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				Cnn.Close();
			}
		}

		#endregion

		/// <summary>
		/// Saves each changed object, updating it when its key exists and inserting it otherwise,
		/// and returns the sum of the row counts from successful saves. Example: one unchanged
		/// object, one update affecting 1 row and one insert affecting 1 row give 2. A save that
		/// returns -1 is logged in InsertUpdateErrorList and left out of the total.
		/// </summary>
		public int InsertUpdate(List<MelveRio> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int rslt = 0;
			int totalRslt = 0;

			try
			{
				MelveRio tempObj;
				foreach (MelveRio tempObj_loopVariable in ObjList)
				{
					tempObj = tempObj_loopVariable;
					if (tempObj.HasChanges == false)
						continue;
					// IsExist runs between saves and relies on the previous save's finally block
					// having put Cmd back on Cnn with no transaction.
					if (IsExist(tempObj.SystemInformationID))
						rslt = Update(tempObj, UseTransaction, sqlTransaction);
					else
						rslt = Insert(tempObj, UseTransaction, sqlTransaction);

					if (rslt == -1)
					{
						if (InsertUpdateErrorList == null)
							InsertUpdateErrorList = new List<ErrorObj>();
						// ErrorSource and ErrorMessage still hold the failed call's values here,
						// because nothing runs between that call and this line.
						InsertUpdateErrorList.Add(new ErrorObj(tempObj, ErrorSource, ErrorMessage));
					}
					else
						totalRslt += rslt;
				}
				// Cleared even when items failed, so after a partial failure the details remain
				// only in InsertUpdateErrorList.
				ErrorSource = null;
				ErrorMessage = null;
				return totalRslt;

			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
				ErrorMessage = ex.Message;
				return -1;
			}
			finally
			{
				Cnn.Close();
			}
		}
	}
}
