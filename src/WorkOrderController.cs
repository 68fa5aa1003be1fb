/*
 * Reads and writes WorkOrder objects through the WorkOrder stored procedures, sharing one
 * SqlConnection and one reused SqlCommand across all methods. The write methods can run inside a
 * caller's transaction and put the command back on Cnn with no transaction in their finally
 * blocks, which the read methods rely on. Methods catch errors and expose them through ErrorSource
 * and ErrorMessage, returning -1, 0 or null; IsExist is the exception and rethrows. EndDate of
 * DateTime.MinValue and ScrapReasonID of 0 are written as NULL, and NULL columns are read back as
 * those same values, so both survive a round trip.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
#endregion
namespace ElnoZa
{
	public class WorkOrderController
	{
		/// <summary>
		/// Opened per call and closed in every method's finally block.
		/// </summary>
		SqlConnection Cnn;
		/// <summary>
		/// Reused by every method; each call clears its parameters and sets its own CommandText.
		/// </summary>
		SqlCommand Cmd;
		/// <summary>
		/// Holds the last caught exception's source and message, and is set to null after a
		/// successful call.
		/// </summary>
		public string ErrorSource;
		public string ErrorMessage;
		/// <summary>
		/// Created on the first failed item in InsertUpdate and never cleared here, so entries from
		/// earlier calls remain.
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;
		
		public WorkOrderController()
		{
			// The connection string is fixed, so every instance uses the same local database with
			// Windows authentication.
			Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;

		}

		#region CRUD
		/// <summary>
		/// Inserts through WorkOrderInsert and stores the generated key in the object. StockedQty
		/// is not sent, so its value on the object has no effect here. Returns the row count, or -1
		/// on an exception; sqlTransaction must be non-null when UseTransaction is true.
		/// </summary>
		public int Insert(WorkOrder WorkOrderObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int rslt = 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				// Runs on the transaction's connection when one is given; the finally block
				// restores Cnn.
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "WorkOrderInsert";
				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;

				Cmd.Parameters.AddWithValue("@ProductID", WorkOrderObj.ProductID);
				Cmd.Parameters.AddWithValue("@OrderQty", WorkOrderObj.OrderQty);
				Cmd.Parameters.AddWithValue("@ScrappedQty", WorkOrderObj.ScrappedQty);
				Cmd.Parameters.AddWithValue("@StartDate", WorkOrderObj.StartDate);
				// DateTime.MinValue marks "no end date" and goes out as NULL, matching how the
				// select methods read a NULL EndDate.
				Cmd.Parameters.AddWithValue("@EndDate", WorkOrderObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : WorkOrderObj.EndDate);
				Cmd.Parameters.AddWithValue("@DueDate", WorkOrderObj.DueDate);
				// A ScrapReasonID of 0 is sent as NULL, so 0 itself can never be stored as a
				// reason id through this method.
				Cmd.Parameters.AddWithValue("@ScrapReasonID", WorkOrderObj.ScrapReasonID == 0 ? (object)DBNull.Value : WorkOrderObj.ScrapReasonID);
				Cmd.Parameters.AddWithValue("@ModifiedDate", WorkOrderObj.ModifiedDate);
				// An int output that the procedure fills with the new key.
				Cmd.Parameters.Add("@WorkOrderID", SqlDbType.Int).Direction = ParameterDirection.Output;

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();
				rslt = Cmd.ExecuteNonQuery();
				// Assigning through the WorkOrderID setter marks the object changed, so the reset
				// below must come after this line. Otherwise a saved object would stay flagged and
				// InsertUpdate would save it again.
				WorkOrderObj.WorkOrderID = (int)Cmd.Parameters["@WorkOrderID"].Value;

				// Any positive row count counts as saved.
				if (rslt > 0)
					WorkOrderObj.HasChanges = false;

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
				// Resets the command to Cnn with no transaction so later calls, including selects
				// that never set Connection, start from a known state.
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}

		}

		/// <summary>
		/// Returns 0 without a database call when nothing changed. Otherwise returns the row count
		/// from WorkOrderUpdate, or -1 on an exception.
		/// </summary>
		public int Update(WorkOrder WorkOrderObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int rslt = 0;
			if (WorkOrderObj.HasChanges == false)
				return 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "WorkOrderUpdate";
				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;
				// WorkOrderID picks the row; unlike Insert, StockedQty is sent as well.
				Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderObj.WorkOrderID);
				Cmd.Parameters.AddWithValue("@ProductID", WorkOrderObj.ProductID);
				Cmd.Parameters.AddWithValue("@OrderQty", WorkOrderObj.OrderQty);
				Cmd.Parameters.AddWithValue("@StockedQty", WorkOrderObj.StockedQty);
				Cmd.Parameters.AddWithValue("@ScrappedQty", WorkOrderObj.ScrappedQty);
				Cmd.Parameters.AddWithValue("@StartDate", WorkOrderObj.StartDate);
				Cmd.Parameters.AddWithValue("@EndDate", WorkOrderObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : WorkOrderObj.EndDate);
				Cmd.Parameters.AddWithValue("@DueDate", WorkOrderObj.DueDate);
				Cmd.Parameters.AddWithValue("@ScrapReasonID", WorkOrderObj.ScrapReasonID == 0 ? (object)DBNull.Value : WorkOrderObj.ScrapReasonID);
				Cmd.Parameters.AddWithValue("@ModifiedDate", WorkOrderObj.ModifiedDate);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();
				rslt = Cmd.ExecuteNonQuery();

				// Only exactly one affected row clears the flag; 0 rows, for an id that no longer
				// exists, leaves the object marked as changed.
				if (rslt == 1)
					WorkOrderObj.HasChanges = false;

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
		/// Deletes by WorkOrderID. A caught exception returns 0, the same as a delete that matched
		/// nothing, so ErrorMessage tells them apart.
		/// </summary>
		public int Delete(WorkOrder WorkOrderObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int rslt = 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "WorkOrderDelete";
				if (UseTransaction == true)
					Cmd.Transaction = sqlTransaction;
				Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderObj.WorkOrderID);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();
				rslt = Cmd.ExecuteNonQuery();

				if (rslt == 1)
					WorkOrderObj.HasChanges = false;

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
		/// Returns every row as a new WorkOrder, or null when there are no rows or an exception
		/// occurred.
		/// </summary>
		public List<WorkOrder> SelectAll()
		{

			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "WorkOrderSelectAll";

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();

				SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// An empty result returns null, not an empty list, and returns before the error
				// fields are cleared.
				if (!reader.HasRows)
					return null;

				List<WorkOrder> WorkOrderObjects = new List<WorkOrder>();

				while (reader.Read())
				{
					WorkOrder WorkOrderTemp;
					int A0;
					int A1;
					int A2;
					int A3;
					short A4;
					System.DateTime A5;
					System.DateTime A6;
					System.DateTime A7;
					short A8;
					System.DateTime A9;
					// Every column is checked for DBNull: NULL integers become 0 and NULL dates
					// become DateTime.MinValue, which Insert and Update turn back into NULL for
					// EndDate and ScrapReasonID.
					A0 = reader["WorkOrderID"] == System.DBNull.Value ? 0 : (int)reader["WorkOrderID"];
					A1 = reader["ProductID"] == System.DBNull.Value ? 0 : (int)reader["ProductID"];
					A2 = reader["OrderQty"] == System.DBNull.Value ? 0 : (int)reader["OrderQty"];
					A3 = reader["StockedQty"] == System.DBNull.Value ? 0 : (int)reader["StockedQty"];
					// The cast is a direct unbox, so ScrappedQty must arrive as a smallint; any
					// other type throws and the method returns null.
					A4 = reader["ScrappedQty"] == System.DBNull.Value ? (short)0 : (short)reader["ScrappedQty"];
					A5 = reader["StartDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["StartDate"];
					A6 = reader["EndDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["EndDate"];
					A7 = reader["DueDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["DueDate"];
					A8 = reader["ScrapReasonID"] == System.DBNull.Value ? (short)0 : (short)reader["ScrapReasonID"];
					A9 = reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"];
					// The full constructor leaves HasChanges false, so loaded objects are skipped
					// by InsertUpdate until a property is set.
					WorkOrderTemp = new WorkOrder(A0, A1, A2, A3, A4, A5, A6, A7, A8, A9);
					WorkOrderObjects.Add(WorkOrderTemp);
				}

				ErrorSource = null;
				ErrorMessage = null;
				return WorkOrderObjects;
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
		/// Returns the matching rows as a list, or null when the id matches nothing or on an error.
		/// </summary>
		public List<WorkOrder> Select(int WorkOrderID)
		{

			try
			{

				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "WorkOrderSelect";
				Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderID);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();

				SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!reader.HasRows)
					return null;

				List<WorkOrder> WorkOrderObjects = new List<WorkOrder>();

				while (reader.Read())
				{
					WorkOrder WorkOrderTemp;
					int A0;
					int A1;
					int A2;
					int A3;
					short A4;
					System.DateTime A5;
					System.DateTime A6;
					System.DateTime A7;
					short A8;
					System.DateTime A9;
					A0 = reader["WorkOrderID"] == System.DBNull.Value ? 0 : (int)reader["WorkOrderID"];
					A1 = reader["ProductID"] == System.DBNull.Value ? 0 : (int)reader["ProductID"];
					A2 = reader["OrderQty"] == System.DBNull.Value ? 0 : (int)reader["OrderQty"];
					A3 = reader["StockedQty"] == System.DBNull.Value ? 0 : (int)reader["StockedQty"];
					A4 = reader["ScrappedQty"] == System.DBNull.Value ? (short)0 : (short)reader["ScrappedQty"];
					A5 = reader["StartDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["StartDate"];
					A6 = reader["EndDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["EndDate"];
					A7 = reader["DueDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["DueDate"];
					A8 = reader["ScrapReasonID"] == System.DBNull.Value ? (short)0 : (short)reader["ScrapReasonID"];
					A9 = reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"];
					WorkOrderTemp = new WorkOrder(A0, A1, A2, A3, A4, A5, A6, A7, A8, A9);
					WorkOrderObjects.Add(WorkOrderTemp);
				}

				ErrorSource = null;
				ErrorMessage = null;
				return WorkOrderObjects;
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
		/// Passes the expression as a single parameter to WorkOrderSelectWhere, which decides how
		/// to apply it; the empty-result and error cases both give null.
		/// </summary>
		public List<WorkOrder> SelectWhere(string whereExpression)
		{

			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "WorkOrderSelectWhere";
				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

				if (Cnn.State != ConnectionState.Open)
					Cnn.Open();

				SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!reader.HasRows)
					return null;

				List<WorkOrder> WorkOrderObjects = new List<WorkOrder>();

				while (reader.Read())
				{
					WorkOrder WorkOrderTemp;
					int A0;
					int A1;
					int A2;
					int A3;
					short A4;
					System.DateTime A5;
					System.DateTime A6;
					System.DateTime A7;
					short A8;
					System.DateTime A9;
					A0 = reader["WorkOrderID"] == System.DBNull.Value ? 0 : (int)reader["WorkOrderID"];
					A1 = reader["ProductID"] == System.DBNull.Value ? 0 : (int)reader["ProductID"];
					A2 = reader["OrderQty"] == System.DBNull.Value ? 0 : (int)reader["OrderQty"];
					A3 = reader["StockedQty"] == System.DBNull.Value ? 0 : (int)reader["StockedQty"];
					A4 = reader["ScrappedQty"] == System.DBNull.Value ? (short)0 : (short)reader["ScrappedQty"];
					A5 = reader["StartDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["StartDate"];
					A6 = reader["EndDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["EndDate"];
					A7 = reader["DueDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["DueDate"];
					A8 = reader["ScrapReasonID"] == System.DBNull.Value ? (short)0 : (short)reader["ScrapReasonID"];
					A9 = reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"];
					WorkOrderTemp = new WorkOrder(A0, A1, A2, A3, A4, A5, A6, A7, A8, A9);
					WorkOrderObjects.Add(WorkOrderTemp);
				}

				ErrorSource = null;
				ErrorMessage = null;
				return WorkOrderObjects;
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
		/// Reports whether WorkOrderSelect returns any row for the id. Exceptions are rethrown
		/// instead of recorded, so inside InsertUpdate they end the whole loop in its catch block.
		/// </summary>
		public bool IsExist(int WorkOrderID)
		{
			try
			{
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText = "WorkOrderSelect";
				Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderID);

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
		/// Saves each changed object by Update when its id exists and by Insert otherwise, and
		/// returns the summed row counts of successful saves. Example: four objects where one is
		/// unchanged, two update 1 row each and one insert fails give 2, with the failure logged in
		/// InsertUpdateErrorList. An exception from IsExist returns -1 for the whole call.
		/// </summary>
		public int InsertUpdate(List<WorkOrder> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int rslt = 0;
			int totalRslt = 0;

			try
			{
				WorkOrder tempObj;
				foreach (WorkOrder tempObj_loopVariable in ObjList)
				{
					tempObj = tempObj_loopVariable;
					if (tempObj.HasChanges == false)
						continue;
					// A new object whose WorkOrderID is still 0 normally finds no row here and is
					// inserted.
					if (IsExist(tempObj.WorkOrderID))
						rslt = Update(tempObj, UseTransaction, sqlTransaction);
					else
						rslt = Insert(tempObj, UseTransaction, sqlTransaction);

					if (rslt == -1)
					{
						if (InsertUpdateErrorList == null)
							InsertUpdateErrorList = new List<ErrorObj>();
						// ErrorSource and ErrorMessage still hold the failed call's values, since
						// nothing runs in between.
						InsertUpdateErrorList.Add(new ErrorObj(tempObj, ErrorSource, ErrorMessage));
					}
					else
						totalRslt += rslt;
				}
				// Cleared even after item failures, so their details remain only in
				// InsertUpdateErrorList.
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
