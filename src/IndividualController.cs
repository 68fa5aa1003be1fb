/*
 * Moves Individual objects to and from SQL Server through stored procedures keyed on CustomerID.
 * It follows the same pattern as the currency-rate controller. One shared command and connection
 * are reconfigured on every call and restored in finally blocks. Read methods build unchanged
 * Individual objects from the result rows. InsertUpdate uses IsExist to choose between Update and
 * Insert for each changed object. Unlike the currency-rate insert, Insert reads back no generated
 * key, so the caller must supply CustomerID before inserting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class IndividualController
    {
        /// <summary>
        /// Shared by every method. Each call overwrites the command's settings, so one instance
        /// serves one call at a time.
        /// </summary>
        private SqlConnection Cnn;
        private SqlCommand Cmd;
        /// <summary>
        /// Describe the most recent failure, and are set back to null by each successful call.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created lazily on the first failed item and never emptied by this class.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public IndividualController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Returns rows affected, or -1 on any exception. The caller's CustomerID is sent as an
        /// input, so nothing is written back to the object except the cleared change flag.
        /// </summary>
        public int Insert(Individual IndividualObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A transactional write runs on the transaction's connection and enlists in it. A
                // non-transactional write runs on Cnn.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "IndividualInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CustomerID", IndividualObj.CustomerID);
                Cmd.Parameters.AddWithValue("@ContactID", IndividualObj.ContactID);
                // A null Demographics value is sent as DBNull.Value so that the database receives
                // SQL NULL.
                Cmd.Parameters.AddWithValue("@Demographics", (object)IndividualObj.Demographics ?? DBNull.Value);
                Cmd.Parameters.AddWithValue("@ModifiedDate", IndividualObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                rowsAffected = Cmd.ExecuteNonQuery();
                // If no rows are reported, the object keeps its change flag and stays eligible for
                // a retry.
                if (rowsAffected > 0) IndividualObj.HasChanges = false;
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
                // Only Cnn is closed, and a transaction's connection stays with its owner.
                // Resetting Transaction and Connection puts the command back into the state that
                // the read methods assume.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Skips the database and returns 0 for an unchanged object, leaving the error fields as
        /// they were. Otherwise it sends all four fields keyed by CustomerID.
        /// </summary>
        public int Update(Individual IndividualObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!IndividualObj.HasChanges) return 0;
            int rowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "IndividualUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CustomerID", IndividualObj.CustomerID);
                Cmd.Parameters.AddWithValue("@ContactID", IndividualObj.ContactID);
                Cmd.Parameters.AddWithValue("@Demographics", (object)IndividualObj.Demographics ?? DBNull.Value);
                Cmd.Parameters.AddWithValue("@ModifiedDate", IndividualObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                rowsAffected = Cmd.ExecuteNonQuery();
                // The flag is cleared only when exactly one row is reported as affected.
                if (rowsAffected == 1) IndividualObj.HasChanges = false;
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
        /// On an exception it returns 0 rather than -1. A non-null ErrorMessage is what separates a
        /// failure from a delete that matched no row.
        /// </summary>
        public int Delete(Individual IndividualObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "IndividualDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CustomerID", IndividualObj.CustomerID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                rowsAffected = Cmd.ExecuteNonQuery();
                if (rowsAffected == 1) IndividualObj.HasChanges = false;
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
        /// Returns all rows as unchanged objects, or null for an empty result or an error.
        /// </summary>
        public List<Individual> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "IndividualSelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                // The reader closes the connection when it closes, and the finally block closes
                // Cnn again.
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<Individual> list = new List<Individual>();
                while (reader.Read())
                {
                    // Null integer and date columns become 0 and DateTime.MinValue. Demographics
                    // uses `as string`, so a null column stays null instead of becoming empty
                    // text.
                    Individual obj = new Individual(
                        reader["CustomerID"] == DBNull.Value ? 0 : (int)reader["CustomerID"],
                        reader["ContactID"] == DBNull.Value ? 0 : (int)reader["ContactID"],
                        reader["Demographics"] as string,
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
        /// Looks up one customer. An empty result and an error both return null, so check
        /// ErrorMessage to tell them apart.
        /// </summary>
        public List<Individual> Select(int CustomerID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "IndividualSelect";
                Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<Individual> list = new List<Individual>();
                while (reader.Read())
                {
                    Individual obj = new Individual(
                        reader["CustomerID"] == DBNull.Value ? 0 : (int)reader["CustomerID"],
                        reader["ContactID"] == DBNull.Value ? 0 : (int)reader["ContactID"],
                        reader["Demographics"] as string,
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
        /// Sends the expression unchanged as one parameter to the filtering procedure, and builds
        /// objects the same way as SelectAll.
        /// </summary>
        public List<Individual> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "IndividualSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<Individual> list = new List<Individual>();
                while (reader.Read())
                {
                    Individual obj = new Individual(
                        reader["CustomerID"] == DBNull.Value ? 0 : (int)reader["CustomerID"],
                        reader["ContactID"] == DBNull.Value ? 0 : (int)reader["ContactID"],
                        reader["Demographics"] as string,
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
        /// Uses the single-row select procedure only to test for a row's presence. Exceptions are
        /// not caught here and propagate to the caller.
        /// </summary>
        public bool IsExist(int CustomerID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "IndividualSelect";
                Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return reader.HasRows;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Writes each changed object and returns the sum of rows affected. Failed items are logged
        /// as ErrorObj entries and left out of the sum. For example, results of 1, -1 and 1 give a
        /// total of 2. An exception from IsExist aborts the loop and returns -1.
        /// </summary>
        public int InsertUpdate(List<Individual> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            int total = 0;
            try
            {
                foreach (Individual obj in ObjList)
                {
                    if (!obj.HasChanges) continue;
                    // The existence check is not run inside the caller's transaction.
                    if (IsExist(obj.CustomerID)) result = Update(obj, UseTransaction, sqlTransaction);
                    else result = Insert(obj, UseTransaction, sqlTransaction);
                    // The error fields are captured now, because the next item's call resets them.
                    if (result == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else total += result;
                }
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
