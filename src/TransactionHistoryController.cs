/*
 * Moves TransactionHistory objects between memory and the database by calling one stored procedure
 * per operation. A single connection and a single command are created once and shared by every
 * method. Each database call resets the command's parameters, opens the connection if it is
 * closed, and closes it in a finally block. The write methods can join a caller's SqlTransaction
 * and afterward restore the command to the controller's own connection, which the read methods
 * depend on. Errors become a return value of -1, 0 or null, plus the exception's Source and
 * Message in ErrorSource and ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
    public class TransactionHistoryController
    {
        /// <summary>
        /// Set from the caught exception on failure and set to null by the methods that finish
        /// normally, so the value reflects only the most recent call.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// The connection, the command and the command's parameter list are all shared, so one
        /// instance must not run two calls concurrently.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;

        // methods
        public TransactionHistoryController()
        {
            // The connection string is fixed and uses Windows authentication, and the connection
            // is not opened here.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        /// <summary>
        /// Inserts the record and copies the generated key from the output parameter into
        /// TransactionHistoryObj.TransactionID. It returns the rows affected, or -1 after an
        /// exception. When UseTransaction is true, sqlTransaction supplies both the connection and
        /// the transaction.
        /// </summary>
        public int Insert(TransactionHistory TransactionHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            try
            {
                // The previous call's parameters are still on the reused command, so they are
                // removed before new ones are added.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // The transaction's connection is used because a command enlisted in a
                // SqlTransaction must run on that transaction's connection.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "TransactionHistoryInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductID", TransactionHistoryObj.ProductID);
                Cmd.Parameters.AddWithValue("@ReferenceOrderID", TransactionHistoryObj.ReferenceOrderID);
                Cmd.Parameters.AddWithValue("@ReferenceOrderLineID", TransactionHistoryObj.ReferenceOrderLineID);
                Cmd.Parameters.AddWithValue("@TransactionDate", TransactionHistoryObj.TransactionDate);
                // A null TransactionType is sent as DBNull.Value, because a parameter with a plain
                // null value counts as not supplied.
                Cmd.Parameters.AddWithValue("@TransactionType",
                    TransactionHistoryObj.TransactionType == null ? (object)DBNull.Value : TransactionHistoryObj.TransactionType);
                Cmd.Parameters.AddWithValue("@Quantity", TransactionHistoryObj.Quantity);
                Cmd.Parameters.AddWithValue("@ActualCost", TransactionHistoryObj.ActualCost);
                Cmd.Parameters.AddWithValue("@ModifiedDate", TransactionHistoryObj.ModifiedDate);
                // The procedure fills this output parameter with the new key after execution.
                Cmd.Parameters.Add("@TransactionID", SqlDbType.Int).Direction = ParameterDirection.Output;
                // Only Cnn is checked and opened here; a transaction's connection is already open
                // because the transaction was begun on it.
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                rowsAffected = Cmd.ExecuteNonQuery();
                // The cast requires the procedure to set the output. DBNull makes the cast throw,
                // and the catch then returns -1.
                TransactionHistoryObj.TransactionID = (int)Cmd.Parameters["@TransactionID"].Value;
                // The object is marked clean only when at least one row was written.
                if (rowsAffected > 0)
                    TransactionHistoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return rowsAffected;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally
            {
                // Closing Cnn leaves a caller's transaction connection open for further work.
                // Resetting Transaction and Connection returns the command to the state the select
                // methods expect.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        /// <summary>
        /// Writes every field of the object, keyed by TransactionID. It returns 0 immediately for
        /// an unchanged object, without touching the database or the error fields, so those keep
        /// the previous call's values.
        /// </summary>
        public int Update(TransactionHistory TransactionHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;

            if (!TransactionHistoryObj.HasChanges)
                return 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "TransactionHistoryUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@TransactionID", TransactionHistoryObj.TransactionID);
                Cmd.Parameters.AddWithValue("@ProductID", TransactionHistoryObj.ProductID);
                Cmd.Parameters.AddWithValue("@ReferenceOrderID", TransactionHistoryObj.ReferenceOrderID);
                Cmd.Parameters.AddWithValue("@ReferenceOrderLineID", TransactionHistoryObj.ReferenceOrderLineID);
                Cmd.Parameters.AddWithValue("@TransactionDate", TransactionHistoryObj.TransactionDate);
                Cmd.Parameters.AddWithValue("@TransactionType",
                    TransactionHistoryObj.TransactionType == null ? (object)DBNull.Value : TransactionHistoryObj.TransactionType);
                Cmd.Parameters.AddWithValue("@Quantity", TransactionHistoryObj.Quantity);
                Cmd.Parameters.AddWithValue("@ActualCost", TransactionHistoryObj.ActualCost);
                Cmd.Parameters.AddWithValue("@ModifiedDate", TransactionHistoryObj.ModifiedDate);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                rowsAffected = Cmd.ExecuteNonQuery();
                // Exactly one affected row clears the flag. A count of 0 means no row had this ID,
                // and the object stays marked as changed.
                if (rowsAffected == 1)
                    TransactionHistoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return rowsAffected;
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
        /// Deletes the row keyed by TransactionID and returns the rows affected. An exception makes
        /// it return 0, the same value as a key that matched nothing, so check ErrorMessage to tell
        /// them apart.
        /// </summary>
        public int Delete(TransactionHistory TransactionHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "TransactionHistoryDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@TransactionID", TransactionHistoryObj.TransactionID);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                rowsAffected = Cmd.ExecuteNonQuery();
                if (rowsAffected == 1)
                    TransactionHistoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return rowsAffected;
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
        /// Builds a new list from every row the procedure returns. The result is null when there
        /// are no rows and also after an exception. The no-row exit comes before the error fields
        /// are reset, so they keep whatever the previous call left.
        /// </summary>
        public List<TransactionHistory> SelectAll()
        {
            try
            {
                // initial selection query
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "TransactionHistorySelectAll";
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                // CloseConnection closes the connection when the reader is closed; the finally
                // block also closes Cnn when the method leaves.
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows)
                    return null;
                List<TransactionHistory> ObjList = new List<TransactionHistory>();
                while (Dr.Read())
                {
                    // Every NULL column has a fallback: numbers become 0, dates become
                    // DateTime.MinValue, and TransactionType becomes an empty string through
                    // ToString. The full constructor leaves each loaded object clean.
                    TransactionHistory TransactionHistoryObj = new TransactionHistory(
                     Dr["TransactionID"] == DBNull.Value ? 0 : (int)Dr["TransactionID"],
                     Dr["ProductID"] == DBNull.Value ? 0 : (int)Dr["ProductID"],
                     Dr["ReferenceOrderID"] == DBNull.Value ? 0 : (int)Dr["ReferenceOrderID"],
                     Dr["ReferenceOrderLineID"] == DBNull.Value ? 0 : (int)Dr["ReferenceOrderLineID"],
                     Dr["TransactionDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["TransactionDate"],
                     Dr["TransactionType"].ToString(),
                     Dr["Quantity"] == DBNull.Value ? 0 : (int)Dr["Quantity"],
                     Dr["ActualCost"] == DBNull.Value ? 0 : (decimal)Dr["ActualCost"],
                     Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]);
                    ObjList.Add(TransactionHistoryObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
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
        /// Returns the rows the select procedure yields for TransactionID, using the same mapping
        /// and null results as SelectAll.
        /// </summary>
        public List<TransactionHistory> Select(int TransactionID)
        {
            try
            {
                // initial selection query
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "TransactionHistorySelect";
                Cmd.Parameters.AddWithValue("@TransactionID", TransactionID);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows)
                    return null;
                List<TransactionHistory> ObjList = new List<TransactionHistory>();
                while (Dr.Read())
                {
                    TransactionHistory TransactionHistoryObj = new TransactionHistory(
                     Dr["TransactionID"] == DBNull.Value ? 0 : (int)Dr["TransactionID"],
                     Dr["ProductID"] == DBNull.Value ? 0 : (int)Dr["ProductID"],
                     Dr["ReferenceOrderID"] == DBNull.Value ? 0 : (int)Dr["ReferenceOrderID"],
                     Dr["ReferenceOrderLineID"] == DBNull.Value ? 0 : (int)Dr["ReferenceOrderLineID"],
                     Dr["TransactionDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["TransactionDate"],
                     Dr["TransactionType"].ToString(),
                     Dr["Quantity"] == DBNull.Value ? 0 : (int)Dr["Quantity"],
                     Dr["ActualCost"] == DBNull.Value ? 0 : (decimal)Dr["ActualCost"],
                     Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]);
                    ObjList.Add(TransactionHistoryObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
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
        /// Passes whereExpression to the procedure as one string parameter, and the procedure
        /// decides how it is used. The mapping and null results follow SelectAll.
        /// </summary>
        public List<TransactionHistory> SelectWhere(string whereExpression)
        {
            try
            {
                // initial selection query
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "TransactionHistorySelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows)
                    return null;
                List<TransactionHistory> ObjList = new List<TransactionHistory>();
                while (Dr.Read())
                {
                    TransactionHistory TransactionHistoryObj = new TransactionHistory(
                     Dr["TransactionID"] == DBNull.Value ? 0 : (int)Dr["TransactionID"],
                     Dr["ProductID"] == DBNull.Value ? 0 : (int)Dr["ProductID"],
                     Dr["ReferenceOrderID"] == DBNull.Value ? 0 : (int)Dr["ReferenceOrderID"],
                     Dr["ReferenceOrderLineID"] == DBNull.Value ? 0 : (int)Dr["ReferenceOrderLineID"],
                     Dr["TransactionDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["TransactionDate"],
                     Dr["TransactionType"].ToString(),
                     Dr["Quantity"] == DBNull.Value ? 0 : (int)Dr["Quantity"],
                     Dr["ActualCost"] == DBNull.Value ? 0 : (decimal)Dr["ActualCost"],
                     Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]);
                    ObjList.Add(TransactionHistoryObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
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
        /// Returns true when the select procedure yields any row for the ID. Exceptions are
        /// rethrown rather than stored in the error fields. Because no transaction is set, the
        /// lookup runs on Cnn outside any caller transaction.
        /// </summary>
        public bool IsExist(int TransactionID)
        {
            try
            {
                // initial selection query
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "TransactionHistorySelect";
                Cmd.Parameters.AddWithValue("@TransactionID", TransactionID);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows)
                    return false;
                return true;
            }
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
        /// Allocated on the first failure seen by InsertUpdate and appended to on later failures.
        /// This class only adds entries, so entries from earlier batches remain until a caller
        /// clears or replaces the list.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList = null;

        /// <summary>
        /// Saves each changed object in list order, choosing Update when IsExist finds its ID and
        /// Insert otherwise, and sums the rows affected. Example: two changed objects that each
        /// write one row, plus one whose insert fails, give 2 and one error entry.
        /// </summary>
        public int InsertUpdate(List<TransactionHistory> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int tmpRowsAffected = 0, rowsAffected = 0;
            try
            {
                // A null list, or an exception from IsExist, ends the loop through the catch with
                // -1, and later items are not processed.
                foreach (TransactionHistory TransactionHistoryObj in ObjList)
                {
                    if (!TransactionHistoryObj.HasChanges)
                    { continue; }
                    if (IsExist(TransactionHistoryObj.TransactionID))
                        tmpRowsAffected = Update(TransactionHistoryObj, UseTransaction, sqlTransaction);
                    else
                        tmpRowsAffected = Insert(TransactionHistoryObj, UseTransaction, sqlTransaction);

                    // Only -1 counts as a failure here. A 0 from an Update that matched no row is
                    // simply added to the total.
                    if (tmpRowsAffected == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        // The error fields still hold what the failed Insert or Update stored a
                        // moment ago.
                        InsertUpdateErrorList.Add(new ErrorObj(TransactionHistoryObj, ErrorSource, ErrorMessage));
                        continue;
                    }
                    else
                        rowsAffected += tmpRowsAffected;
                }

                // Cleared even when some items failed, so per-item failures are visible only in
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return rowsAffected;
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
