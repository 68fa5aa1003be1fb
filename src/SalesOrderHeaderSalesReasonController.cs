/*
 * Maps records keyed by the pair SalesOrderID and SalesReasonID to SalesOrderHeaderSalesReason
 * objects and back, running every read and write through stored procedures. One SqlConnection and
 * one SqlCommand are built once and reused by every method, which resets the command's type, text
 * and parameters before each run and closes the connection in a finally block, so calls on one
 * instance must not overlap. Most methods do not throw: they fill ErrorSource and ErrorMessage and
 * return a sentinel, and success clears both fields. InsertUpdate pairs IsExist with Update or
 * Insert to save a batch, skipping objects whose HasChanges flag is false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class SalesOrderHeaderSalesReasonController
    {
        /// <summary>
        /// Shared connection for every call made without a transaction; it is opened on demand and
        /// closed again at the end of each method, so it never stays open between calls.
        /// </summary>
        SqlConnection Cnn;
        /// <summary>
        /// Single command object reused by all methods; after each write its Connection and
        /// Transaction are put back to Cnn and null, so a later call doesn't run inside an old
        /// transaction.
        /// </summary>
        SqlCommand Cmd;

        /// <summary>
        /// Set from the caught exception when most methods fail and reset to null when they
        /// succeed, so together with ErrorMessage it describes only the most recent call; read it
        /// after a -1, 0 or null result.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failed item in InsertUpdate and only appended to afterwards, so
        /// entries from earlier batches remain until a caller clears the list.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        /// <summary>
        /// The command is bound to Cnn here because the read methods never set Cmd.Connection
        /// themselves and rely on this binding.
        /// </summary>
        public SalesOrderHeaderSalesReasonController()
        {
            Cnn = new SqlConnection(@"Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Returns the affected-row count reported by the insert procedure, or -1 on any exception.
        /// With UseTransaction true, sqlTransaction must be non-null and its connection already
        /// open, because the command runs on that connection while only Cnn is opened and closed
        /// here.
        /// </summary>
        public int Insert(SalesOrderHeaderSalesReason SalesOrderHeaderSalesReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0;

            try
            {
                // Parameters left from the previous call must be removed, or the procedure would
                // receive stale or duplicate names.
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesOrderHeaderSalesReasonInsert";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderHeaderSalesReasonObj.SalesOrderID);
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesOrderHeaderSalesReasonObj.SalesReasonID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesOrderHeaderSalesReasonObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();

                // Any positive count marks the object as saved, so InsertUpdate skips it next
                // time; Update and Delete instead require exactly one affected row.
                if (Result > 0)
                    SalesOrderHeaderSalesReasonObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return Result;
            }
            catch (Exception exc)
            {
                ErrorSource = exc.Source;
                ErrorMessage = exc.Message;
                return -1;
            }
            finally
            {
                // Runs after success and failure alike, restoring the command to Cnn with no
                // transaction; with a transaction, the caller still owns commit, rollback and that
                // connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Returns 0 without touching the database when HasChanges is false, so an unchanged object
        /// gives the same result as an update that matched no row.
        /// </summary>
        public int Update(SalesOrderHeaderSalesReason SalesOrderHeaderSalesReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!SalesOrderHeaderSalesReasonObj.HasChanges)
                return 0;

            int Result = 0;

            try
            {
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesOrderHeaderSalesReasonUpdate";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderHeaderSalesReasonObj.SalesOrderID);
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesOrderHeaderSalesReasonObj.SalesReasonID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesOrderHeaderSalesReasonObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();

                // Only exactly one affected row clears HasChanges; 0 rows (no match) or several
                // rows leave it set so the object is tried again.
                if (Result == 1)
                    SalesOrderHeaderSalesReasonObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return Result;
            }
            catch (Exception exc)
            {
                ErrorSource = exc.Source;
                ErrorMessage = exc.Message;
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
        /// Sends only the two keys. Unlike Insert and Update, a failure returns 0, the same value
        /// as deleting nothing, so callers must check ErrorMessage to tell the two apart.
        /// </summary>
        public int Delete(SalesOrderHeaderSalesReason SalesOrderHeaderSalesReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0;

            try
            {
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesOrderHeaderSalesReasonDelete";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderHeaderSalesReasonObj.SalesOrderID);
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesOrderHeaderSalesReasonObj.SalesReasonID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();

                if (Result == 1)
                    SalesOrderHeaderSalesReasonObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return Result;
            }
            catch (Exception exc)
            {
                ErrorSource = exc.Source;
                ErrorMessage = exc.Message;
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
        /// Returns null both when the procedure yields no rows and on failure, never an empty list;
        /// after a null result, a non-null ErrorMessage marks the failure.
        /// </summary>
        public List<SalesOrderHeaderSalesReason> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSalesReasonSelectAll";

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                // CloseConnection ties the connection to the reader; all rows are copied into the
                // list before the finally block closes Cnn.
                SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!sdr.HasRows)
                    return null;

                List<SalesOrderHeaderSalesReason> SalesOrderHeaderSalesReasonObjList = new List<SalesOrderHeaderSalesReason>();

                while (sdr.Read())
                {
                    // NULL columns become the type's default, so a NULL key reads as 0 and a NULL
                    // ModifiedDate as DateTime.MinValue.
                    SalesOrderHeaderSalesReason SalesOrderHeaderSalesReasonObj = new SalesOrderHeaderSalesReason(sdr["SalesOrderID"] == DBNull.Value ? default(int) : (int)sdr["SalesOrderID"], sdr["SalesReasonID"] == DBNull.Value ? default(int) : (int)sdr["SalesReasonID"], sdr["ModifiedDate"] == DBNull.Value ? default(DateTime) : (DateTime)sdr["ModifiedDate"]);
                    SalesOrderHeaderSalesReasonObjList.Add(SalesOrderHeaderSalesReasonObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesOrderHeaderSalesReasonObjList;
            }
            catch (Exception exc)
            {
                ErrorSource = exc.Source;
                ErrorMessage = exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Passes both keys to the select procedure and returns the matching rows as a list, which
        /// is null when nothing matches.
        /// </summary>
        public List<SalesOrderHeaderSalesReason> Select(int SalesOrderID, int SalesReasonID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSalesReasonSelect";

                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderID);
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesReasonID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!sdr.HasRows)
                    return null;

                List<SalesOrderHeaderSalesReason> SalesOrderHeaderSalesReasonObjList = new List<SalesOrderHeaderSalesReason>();

                while (sdr.Read())
                {
                    SalesOrderHeaderSalesReason SalesOrderHeaderSalesReasonObj = new SalesOrderHeaderSalesReason(sdr["SalesOrderID"] == DBNull.Value ? default(int) : (int)sdr["SalesOrderID"], sdr["SalesReasonID"] == DBNull.Value ? default(int) : (int)sdr["SalesReasonID"], sdr["ModifiedDate"] == DBNull.Value ? default(DateTime) : (DateTime)sdr["ModifiedDate"]);
                    SalesOrderHeaderSalesReasonObjList.Add(SalesOrderHeaderSalesReasonObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesOrderHeaderSalesReasonObjList;
            }
            catch (Exception exc)
            {
                ErrorSource = exc.Source;
                ErrorMessage = exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// The expression goes to the procedure as one string parameter; how it filters the rows is
        /// decided inside the procedure.
        /// </summary>
        public List<SalesOrderHeaderSalesReason> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSalesReasonSelectWhere";

                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!sdr.HasRows)
                    return null;

                List<SalesOrderHeaderSalesReason> SalesOrderHeaderSalesReasonObjList = new List<SalesOrderHeaderSalesReason>();

                while (sdr.Read())
                {
                    SalesOrderHeaderSalesReason SalesOrderHeaderSalesReasonObj = new SalesOrderHeaderSalesReason(sdr["SalesOrderID"] == DBNull.Value ? default(int) : (int)sdr["SalesOrderID"], sdr["SalesReasonID"] == DBNull.Value ? default(int) : (int)sdr["SalesReasonID"], sdr["ModifiedDate"] == DBNull.Value ? default(DateTime) : (DateTime)sdr["ModifiedDate"]);
                    SalesOrderHeaderSalesReasonObjList.Add(SalesOrderHeaderSalesReasonObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesOrderHeaderSalesReasonObjList;
            }
            catch (Exception exc)
            {
                ErrorSource = exc.Source;
                ErrorMessage = exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Runs the same procedure as Select but only checks whether any row came back. Unlike the
        /// other methods it rethrows exceptions instead of filling the error fields, and it runs on
        /// Cmd's current connection, which is Cnn after any write, not through a caller's
        /// transaction.
        /// </summary>
        public bool IsExist(int SalesOrderID, int SalesReasonID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSalesReasonSelect";

                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderID);
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesReasonID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!sdr.HasRows)
                    return false;

                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Returns the sum of affected rows from successful saves. A failed save (-1) is recorded
        /// in InsertUpdateErrorList and the loop goes on; an exception outside those saves, such as
        /// from IsExist or a null list, ends the loop and returns -1, leaving items already written
        /// in place. Example: three changed items where an insert gives 1, an update fails and
        /// another update gives 1 yield 2 and one ErrorObj.
        /// </summary>
        public int InsertUpdate(List<SalesOrderHeaderSalesReason> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0;
            int TotalResult = 0;

            try
            {
                foreach (SalesOrderHeaderSalesReason Obj in ObjList)
                {
                    if (!Obj.HasChanges)
                        continue;

                    if (IsExist(Obj.SalesOrderID, Obj.SalesReasonID))
                        Result = Update(Obj, UseTransaction, sqlTransaction);
                    else
                        Result = Insert(Obj, UseTransaction, sqlTransaction);

                    // ErrorSource and ErrorMessage still hold what Update or Insert just set, so
                    // they are captured with the object before the next item overwrites them.
                    if (Result == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();

                        InsertUpdateErrorList.Add(new ErrorObj(Obj, ErrorSource, ErrorMessage));
                    }
                    else
                        TotalResult += Result;
                }

                // Cleared even when items failed, so per-item failures are reported only through
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;

                return TotalResult;
            }
            catch (Exception exc)
            {
                ErrorSource = exc.Source;
                ErrorMessage = exc.Message;
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
}
