/*
 * Moves CurrencyRate objects to and from SQL Server through a fixed set of stored procedures, one
 * procedure per operation. Every method reuses the same command and connection. Each write clears
 * the parameters, binds the object's fields and runs the procedure. Afterwards a finally block
 * closes the connection and restores the command to its default, non-transactional state. The read
 * methods turn each result row into a new, unchanged CurrencyRate. InsertUpdate drives the writes
 * for a list: it checks IsExist for each object to choose between Update and Insert, and it
 * gathers failures in InsertUpdateErrorList. Failures are reported through return codes and the
 * two error fields rather than by throwing, except in IsExist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class CurrencyRateController
    {
        /// <summary>
        /// A single connection and command shared by every method. Each call rewrites the command's
        /// text, parameters and connection, so calls on one instance must not overlap.
        /// </summary>
        private SqlConnection Cnn;
        private SqlCommand Cmd;
        /// <summary>
        /// Filled from the caught exception when a method fails, and set to null when a method
        /// succeeds. Read them right after the call whose outcome you need.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first InsertUpdate failure and never cleared here, so its entries build
        /// up across calls.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public CurrencyRateController()
        {
            // Local default SQL Server instance with Windows authentication. The command is bound
            // to this connection unless a write is given a transaction.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        public int Insert(CurrencyRate CurrencyRateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // Inside a transaction, the command must run on the transaction's own connection
                // and be enlisted in it. Otherwise it uses the controller's connection. A null
                // sqlTransaction with UseTransaction true throws here and ends as -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CurrencyRateInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CurrencyRateDate", CurrencyRateObj.CurrencyRateDate);
                // Null codes become DBNull.Value because a null parameter value would not be sent
                // as SQL NULL.
                Cmd.Parameters.AddWithValue("@FromCurrencyCode", (object)CurrencyRateObj.FromCurrencyCode ?? DBNull.Value);
                Cmd.Parameters.AddWithValue("@ToCurrencyCode", (object)CurrencyRateObj.ToCurrencyCode ?? DBNull.Value);
                Cmd.Parameters.AddWithValue("@AverageRate", CurrencyRateObj.AverageRate);
                Cmd.Parameters.AddWithValue("@EndOfDayRate", CurrencyRateObj.EndOfDayRate);
                Cmd.Parameters.AddWithValue("@ModifiedDate", CurrencyRateObj.ModifiedDate);
                // Declared without a value so the procedure can return the new key through it.
                Cmd.Parameters.Add("@CurrencyRateID", SqlDbType.Int).Direction = ParameterDirection.Output;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                rowsAffected = Cmd.ExecuteNonQuery();
                // Runs before the flag is cleared, because the ID setter raises HasChanges. If the
                // output came back as DBNull the cast throws and the method returns -1. By then
                // the row may already have been inserted.
                CurrencyRateObj.CurrencyRateID = (int)Cmd.Parameters["@CurrencyRateID"].Value;
                // When no rows are reported, the object stays marked as changed, so a later
                // InsertUpdate will try it again.
                if (rowsAffected > 0) CurrencyRateObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return rowsAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Closes only the controller's own connection. A transaction's connection is left
                // open for the caller to commit or roll back. Resetting Transaction and Connection
                // lets the read methods, which never set them, run on Cnn.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Returns 0 without contacting the database when the object is unchanged. In that case
        /// ErrorSource and ErrorMessage keep their values from the previous call. Otherwise it
        /// returns the rows affected, or -1 on an exception.
        /// </summary>
        public int Update(CurrencyRate CurrencyRateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!CurrencyRateObj.HasChanges) return 0;
            int rowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CurrencyRateUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CurrencyRateID", CurrencyRateObj.CurrencyRateID);
                Cmd.Parameters.AddWithValue("@CurrencyRateDate", CurrencyRateObj.CurrencyRateDate);
                Cmd.Parameters.AddWithValue("@FromCurrencyCode", (object)CurrencyRateObj.FromCurrencyCode ?? DBNull.Value);
                Cmd.Parameters.AddWithValue("@ToCurrencyCode", (object)CurrencyRateObj.ToCurrencyCode ?? DBNull.Value);
                Cmd.Parameters.AddWithValue("@AverageRate", CurrencyRateObj.AverageRate);
                Cmd.Parameters.AddWithValue("@EndOfDayRate", CurrencyRateObj.EndOfDayRate);
                Cmd.Parameters.AddWithValue("@ModifiedDate", CurrencyRateObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                rowsAffected = Cmd.ExecuteNonQuery();
                // The flag is cleared only when exactly one row was reported. Zero rows, such as
                // for a key not in the table, or several rows leave the object marked as changed.
                if (rowsAffected == 1) CurrencyRateObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return rowsAffected;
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
        /// Deletes by key only. On an exception it returns 0, the same value as deleting nothing,
        /// so a non-null ErrorMessage is the way to tell a failure apart.
        /// </summary>
        public int Delete(CurrencyRate CurrencyRateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CurrencyRateDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CurrencyRateID", CurrencyRateObj.CurrencyRateID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                rowsAffected = Cmd.ExecuteNonQuery();
                if (rowsAffected == 1) CurrencyRateObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return rowsAffected;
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
        /// Returns every row as a new, unchanged object, or null when there are no rows or an error
        /// occurs. An empty table therefore yields null, not an empty list.
        /// </summary>
        public List<CurrencyRate> SelectAll()
        {
            try
            {
                // The command's connection is not set here. This relies on each write's finally
                // block having put it back to Cnn.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CurrencyRateSelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                // CloseConnection ties the connection's lifetime to the reader. The finally block
                // also closes Cnn after the list is built.
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<CurrencyRate> list = new List<CurrencyRate>();
                while (reader.Read())
                {
                    // Null numeric and date columns map to 0 and DateTime.MinValue. Null code
                    // columns become empty strings through DBNull.ToString(), not null.
                    CurrencyRate obj = new CurrencyRate(
                        reader["CurrencyRateID"] == DBNull.Value ? 0 : (int)reader["CurrencyRateID"],
                        reader["CurrencyRateDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["CurrencyRateDate"],
                        reader["FromCurrencyCode"].ToString(),
                        reader["ToCurrencyCode"].ToString(),
                        reader["AverageRate"] == DBNull.Value ? 0m : (decimal)reader["AverageRate"],
                        reader["EndOfDayRate"] == DBNull.Value ? 0m : (decimal)reader["EndOfDayRate"],
                        reader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    list.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return list;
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
        /// Returns the rows for one key in a list. The list normally has zero or one entries, and
        /// null stands for both "not found" and "error".
        /// </summary>
        public List<CurrencyRate> Select(int CurrencyRateID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CurrencyRateSelect";
                Cmd.Parameters.AddWithValue("@CurrencyRateID", CurrencyRateID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<CurrencyRate> list = new List<CurrencyRate>();
                while (reader.Read())
                {
                    CurrencyRate obj = new CurrencyRate(
                        reader["CurrencyRateID"] == DBNull.Value ? 0 : (int)reader["CurrencyRateID"],
                        reader["CurrencyRateDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["CurrencyRateDate"],
                        reader["FromCurrencyCode"].ToString(),
                        reader["ToCurrencyCode"].ToString(),
                        reader["AverageRate"] == DBNull.Value ? 0m : (decimal)reader["AverageRate"],
                        reader["EndOfDayRate"] == DBNull.Value ? 0m : (decimal)reader["EndOfDayRate"],
                        reader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    list.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return list;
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
        /// Passes the expression text as a single parameter to the filtering procedure. This method
        /// does not inspect or change the text. The result rules are the same as for SelectAll.
        /// </summary>
        public List<CurrencyRate> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CurrencyRateSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<CurrencyRate> list = new List<CurrencyRate>();
                while (reader.Read())
                {
                    CurrencyRate obj = new CurrencyRate(
                        reader["CurrencyRateID"] == DBNull.Value ? 0 : (int)reader["CurrencyRateID"],
                        reader["CurrencyRateDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["CurrencyRateDate"],
                        reader["FromCurrencyCode"].ToString(),
                        reader["ToCurrencyCode"].ToString(),
                        reader["AverageRate"] == DBNull.Value ? 0m : (decimal)reader["AverageRate"],
                        reader["EndOfDayRate"] == DBNull.Value ? 0m : (decimal)reader["EndOfDayRate"],
                        reader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    list.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return list;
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
        /// Reports whether the select procedure returns any row for the key. It has no catch block,
        /// so a database error propagates to the caller rather than setting the error fields.
        /// </summary>
        public bool IsExist(int CurrencyRateID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CurrencyRateSelect";
                Cmd.Parameters.AddWithValue("@CurrencyRateID", CurrencyRateID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Only HasRows is checked, so the row data itself is never read.
                return reader.HasRows;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Saves each changed object: it updates the object if its key already exists and inserts
        /// it otherwise. Returns the total rows affected by the successful writes. For example, if
        /// three changed objects give 1, -1 and 1, the result is 2 and one ErrorObj is recorded.
        /// Returns -1 if an exception escapes, such as from IsExist, and the remaining objects are
        /// then left unprocessed.
        /// </summary>
        public int InsertUpdate(List<CurrencyRate> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            int total = 0;
            try
            {
                foreach (CurrencyRate obj in ObjList)
                {
                    if (!obj.HasChanges) continue;
                    // This lookup runs on Cnn without the transaction, even when UseTransaction is
                    // true.
                    if (IsExist(obj.CurrencyRateID)) result = Update(obj, UseTransaction, sqlTransaction);
                    else result = Insert(obj, UseTransaction, sqlTransaction);
                    // The error fields are read immediately, before the next object's call
                    // overwrites or clears them.
                    if (result == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else total += result;
                }
                // Clearing the fields here hides the last item's error. Per-item details survive
                // only in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return total;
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
