/*
 * Stores and loads error-log rows through stored procedures, mapping each result row to an
 * ErrorLog object. One connection and one command per controller are shared by all methods, so
 * every call resets the command's parameters and procedure name before running, and one instance
 * cannot serve overlapping calls. Rows are addressed by ErrorLogID alone. Insert reads that ID
 * back from an output parameter so that later Update and Delete calls can find the new row. Except
 * for IsExist, which rethrows, failures are reported through ErrorSource and ErrorMessage with a
 * -1, 0 or null result, and InsertUpdate sends each changed object to Update or Insert.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
namespace ElnoZa
{
    public class ErrorLogController
    {

        SqlConnection Cnn;
        SqlCommand Cmd;
        /// <summary>
        /// Set from the last caught exception and reset to null when a method completes. IsExist
        /// leaves them untouched.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Allocated on the first failed item in InsertUpdate and never cleared, so failures from
        /// several batches on one controller end up together.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;
        /// <summary>
        /// Binds the shared command to this controller's connection. The write methods rebind it
        /// temporarily when given a transaction and restore it in their finally blocks.
        /// </summary>
        public ErrorLogController()
        {
            Cnn = new SqlConnection(@"Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;

        }

        public int Insert(ErrorLog ErrorLogObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int insertResult = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A transactional write must execute on the transaction's own connection with the
                // transaction attached. Otherwise SqlClient throws, and the method reports -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ErrorLogInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@ErrorTime", ErrorLogObj.ErrorTime);

                // A null string is sent as DBNull.Value because SqlClient does not send a
                // parameter whose value is plain null, and the procedure would see it as missing.
                // The same applies to ErrorProcedure and ErrorMessage below.
                Cmd.Parameters.AddWithValue("@UserName", (ErrorLogObj.UserName != null ? ErrorLogObj.UserName : (object)DBNull.Value));

                Cmd.Parameters.AddWithValue("@ErrorNumber", ErrorLogObj.ErrorNumber);

                Cmd.Parameters.AddWithValue("@ErrorSeverity", ErrorLogObj.ErrorSeverity);

                Cmd.Parameters.AddWithValue("@ErrorState", ErrorLogObj.ErrorState);

                Cmd.Parameters.AddWithValue("@ErrorProcedure", (ErrorLogObj.ErrorProcedure != null ? ErrorLogObj.ErrorProcedure : (object)DBNull.Value));

                Cmd.Parameters.AddWithValue("@ErrorLine", ErrorLogObj.ErrorLine);

                Cmd.Parameters.AddWithValue("@ErrorMessage", (ErrorLogObj.ErrorMessage != null ? ErrorLogObj.ErrorMessage : (object)DBNull.Value));
                // Output parameter through which the procedure hands back the ID of the new row.
                Cmd.Parameters.Add("@ErrorLogID", SqlDbType.Int).Direction = ParameterDirection.Output;
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                insertResult = Cmd.ExecuteNonQuery();
                // Output values are available once ExecuteNonQuery returns. Copying the ID onto
                // the object lets the same object be passed to Update or Delete, which address the
                // row only by this ID.
                ErrorLogObj.ErrorLogID = (int)Cmd.Parameters["@ErrorLogID"].Value;
                // A positive row count marks the object saved. Otherwise it stays flagged, and
                // InsertUpdate will write it again next time.
                if (insertResult > 0) { ErrorLogObj.HasChanges = false; }
                ErrorSource = null;
                ErrorMessage = null;
                return insertResult;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // -1 is the failure value that InsertUpdate looks for when collecting errors.
                return -1;
            }
            finally
            {
                // Closes the connection and undoes the transaction binding in every outcome, so a
                // following non-transactional call runs on this controller's connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        public int Update(ErrorLog ErrorLogObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An object with no pending changes is skipped with 0 rows, without touching the
            // database.
            if (ErrorLogObj.HasChanges == false)
                return 0;
            int updateResult = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "ErrorLogUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // ErrorLogID selects the row, and the other parameters replace every stored
                // column, so fields the caller did not change must still hold their loaded values.
                Cmd.Parameters.AddWithValue("@ErrorLogID", ErrorLogObj.ErrorLogID);

                Cmd.Parameters.AddWithValue("@ErrorTime", ErrorLogObj.ErrorTime);

                Cmd.Parameters.AddWithValue("@UserName", (ErrorLogObj.UserName != null ? ErrorLogObj.UserName : (object)DBNull.Value));

                Cmd.Parameters.AddWithValue("@ErrorNumber", ErrorLogObj.ErrorNumber);

                Cmd.Parameters.AddWithValue("@ErrorSeverity", ErrorLogObj.ErrorSeverity);

                Cmd.Parameters.AddWithValue("@ErrorState", ErrorLogObj.ErrorState);

                Cmd.Parameters.AddWithValue("@ErrorProcedure", (ErrorLogObj.ErrorProcedure != null ? ErrorLogObj.ErrorProcedure : (object)DBNull.Value));

                Cmd.Parameters.AddWithValue("@ErrorLine", ErrorLogObj.ErrorLine);

                Cmd.Parameters.AddWithValue("@ErrorMessage", (ErrorLogObj.ErrorMessage != null ? ErrorLogObj.ErrorMessage : (object)DBNull.Value));
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                updateResult = Cmd.ExecuteNonQuery();
                // Exactly one affected row counts as success. Zero rows, which happens when the ID
                // no longer exists, leaves the object flagged as changed.
                if (updateResult == 1) ErrorLogObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return updateResult;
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

        public int Delete(ErrorLog ErrorLogObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int deleteResult = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "ErrorLogDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // Only the ID is sent, and the rest of the object plays no part.
                Cmd.Parameters.AddWithValue("@ErrorLogID", ErrorLogObj.ErrorLogID);
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                deleteResult = Cmd.ExecuteNonQuery();
                if (deleteResult == 1) ErrorLogObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return deleteResult;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Failure returns 0 here rather than -1, which is the same result as deleting an
                // ID that did not exist.
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        public List<ErrorLog> SelectAll()
        {

            try
            {

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ErrorLogSelectAll";
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                SqlDataReader result = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // No rows and an exception both produce null, and only ErrorMessage distinguishes
                // them.
                if (!result.HasRows) { return null; }

                List<ErrorLog> objList = new List<ErrorLog>();
                while (result.Read())
                {
                    ErrorLog obj;
                    // Integer columns that are NULL become 0, and a NULL ErrorTime becomes
                    // DateTime.MinValue. The text columns differ: UserName and ErrorMessage go
                    // through ToString(), so NULL arrives as an empty string, while ErrorProcedure
                    // uses as string and stays null.
                    obj = new ErrorLog(result["ErrorLogID"] == DBNull.Value ? 0 : (int)result["ErrorLogID"], result["ErrorTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["ErrorTime"], result["UserName"].ToString(), result["ErrorNumber"] == DBNull.Value ? 0 : (int)result["ErrorNumber"], result["ErrorSeverity"] == DBNull.Value ? 0 : (int)result["ErrorSeverity"], result["ErrorState"] == DBNull.Value ? 0 : (int)result["ErrorState"], result["ErrorProcedure"] as string, result["ErrorLine"] == DBNull.Value ? 0 : (int)result["ErrorLine"], result["ErrorMessage"].ToString());
                    objList.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return objList;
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
        /// Wraps the rows for one ID in a list, giving null when there is no match or the call
        /// fails.
        /// </summary>
        public List<ErrorLog> Select(int ErrorLogID)
        {

            try
            {

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ErrorLogSelect";

                Cmd.Parameters.AddWithValue("@ErrorLogID", ErrorLogID);
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                SqlDataReader result = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!result.HasRows) { return null; }

                List<ErrorLog> objList = new List<ErrorLog>();
                while (result.Read())
                {
                    ErrorLog obj;
                    obj = new ErrorLog(result["ErrorLogID"] == DBNull.Value ? 0 : (int)result["ErrorLogID"], result["ErrorTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["ErrorTime"], result["UserName"].ToString(), result["ErrorNumber"] == DBNull.Value ? 0 : (int)result["ErrorNumber"], result["ErrorSeverity"] == DBNull.Value ? 0 : (int)result["ErrorSeverity"], result["ErrorState"] == DBNull.Value ? 0 : (int)result["ErrorState"], result["ErrorProcedure"] as string, result["ErrorLine"] == DBNull.Value ? 0 : (int)result["ErrorLine"], result["ErrorMessage"].ToString());
                    objList.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return objList;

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

        public List<ErrorLog> SelectWhere(string whereExpression)
        {

            try
            {


                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ErrorLogSelectWhere";
                // The whole filter travels as one string parameter, and the stored procedure alone
                // decides how it is applied.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                SqlDataReader result = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!result.HasRows) { return null; }

                List<ErrorLog> objList = new List<ErrorLog>();
                while (result.Read())
                {
                    ErrorLog obj;
                    obj = new ErrorLog(result["ErrorLogID"] == DBNull.Value ? 0 : (int)result["ErrorLogID"], result["ErrorTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["ErrorTime"], result["UserName"].ToString(), result["ErrorNumber"] == DBNull.Value ? 0 : (int)result["ErrorNumber"], result["ErrorSeverity"] == DBNull.Value ? 0 : (int)result["ErrorSeverity"], result["ErrorState"] == DBNull.Value ? 0 : (int)result["ErrorState"], result["ErrorProcedure"] as string, result["ErrorLine"] == DBNull.Value ? 0 : (int)result["ErrorLine"], result["ErrorMessage"].ToString());
                    objList.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return objList;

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
        /// Runs the same select procedure as Select and only checks for a first row. Any exception
        /// propagates to the caller instead of being recorded.
        /// </summary>
        public bool IsExist(int ErrorLogID)
        {
            try
            {


                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ErrorLogSelect";
                Cmd.Parameters.AddWithValue("@ErrorLogID", ErrorLogID);
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                SqlDataReader result = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!result.HasRows) { return false; }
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
        /// An object whose ErrorLogID matches no row is inserted and receives its new ID from
        /// Insert, and one that matches is updated. Returns the total rows written by the items
        /// that succeeded, or -1 when IsExist throws, in which case later items are not attempted.
        /// </summary>
        public int InsertUpdate(List<ErrorLog> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int insertResult = 0;
            int insertUpdateResult = 0;
            try
            {
                foreach (var item in ObjList)
                {
                    if (item.HasChanges == false) { continue; }

                    if (IsExist(item.ErrorLogID)) insertResult = Update(item, UseTransaction, sqlTransaction);
                    else insertResult = Insert(item, UseTransaction, sqlTransaction);
                    // The failing call has just filled ErrorSource and ErrorMessage, so the entry
                    // captures them before the next item resets them.
                    if (insertResult == -1)
                    {
                        if (InsertUpdateErrorList == null) { InsertUpdateErrorList = new List<ErrorObj>(); }
                        InsertUpdateErrorList.Add(new ErrorObj(item, ErrorSource, ErrorMessage));
                    }
                    else insertUpdateResult += insertResult;

                }
                // Reset even after partial failure, since per-item failures are kept only in
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return insertUpdateResult;
            }
            catch (Exception ex)
            {
                // Only an exception thrown by IsExist gets here, because Insert and Update catch
                // their own.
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
