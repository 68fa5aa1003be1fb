/*
 * Saves rows of a sales-person quota history through stored procedures and turns result rows back
 * into SalesPersonQuotaHistory objects, keyed by SalesPersonID and QuotaDate. Every method reuses
 * the one SqlConnection and the one SqlCommand held by the instance. Each call clears the
 * parameters and replaces the command text, so calls on one instance must not run at the same
 * time. Failures are not thrown. They are reported through ErrorSource and ErrorMessage, which a
 * successful call sets back to null, together with a sentinel return value. Insert, Update and
 * Delete can join a caller's SqlTransaction, then put the command back on the controller's own
 * connection for the select methods. InsertUpdate uses IsExist, Update and Insert to save a whole
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class SalesPersonQuotaHistoryController
    {
        /// <summary>
        /// Points at the default local SQL Server instance, database elnoza, with Windows
        /// authentication; each controller instance builds its connection from this value.
        /// </summary>
        const String connectionString = @"Data Source=.;Initial Catalog=elnoza;Integrated Security=True";

        
        /// <summary>
        /// Shared by all methods; each one opens it when it is closed and closes it again in its
        /// finally block.
        /// </summary>
        private SqlConnection Cnn;
        /// <summary>
        /// The single command object reused by every method; CommandType, CommandText, Parameters,
        /// Connection and Transaction are overwritten on each call.
        /// </summary>
        private SqlCommand Cmd;


        
        /// <summary>
        /// Hold the Source and Message of the latest caught exception, or null after the latest
        /// call succeeded; callers read them after a -1, 0 or null result to learn what failed.
        /// </summary>
        public String ErrorSource;
        public String ErrorMessage;
        /// <summary>
        /// Stays null until InsertUpdate first records a failed row, and is only appended to after
        /// that, so entries from earlier InsertUpdate calls remain.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public SalesPersonQuotaHistoryController()
        {
           
            Cnn = new SqlConnection(connectionString);
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Runs SalesPersonQuotaHistoryInsert with all five fields and returns the affected row
        /// count, or -1 if anything throws. With UseTransaction true, sqlTransaction must be
        /// non-null; a null one throws inside the try and the method returns -1.
        /// </summary>
        public Int32 Insert(SalesPersonQuotaHistory SalesPersonQuotaHistoryObj, Boolean UseTransaction, SqlTransaction sqlTransaction)
        {
            Int32 count = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // The command has to run on the transaction's own connection, or SqlClient rejects
                // the command when it executes with that transaction.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesPersonQuotaHistoryInsert";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesPersonID", SalesPersonQuotaHistoryObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@QuotaDate", SalesPersonQuotaHistoryObj.QuotaDate);
                Cmd.Parameters.AddWithValue("@SalesQuota", SalesPersonQuotaHistoryObj.SalesQuota);
                Cmd.Parameters.AddWithValue("@rowguid", SalesPersonQuotaHistoryObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesPersonQuotaHistoryObj.ModifiedDate);


                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                count = Cmd.ExecuteNonQuery();

                // Any positive count clears HasChanges, so a later InsertUpdate skips this object
                // until it is marked as changed again.
                if (count > 0)
                    SalesPersonQuotaHistoryObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return count;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                return -1;
            }
            finally
            {
                // Clearing Transaction and pointing Connection back at Cnn leaves the shared
                // command as the select methods and IsExist expect, since they set neither
                // property themselves.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        /// <summary>
        /// Sends the same parameters as Insert but runs SalesPersonQuotaHistoryUpdate. Returns the
        /// affected row count, or 0 without touching the database when nothing changed, or -1 on an
        /// exception.
        /// </summary>
        public Int32 Update(SalesPersonQuotaHistory SalesPersonQuotaHistoryObj, Boolean UseTransaction, SqlTransaction sqlTransaction)
        {
            // This early exit skips the round trip and leaves ErrorSource and ErrorMessage as the
            // previous call set them.
            if (!SalesPersonQuotaHistoryObj.HasChanges)
                return 0;

            Int32 count = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesPersonQuotaHistoryUpdate";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesPersonID", SalesPersonQuotaHistoryObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@QuotaDate", SalesPersonQuotaHistoryObj.QuotaDate);
                Cmd.Parameters.AddWithValue("@SalesQuota", SalesPersonQuotaHistoryObj.SalesQuota);
                Cmd.Parameters.AddWithValue("@rowguid", SalesPersonQuotaHistoryObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesPersonQuotaHistoryObj.ModifiedDate);


                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                count = Cmd.ExecuteNonQuery();

                // Only exactly one affected row clears HasChanges; 0 rows (no row matched the key)
                // or more than one leave the object marked as changed.
                if (count == 1)
                    SalesPersonQuotaHistoryObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return count;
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
        /// Removes the row identified by SalesPersonID and QuotaDate; only these two key values are
        /// sent.
        /// </summary>
        public Int32 Delete(SalesPersonQuotaHistory SalesPersonQuotaHistoryObj, Boolean UseTransaction, SqlTransaction sqlTransaction)
        {
            Int32 count = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesPersonQuotaHistoryDelete";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesPersonID", SalesPersonQuotaHistoryObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@QuotaDate", SalesPersonQuotaHistoryObj.QuotaDate);


                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                count = Cmd.ExecuteNonQuery();

                if (count == 1)
                    SalesPersonQuotaHistoryObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return count;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                // A failure here returns 0, the same value as a delete that matched no row, so a
                // caller tells them apart by checking whether ErrorMessage is null.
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
        /// Returns every row from SalesPersonQuotaHistorySelectAll as objects. Returns null both
        /// when there are no rows and when an exception occurs, never an empty list.
        /// </summary>
        public List<SalesPersonQuotaHistory> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesPersonQuotaHistorySelectAll";

              
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                // CloseConnection makes closing the reader close Cnn as well; the finally block
                // closes Cnn on every path.
                SqlDataReader SalesPersonQuotaHistoryReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // This return comes before ErrorSource and ErrorMessage are reset, so after an
                // empty result they still hold what the previous call left.
                if (!SalesPersonQuotaHistoryReader.HasRows)
                    return null;

                List<SalesPersonQuotaHistory> SalesPersonQuotaHistoryObjList = new List<SalesPersonQuotaHistory>();

                while (SalesPersonQuotaHistoryReader.Read())
                {
                    // A column that comes back as DBNull is replaced by a default so the
                    // constructor always gets a value: 0 for SalesPersonID, DateTime.MinValue for
                    // both dates, 0m for SalesQuota and Guid.Empty for rowguid. A non-null value
                    // is unboxed by a direct cast, so the column must hold exactly that CLR type,
                    // for example an int for SalesPersonID.
                    SalesPersonQuotaHistory SalesPersonQuotaHistoryObj =   

new SalesPersonQuotaHistory(
                               

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["SalesPersonID"]))  ? 0    :  (Int32) SalesPersonQuotaHistoryReader["SalesPersonID"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["QuotaDate"]))  ? DateTime.MinValue    :  (DateTime) SalesPersonQuotaHistoryReader["QuotaDate"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["SalesQuota"]))  ? 0m    :  (decimal) SalesPersonQuotaHistoryReader["SalesQuota"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["rowguid"]))  ? Guid.Empty    :  (Guid) SalesPersonQuotaHistoryReader["rowguid"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["ModifiedDate"]))  ? DateTime.MinValue    :  (DateTime) SalesPersonQuotaHistoryReader["ModifiedDate"] 





);


                    SalesPersonQuotaHistoryObjList.Add(SalesPersonQuotaHistoryObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesPersonQuotaHistoryObjList;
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
        /// Looks up rows by the two key values through SalesPersonQuotaHistorySelect and returns
        /// them as a list, or null when none match or on an exception.
        /// </summary>
        public List<SalesPersonQuotaHistory> Select(int SalesPersonID,DateTime QuotaDate)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesPersonQuotaHistorySelect";

Cmd.Parameters.AddWithValue("@SalesPersonID", SalesPersonID);
Cmd.Parameters.AddWithValue("@QuotaDate", QuotaDate);
              
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader SalesPersonQuotaHistoryReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!SalesPersonQuotaHistoryReader.HasRows)
                    return null;

                List<SalesPersonQuotaHistory> SalesPersonQuotaHistoryObjList = new List<SalesPersonQuotaHistory>();

                while (SalesPersonQuotaHistoryReader.Read())
                {
                    SalesPersonQuotaHistory SalesPersonQuotaHistoryObj =   

new SalesPersonQuotaHistory(
                               

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["SalesPersonID"]))  ? 0    :  (Int32) SalesPersonQuotaHistoryReader["SalesPersonID"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["QuotaDate"]))  ? DateTime.MinValue    :  (DateTime) SalesPersonQuotaHistoryReader["QuotaDate"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["SalesQuota"]))  ? 0m    :  (decimal) SalesPersonQuotaHistoryReader["SalesQuota"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["rowguid"]))  ? Guid.Empty    :  (Guid) SalesPersonQuotaHistoryReader["rowguid"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["ModifiedDate"]))  ? DateTime.MinValue    :  (DateTime) SalesPersonQuotaHistoryReader["ModifiedDate"] 





);


                    SalesPersonQuotaHistoryObjList.Add(SalesPersonQuotaHistoryObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesPersonQuotaHistoryObjList;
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
        /// Passes whereExpression unchanged as the only parameter of
        /// SalesPersonQuotaHistorySelectWhere; results are handled as in SelectAll, including null
        /// for no rows.
        /// </summary>
        public List<SalesPersonQuotaHistory> SelectWhere(String whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesPersonQuotaHistorySelectWhere";

                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader SalesPersonQuotaHistoryReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!SalesPersonQuotaHistoryReader.HasRows)
                    return null;

                List<SalesPersonQuotaHistory> SalesPersonQuotaHistoryObjList = new List<SalesPersonQuotaHistory>();

                while (SalesPersonQuotaHistoryReader.Read())
                {
                    SalesPersonQuotaHistory SalesPersonQuotaHistoryObj =   

new SalesPersonQuotaHistory(
                               

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["SalesPersonID"]))  ? 0    :  (Int32) SalesPersonQuotaHistoryReader["SalesPersonID"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["QuotaDate"]))  ? DateTime.MinValue    :  (DateTime) SalesPersonQuotaHistoryReader["QuotaDate"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["SalesQuota"]))  ? 0m    :  (decimal) SalesPersonQuotaHistoryReader["SalesQuota"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["rowguid"]))  ? Guid.Empty    :  (Guid) SalesPersonQuotaHistoryReader["rowguid"] 




,

 (Convert.IsDBNull(SalesPersonQuotaHistoryReader["ModifiedDate"]))  ? DateTime.MinValue    :  (DateTime) SalesPersonQuotaHistoryReader["ModifiedDate"] 





);


                    SalesPersonQuotaHistoryObjList.Add(SalesPersonQuotaHistoryObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesPersonQuotaHistoryObjList;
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
        /// Reports whether SalesPersonQuotaHistorySelect returns at least one row for the key. This
        /// method does not record errors; any exception reaches the caller.
        /// </summary>
        public Boolean IsExist(int SalesPersonID,DateTime QuotaDate)
        {
            try
            {
                // Cmd.Connection and Cmd.Transaction are not set here, so the lookup runs on Cnn
                // as the last Insert, Update or Delete left it, outside any caller transaction.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesPersonQuotaHistorySelect";

Cmd.Parameters.AddWithValue("@SalesPersonID", SalesPersonID);
Cmd.Parameters.AddWithValue("@QuotaDate", QuotaDate);
              
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader SalesPersonQuotaHistoryReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // Only HasRows is checked; no row is read.
                if (!SalesPersonQuotaHistoryReader.HasRows)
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
        /// <summary>
        /// Saves each changed object in ObjList, updating it when its key already exists and
        /// inserting it otherwise. Returns the sum of affected rows from the calls that did not
        /// fail. Objects whose call returns -1 go into InsertUpdateErrorList and the loop
        /// continues. For example, with three objects where the first is unchanged, the second
        /// exists and updates one row, and the third fails to insert, the result is 1 and the error
        /// list gains one entry.
        /// </summary>
        public int InsertUpdate(List<SalesPersonQuotaHistory> ObjList, Boolean UseTransaction, SqlTransaction sqlTransaction)
        {
            int retval = 0;
            int Sum = 0;

            try
            {
                foreach (SalesPersonQuotaHistory SalesPersonQuotaHistoryObj in ObjList)
                {
                    // Skipping here saves the IsExist round trip for objects that Update would
                    // ignore anyway.
                    if (!SalesPersonQuotaHistoryObj.HasChanges)
                        continue;

                    // The existence check and the write are separate calls, and each one opens and
                    // closes Cnn.
                    if (IsExist(SalesPersonQuotaHistoryObj.SalesPersonID, SalesPersonQuotaHistoryObj.QuotaDate))
                        retval = Update(SalesPersonQuotaHistoryObj, UseTransaction,sqlTransaction );
                    else
                        retval = Insert(SalesPersonQuotaHistoryObj, UseTransaction, sqlTransaction);

                    if (retval == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();

                        // ErrorSource and ErrorMessage are read right after the failing call,
                        // before the next object overwrites them.
                        InsertUpdateErrorList.Add(new ErrorObj(SalesPersonQuotaHistoryObj, ErrorSource, ErrorMessage));
                    }
                    else
                        Sum += retval;

                }
                ErrorSource = null;
                ErrorMessage = null;

                // A nonzero Sum does not mean every object was saved; InsertUpdateErrorList must
                // be checked too.
                return Sum;
            }
            catch (Exception ex)
            {
                // Reached when IsExist throws or ObjList is null. Objects handled earlier stay
                // written, the remaining ones are not attempted, and -1 is returned.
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
