/*
 * Maps CreditCard objects to and from the database through stored procedures, one procedure per
 * operation. Each instance owns a single connection and a single command that every method reuses.
 * A database call clears the command's parameters, sets the procedure name, opens the connection
 * if it is closed and closes it again in a finally block. Failure shows in the return value (-1, 0
 * or null), and the exception's Source and Message are copied into ErrorSource and ErrorMessage;
 * the normal-completion paths reset both to null. InsertUpdate drives IsExist, Update and Insert
 * for each object and collects per-object failures in InsertUpdateErrorList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class CreditCardController
    {
        /// <summary>
        /// A failing method fills this from the caught exception, and the paths that finish
        /// normally set it to null. Read it right after a call, because the next call overwrites
        /// it.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Every method shares this connection and the command below, including the command's
        /// parameter list, so one instance cannot serve two calls at the same time.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;

        // methods
        public CreditCardController()
        {
            // The connection string is fixed and uses Windows authentication; the connection stays
            // closed until a method opens it.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        /// <summary>
        /// Runs the insert procedure and writes the new key back into CreditCardObj.CreditCardID
        /// from an output parameter. It returns the row count, or -1 after an exception. With
        /// UseTransaction the command runs on the transaction's connection and inside the
        /// transaction. sqlTransaction is read only when UseTransaction is true, so it can be null
        /// otherwise.
        /// </summary>
        public int Insert(CreditCard CreditCardObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            try
            {
                // The command object is reused, so it still holds the previous call's parameters
                // until they are cleared here.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CreditCardInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // Null strings are sent as DBNull.Value, because a parameter whose value is a
                // plain null counts as not supplied to the procedure.
                Cmd.Parameters.AddWithValue("@CardType",
                    CreditCardObj.CardType == null ? (object)DBNull.Value : CreditCardObj.CardType);
                Cmd.Parameters.AddWithValue("@CardNumber",
                    CreditCardObj.CardNumber == null ? (object)DBNull.Value : CreditCardObj.CardNumber);
                Cmd.Parameters.AddWithValue("@ExpMonth", CreditCardObj.ExpMonth);
                Cmd.Parameters.AddWithValue("@ExpYear", CreditCardObj.ExpYear);
                Cmd.Parameters.AddWithValue("@ModifiedDate", CreditCardObj.ModifiedDate);
                // The procedure fills this output parameter with the key of the new row, and it is
                // read back after execution.
                Cmd.Parameters.Add("@CreditCardID", SqlDbType.Int).Direction = ParameterDirection.Output;
                // Only the controller's own connection is opened here. A transaction's connection
                // is already open, because a SqlTransaction can only be begun on an open
                // connection.
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                rowsAffected = Cmd.ExecuteNonQuery();
                // The cast expects the procedure to set the output. A DBNull value makes the cast
                // throw, which lands in the catch and returns -1.
                CreditCardObj.CreditCardID = (int)Cmd.Parameters["@CreditCardID"].Value;
                // The object is marked clean only when a row was written, so a zero count leaves
                // it flagged for the next InsertUpdate.
                if (rowsAffected > 0)
                    CreditCardObj.HasChanges = false;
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
                // Close affects only Cnn, so a caller's transaction connection stays open.
                // Clearing Transaction and pointing the command back at Cnn lets the select
                // methods, which set neither, run on the controller's own connection afterward.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        /// <summary>
        /// Sends every column, keyed by CreditCardID. An object whose HasChanges is false returns 0
        /// at once without touching the database or the error fields, so ErrorSource and
        /// ErrorMessage still hold the previous call's result.
        /// </summary>
        public int Update(CreditCard CreditCardObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;

            if (!CreditCardObj.HasChanges)
                return 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CreditCardUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CreditCardID", CreditCardObj.CreditCardID);
                Cmd.Parameters.AddWithValue("@CardType",
                    CreditCardObj.CardType == null ? (object)DBNull.Value : CreditCardObj.CardType);
                Cmd.Parameters.AddWithValue("@CardNumber",
                    CreditCardObj.CardNumber == null ? (object)DBNull.Value : CreditCardObj.CardNumber);
                Cmd.Parameters.AddWithValue("@ExpMonth", CreditCardObj.ExpMonth);
                Cmd.Parameters.AddWithValue("@ExpYear", CreditCardObj.ExpYear);
                Cmd.Parameters.AddWithValue("@ModifiedDate", CreditCardObj.ModifiedDate);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                rowsAffected = Cmd.ExecuteNonQuery();
                // A count of exactly one means the keyed record was found and written. A count of
                // 0 (no matching ID), or any other count, leaves HasChanges true.
                if (rowsAffected == 1)
                    CreditCardObj.HasChanges = false;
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
        /// Deletes the row keyed by CreditCardID. After an exception it returns 0, not -1, so the
        /// return value alone does not separate a failure from a delete that matched nothing;
        /// ErrorMessage is set only in the failure case.
        /// </summary>
        public int Delete(CreditCard CreditCardObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CreditCardDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CreditCardID", CreditCardObj.CreditCardID);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                rowsAffected = Cmd.ExecuteNonQuery();
                if (rowsAffected == 1)
                    CreditCardObj.HasChanges = false;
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
        /// Reads every row into a new list. It returns null both when the procedure yields no rows
        /// and after an exception. The no-row return happens before the error fields are reset, so
        /// they keep the previous call's values.
        /// </summary>
        public List<CreditCard> SelectAll()
        {
            try
            {
                // initial selection query
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CreditCardSelectAll";
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                // CloseConnection closes the connection when the reader is closed; the finally
                // block also closes Cnn when the method leaves.
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows)
                    return null;
                List<CreditCard> ObjList = new List<CreditCard>();
                while (Dr.Read())
                {
                    // A NULL ID or year becomes 0, and a NULL date becomes DateTime.MinValue. Text
                    // columns go through ToString, so a NULL arrives as an empty string rather
                    // than null. ExpMonth is cast with no NULL check, so a NULL month throws and
                    // the whole call returns null.
                    CreditCard CreditCardObj = new CreditCard(
                     Dr["CreditCardID"] == DBNull.Value ? 0 : (int)Dr["CreditCardID"],
                     Dr["CardType"].ToString(),
                     Dr["CardNumber"].ToString(),
                     (byte)Dr["ExpMonth"],
                     Dr["ExpYear"] == DBNull.Value ? (short)0 : (short)Dr["ExpYear"],
                     Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]);
                    ObjList.Add(CreditCardObj);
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
        /// Returns the rows the select procedure yields for CreditCardID. It uses the same column
        /// mapping and null rules as SelectAll.
        /// </summary>
        public List<CreditCard> Select(int CreditCardID)
        {
            try
            {
                // initial selection query
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CreditCardSelect";
                Cmd.Parameters.AddWithValue("@CreditCardID", CreditCardID);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows)
                    return null;
                List<CreditCard> ObjList = new List<CreditCard>();
                while (Dr.Read())
                {
                    CreditCard CreditCardObj = new CreditCard(
                     Dr["CreditCardID"] == DBNull.Value ? 0 : (int)Dr["CreditCardID"],
                     Dr["CardType"].ToString(),
                     Dr["CardNumber"].ToString(),
                     (byte)Dr["ExpMonth"],
                     Dr["ExpYear"] == DBNull.Value ? (short)0 : (short)Dr["ExpYear"],
                     Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]);
                    ObjList.Add(CreditCardObj);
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
        /// Hands whereExpression to the procedure as a single string parameter; how it is applied
        /// is decided inside the procedure. The mapping and null results match SelectAll.
        /// </summary>
        public List<CreditCard> SelectWhere(string whereExpression)
        {
            try
            {
                // initial selection query
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CreditCardSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows)
                    return null;
                List<CreditCard> ObjList = new List<CreditCard>();
                while (Dr.Read())
                {
                    CreditCard CreditCardObj = new CreditCard(
                     Dr["CreditCardID"] == DBNull.Value ? 0 : (int)Dr["CreditCardID"],
                     Dr["CardType"].ToString(),
                     Dr["CardNumber"].ToString(),
                     (byte)Dr["ExpMonth"],
                     Dr["ExpYear"] == DBNull.Value ? (short)0 : (short)Dr["ExpYear"],
                     Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]);
                    ObjList.Add(CreditCardObj);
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
        /// Reports whether the select procedure returns any row for the ID. Unlike the other
        /// methods, it rethrows exceptions instead of filling the error fields. It also sets no
        /// transaction, so it runs on Cnn outside any caller transaction.
        /// </summary>
        public bool IsExist(int CreditCardID)
        {
            try
            {
                // initial selection query
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CreditCardSelect";
                Cmd.Parameters.AddWithValue("@CreditCardID", CreditCardID);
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
        /// Created on the first failed item in InsertUpdate and only appended to there, so entries
        /// from earlier calls remain until a caller resets it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList = null;

        /// <summary>
        /// Saves each changed object, updating it when IsExist finds its ID and inserting it
        /// otherwise, and returns the sum of rows affected. A failing item is recorded and skipped.
        /// Example: with three changed objects, where the first updates one row, the second fails
        /// and the third inserts one row, the result is 2 with one error entry.
        /// </summary>
        public int InsertUpdate(List<CreditCard> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int tmpRowsAffected = 0, rowsAffected = 0;
            try
            {
                // A null ObjList, or an exception thrown by IsExist, reaches the catch and returns
                // -1, so the remaining items are not processed.
                foreach (CreditCard CreditCardObj in ObjList)
                {
                    if (!CreditCardObj.HasChanges)
                    { continue; }
                    if (IsExist(CreditCardObj.CreditCardID))
                        tmpRowsAffected = Update(CreditCardObj, UseTransaction, sqlTransaction);
                    else
                        tmpRowsAffected = Insert(CreditCardObj, UseTransaction, sqlTransaction);

                    if (tmpRowsAffected == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        // At this point ErrorSource and ErrorMessage hold the values that the
                        // failed Insert or Update just set.
                        InsertUpdateErrorList.Add(new ErrorObj(CreditCardObj, ErrorSource, ErrorMessage));
                        continue;
                    }
                    else
                        rowsAffected += tmpRowsAffected;
                }

                // These fields are cleared even when items failed, so per-item errors survive only
                // in InsertUpdateErrorList.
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
