/*
 * Reads and writes pay-history rows through stored procedures and turns each result row into an
 * EmployeePayHistory object. Each controller creates one connection and one command that every
 * method reuses, so each call first clears the parameters and sets the procedure name, and calls
 * on one instance cannot overlap. Apart from IsExist, the methods do not throw: they record the
 * exception's source and message in public fields and return -1, 0 or null. A call that completes
 * resets those fields to null. InsertUpdate drives the others, using IsExist to choose Update or
 * Insert for each changed object and collecting per-item failures.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
    public class EmployeePayHistoryController
    {

        SqlConnection Cnn;
        SqlCommand Cmd;
        /// <summary>
        /// Hold the source and message of the last caught exception, and are set to null when a
        /// method completes. The select methods return null both on failure and on an empty result,
        /// so these fields are how a caller tells the two apart.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failed item in InsertUpdate and only appended to afterwards, so
        /// entries build up across calls on the same controller.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;
        /// <summary>
        /// The command starts bound to the controller's own connection. The write methods switch it
        /// to a transaction's connection and switch it back in their finally blocks.
        /// </summary>
        public EmployeePayHistoryController()
        {
            Cnn = new SqlConnection(@"Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;

        }

        public int Insert(EmployeePayHistory EmployeePayHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int insertResult = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // With a transaction, the command has to run on the transaction's connection and
                // carry the transaction itself, or SqlClient refuses to execute it.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "EmployeePayHistoryInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@EmployeeID", EmployeePayHistoryObj.EmployeeID);

                Cmd.Parameters.AddWithValue("@RateChangeDate", EmployeePayHistoryObj.RateChangeDate);

                Cmd.Parameters.AddWithValue("@Rate", EmployeePayHistoryObj.Rate);

                Cmd.Parameters.AddWithValue("@PayFrequency", EmployeePayHistoryObj.PayFrequency);

                Cmd.Parameters.AddWithValue("@ModifiedDate", EmployeePayHistoryObj.ModifiedDate);
                // Only the controller's own connection is checked and opened here. When a
                // transaction is used, the command runs on the transaction's connection, which the
                // caller has to have opened.
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                insertResult = Cmd.ExecuteNonQuery();
                // Any positive row count counts as saved, so the object is marked unchanged. On
                // failure the flag stays true, and a later InsertUpdate will try the row again.
                if (insertResult > 0) { EmployeePayHistoryObj.HasChanges = false; }
                ErrorSource = null;
                ErrorMessage = null;
                return insertResult;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // -1 marks failure, and InsertUpdate checks for exactly this value.
                return -1;
            }
            finally
            {
                // Runs on success and failure alike. It detaches the transaction and points the
                // command back at the controller's connection, which the select methods rely on
                // because they never set Connection themselves.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        public int Update(EmployeePayHistory EmployeePayHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Nothing has changed since loading or the last save, so no call is made and 0 rows
            // are reported.
            if (EmployeePayHistoryObj.HasChanges == false)
                return 0;
            int updateResult = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "EmployeePayHistoryUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@EmployeeID", EmployeePayHistoryObj.EmployeeID);

                Cmd.Parameters.AddWithValue("@RateChangeDate", EmployeePayHistoryObj.RateChangeDate);

                Cmd.Parameters.AddWithValue("@Rate", EmployeePayHistoryObj.Rate);
               
                Cmd.Parameters.AddWithValue("@PayFrequency", EmployeePayHistoryObj.PayFrequency);
                
                Cmd.Parameters.AddWithValue("@ModifiedDate", EmployeePayHistoryObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                updateResult = Cmd.ExecuteNonQuery();
                // Only exactly one affected row clears the flag. A count of 0 (no row with that
                // key) or 2 leaves the object marked as changed.
                if (updateResult == 1) EmployeePayHistoryObj.HasChanges = false;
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

        /// <summary>
        /// Deletes by the key pair alone, whatever the other properties hold.
        /// </summary>
        public int Delete(EmployeePayHistory EmployeePayHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int deleteResult = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "EmployeePayHistoryDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@EmployeeID", EmployeePayHistoryObj.EmployeeID);
                Cmd.Parameters.AddWithValue("@RateChangeDate", EmployeePayHistoryObj.RateChangeDate);
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                deleteResult = Cmd.ExecuteNonQuery();
                if (deleteResult == 1) EmployeePayHistoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return deleteResult;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // A failure here returns 0, the same value as a delete that matched no row, so
                // ErrorMessage is the only way to tell them apart.
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
      
        public List<EmployeePayHistory> SelectAll()
        {

            try
            {


                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "EmployeePayHistorySelectAll";
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                // CloseConnection closes the connection when the reader closes. The finally block
                // closes it anyway, so every row is read into the list before the method returns.
                SqlDataReader result = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // An empty result gives null rather than an empty list, and so does an exception.
                // Check ErrorMessage to tell the two apart.
                if (!result.HasRows) { return null; }

                List<EmployeePayHistory> objList = new List<EmployeePayHistory>();
                while (result.Read())
                {
                    EmployeePayHistory obj;
                    // NULL columns map to 0 or DateTime.MinValue, except PayFrequency, which is
                    // cast directly, so a NULL there throws and the whole call returns null. Each
                    // object is built with the full constructor, so it starts with HasChanges
                    // false.
                    obj = new EmployeePayHistory(result["EmployeeID"] == DBNull.Value ? 0 : (int)result["EmployeeID"], result["RateChangeDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["RateChangeDate"], result["Rate"] == DBNull.Value ? 0 : (decimal)result["Rate"], (byte)result["PayFrequency"], result["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["ModifiedDate"]);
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
        /// Returns the procedure's rows for the key pair as a list. It returns null when none match
        /// or when the call fails.
        /// </summary>
        public List<EmployeePayHistory> Select(int EmployeeID, DateTime RateChangeDate)
        {

            try
            {

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "EmployeePayHistorySelect";

                Cmd.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                Cmd.Parameters.AddWithValue("@RateChangeDate", RateChangeDate);
                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                SqlDataReader result = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!result.HasRows) { return null; }

                List<EmployeePayHistory> objList = new List<EmployeePayHistory>();
                while (result.Read())
                {
                    EmployeePayHistory obj;
                    obj = new EmployeePayHistory(result["EmployeeID"] == DBNull.Value ? 0 : (int)result["EmployeeID"], result["RateChangeDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["RateChangeDate"], result["Rate"] == DBNull.Value ? 0 : (decimal)result["Rate"], (byte)result["PayFrequency"], result["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["ModifiedDate"]);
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

        public List<EmployeePayHistory> SelectWhere(string whereExpression)
        {

            try
            {


                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "EmployeePayHistorySelectWhere";
                // The expression is passed as a single string parameter, and the stored procedure
                // decides how to apply it.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open) { Cnn.Open(); }
                SqlDataReader result = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!result.HasRows) { return null; }

                List<EmployeePayHistory> objList = new List<EmployeePayHistory>();
                while (result.Read())
                {
                    EmployeePayHistory obj;
                    obj = new EmployeePayHistory(result["EmployeeID"] == DBNull.Value ? 0 : (int)result["EmployeeID"], result["RateChangeDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["RateChangeDate"], result["Rate"] == DBNull.Value ? 0 : (decimal)result["Rate"], (byte)result["PayFrequency"], result["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)result["ModifiedDate"]);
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
        /// Reuses the select procedure and checks only whether any row comes back. Unlike the other
        /// methods, it rethrows exceptions instead of recording them, and it closes the
        /// controller's connection when done.
        /// </summary>
        public bool IsExist(int EmployeeID, DateTime RateChangeDate)
        {
            try
            {


                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "EmployeePayHistorySelect";
                Cmd.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                Cmd.Parameters.AddWithValue("@RateChangeDate", RateChangeDate);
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
        /// Writes only objects whose HasChanges is true, choosing Update when IsExist finds the key
        /// and Insert otherwise. Example: with three changed items, where the first update affects
        /// 1 row, the second insert fails and the third insert affects 1 row, the method returns 2
        /// and adds one entry to InsertUpdateErrorList.
        /// </summary>
        public int InsertUpdate(List<EmployeePayHistory> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int insertResult = 0;
            int insertUpdateResult = 0;
            try
            {
                foreach (var item in ObjList)
                {
                    if (item.HasChanges == false) { continue; }

                    if (IsExist(item.EmployeeID, item.RateChangeDate)) insertResult = Update(item, UseTransaction, sqlTransaction);
                    else insertResult = Insert(item, UseTransaction, sqlTransaction);
                    // The error fields still hold what the failing Insert or Update recorded, so
                    // they are copied into the entry before the next item overwrites them.
                    if (insertResult == -1)
                    {
                        if (InsertUpdateErrorList == null) { InsertUpdateErrorList = new List<ErrorObj>(); }
                        InsertUpdateErrorList.Add(new ErrorObj(item, ErrorSource, ErrorMessage));
                    }
                    else insertUpdateResult += insertResult;

                }
                // Cleared even when some items failed, so the per-item details remain only in
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return insertUpdateResult;
            }
            catch (Exception ex)
            {
                // Reached when IsExist throws. Items processed earlier stay written, and the
                // remaining ones are not attempted.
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
