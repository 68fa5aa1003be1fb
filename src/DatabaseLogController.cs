/*
 * Moves DatabaseLog objects to and from SQL Server through stored procedures, reusing one
 * connection and one command that each method reconfigures on entry. Insert, Update and Delete can
 * join a caller's transaction and consult or clear the object's change flag. They report failure
 * through return codes plus the public ErrorSource and ErrorMessage fields instead of throwing.
 * SelectAll, Select and SelectWhere build one object per returned row and return null both for an
 * empty result and for an error. InsertUpdate saves a batch by calling IsExist and then Update or
 * Insert for each changed object, collecting per-object failures in InsertUpdateErrorList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class DatabaseLogController
    {
        /// <summary>
        /// Every method overwrites this command's text, parameters and transaction, so one instance
        /// handles one call at a time.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;
        /// <summary>
        /// Filled from the caught exception on failure and reset to null on success, so they
        /// describe only the latest call. Read them before calling again.
        /// </summary>
        public string ErrorSource = null, ErrorMessage = null;
        /// <summary>
        /// Created on the first failed save inside InsertUpdate and only appended to afterwards.
        /// Nothing in this class clears it between batches.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList = null;

        public DatabaseLogController()
        {
            Cnn = new SqlConnection();
            Cnn.ConnectionString = "Data Source=.;Initial Catalog=elnoza;Integrated Security=True";
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Sends every field except the key to DatabaseLogInsert, then writes the key returned
        /// through the output parameter back to the object. Returns the affected-row count, or -1
        /// on any exception. With UseTransaction true, sqlTransaction must be non-null; otherwise
        /// the next line throws and the call returns -1.
        /// </summary>
        public int Insert(DatabaseLog DatabaseLogObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int numRowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A command enlisted in a transaction must use that transaction's connection. The
                // finally block switches it back to Cnn.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "DatabaseLogInsert";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                // PostTime is always sent. An object built without one holds DateTime.MinValue,
                // which lies below the SQL datetime range that AddWithValue infers for a DateTime,
                // so the call throws and returns -1.
                Cmd.Parameters.AddWithValue("@PostTime", DatabaseLogObj.PostTime);
                // Null strings are sent as DBNull.Value because a parameter whose value is plain
                // null counts as not supplied. The object cast lets both branches share one type.
                Cmd.Parameters.AddWithValue("@DatabaseUser", DatabaseLogObj.DatabaseUser != null ? DatabaseLogObj.DatabaseUser : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Event", DatabaseLogObj.Event != null ? DatabaseLogObj.Event : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Schema", DatabaseLogObj.Schema != null ? DatabaseLogObj.Schema : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Object", DatabaseLogObj.Object != null ? DatabaseLogObj.Object : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@TSQL", DatabaseLogObj.TSQL != null ? DatabaseLogObj.TSQL : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@XmlEvent", DatabaseLogObj.XmlEvent != null ? DatabaseLogObj.XmlEvent : (object)DBNull.Value);
                Cmd.Parameters.Add("@DatabaseLogID", SqlDbType.Int).Direction = ParameterDirection.Output;

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                numRowsAffected = Cmd.ExecuteNonQuery();
                // The ID goes through the property setter, which raises the change flag again, so
                // the check below decides the final state. If the output comes back NULL, the cast
                // throws and Insert returns -1.
                DatabaseLogObj.DatabaseLogID = (int)Cmd.Parameters["@DatabaseLogID"].Value;

                // Example: one row written and key 42 returned gives DatabaseLogID 42 and
                // HasChanges false. Zero rows leave the flag true, so InsertUpdate will try the
                // object again.
                if (numRowsAffected > 0)
                    DatabaseLogObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return numRowsAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Returns the command to its default state (own connection, no transaction). The
                // Select methods and IsExist rely on this because they never set Connection or
                // Transaction themselves.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Sends every field, keyed by DatabaseLogID, to DatabaseLogUpdate. An unchanged object
        /// returns 0 with no database call, so 0 means either nothing to save or no matching row;
        /// -1 means an exception.
        /// </summary>
        public int Update(DatabaseLog DatabaseLogObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!DatabaseLogObj.HasChanges)
                return 0;
            int numRowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "DatabaseLogUpdate";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@DatabaseLogID", DatabaseLogObj.DatabaseLogID);
                Cmd.Parameters.AddWithValue("@PostTime", DatabaseLogObj.PostTime);
                Cmd.Parameters.AddWithValue("@DatabaseUser", DatabaseLogObj.DatabaseUser != null ? DatabaseLogObj.DatabaseUser : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Event", DatabaseLogObj.Event != null ? DatabaseLogObj.Event : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Schema", DatabaseLogObj.Schema != null ? DatabaseLogObj.Schema : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Object", DatabaseLogObj.Object != null ? DatabaseLogObj.Object : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@TSQL", DatabaseLogObj.TSQL != null ? DatabaseLogObj.TSQL : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@XmlEvent", DatabaseLogObj.XmlEvent != null ? DatabaseLogObj.XmlEvent : (object)DBNull.Value);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                numRowsAffected = Cmd.ExecuteNonQuery();

                // Only exactly one affected row counts as saved. Zero or several rows leave the
                // object marked changed.
                if (numRowsAffected == 1)
                    DatabaseLogObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return numRowsAffected;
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
        /// Deletes by key alone. An exception returns 0 here, not -1 as in Insert and Update, so a
        /// failure looks like a missing row unless ErrorMessage is checked.
        /// </summary>
        public int Delete(DatabaseLog DatabaseLogObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int numRowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "DatabaseLogDelete";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@DatabaseLogID", DatabaseLogObj.DatabaseLogID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                numRowsAffected = Cmd.ExecuteNonQuery();

                if (numRowsAffected == 1)
                    DatabaseLogObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return numRowsAffected;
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
        /// Returns all rows as new objects, or null when no rows come back or anything throws. The
        /// no-rows path returns before ErrorSource and ErrorMessage are reset, so they may still
        /// hold an earlier call's error.
        /// </summary>
        public List<DatabaseLog> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "DatabaseLogSelectAll";

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                List<DatabaseLog> objList = null;
                DatabaseLog obj = null;
                SqlDataReader objRdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!objRdr.HasRows)
                    return null;
                else
                {
                    objList = new List<DatabaseLog>();
                    while (objRdr.Read())
                    {
                        // Nulls map differently per column. The key becomes 0 and PostTime becomes
                        // DateTime.MinValue. DatabaseUser, Event, TSQL and XmlEvent go through
                        // ToString and become empty strings, while Schema and Object use as string
                        // and stay null. The constructor leaves each loaded object unchanged.
                        obj = new DatabaseLog(
                            objRdr["DatabaseLogID"] == DBNull.Value ? 0 : (System.Int32)objRdr["DatabaseLogID"],
                            objRdr["PostTime"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)objRdr["PostTime"],
                            objRdr["DatabaseUser"].ToString(),
                            objRdr["Event"].ToString(),
                            objRdr["Schema"] as string,
                            objRdr["Object"] as string,
                            objRdr["TSQL"].ToString(),
                            objRdr["XmlEvent"].ToString()
                            );
                        objList.Add(obj);
                    }

                    ErrorSource = null;
                    ErrorMessage = null;

                    return objList;
                }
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
        /// Same mapping and null results as SelectAll, for the rows DatabaseLogSelect returns for
        /// one key. The result is still a list.
        /// </summary>
        public List<DatabaseLog> Select(int DatabaseLogID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "DatabaseLogSelect";
                Cmd.Parameters.AddWithValue("@DatabaseLogID", DatabaseLogID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                List<DatabaseLog> objList = null;
                DatabaseLog obj = null;
                SqlDataReader objRdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!objRdr.HasRows)
                    return null;
                else
                {
                    objList = new List<DatabaseLog>();
                    while (objRdr.Read())
                    {
                        obj = new DatabaseLog(
                            objRdr["DatabaseLogID"] == DBNull.Value ? 0 : (System.Int32)objRdr["DatabaseLogID"],
                            objRdr["PostTime"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)objRdr["PostTime"],
                            objRdr["DatabaseUser"].ToString(),
                            objRdr["Event"].ToString(),
                            objRdr["Schema"] as string,
                            objRdr["Object"] as string,
                            objRdr["TSQL"].ToString(),
                            objRdr["XmlEvent"].ToString()
                            );
                        objList.Add(obj);
                    }

                    ErrorSource = null;
                    ErrorMessage = null;

                    return objList;
                }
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
        /// whereExpression is passed as a single string parameter, and how it filters is up to
        /// DatabaseLogSelectWhere. Results and null cases follow SelectAll.
        /// </summary>
        public List<DatabaseLog> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "DatabaseLogSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                List<DatabaseLog> objList = null;
                DatabaseLog obj = null;
                SqlDataReader objRdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!objRdr.HasRows)
                    return null;
                else
                {
                    objList = new List<DatabaseLog>();
                    while (objRdr.Read())
                    {
                        obj = new DatabaseLog(
                            objRdr["DatabaseLogID"] == DBNull.Value ? 0 : (System.Int32)objRdr["DatabaseLogID"],
                            objRdr["PostTime"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)objRdr["PostTime"],
                            objRdr["DatabaseUser"].ToString(),
                            objRdr["Event"].ToString(),
                            objRdr["Schema"] as string,
                            objRdr["Object"] as string,
                            objRdr["TSQL"].ToString(),
                            objRdr["XmlEvent"].ToString()
                            );
                        objList.Add(obj);
                    }

                    ErrorSource = null;
                    ErrorMessage = null;

                    return objList;
                }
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
        /// Runs the same procedure as Select and reports only whether any row came back. It uses
        /// Cnn outside any transaction, leaves the error fields untouched and lets exceptions
        /// propagate. Inside InsertUpdate, such an exception ends the whole batch with -1.
        /// </summary>
        public Boolean IsExist(int DatabaseLogID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "DatabaseLogSelect";
                Cmd.Parameters.AddWithValue("@DatabaseLogID", DatabaseLogID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader objRdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!objRdr.HasRows)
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
        /// Saves each changed object in list order, skipping unchanged ones and choosing Update
        /// when the key already exists, Insert otherwise. Returns the sum of rows from successful
        /// calls. A failed save adds an ErrorObj and the loop goes on. Example: three objects, one
        /// unchanged, one updated (1 row) and one whose Insert fails, return 1 and add one error
        /// entry.
        /// </summary>
        public int InsertUpdate(List<DatabaseLog> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int numRowsAffected = 0, i = 0;
            try
            {
                foreach (DatabaseLog obj in ObjList)
                {
                    if (!obj.HasChanges)
                        continue;

                    if (IsExist(obj.DatabaseLogID))
                        numRowsAffected = Update(obj, UseTransaction, sqlTransaction);
                    else
                        numRowsAffected = Insert(obj, UseTransaction, sqlTransaction);

                    // -1 is the failure code of Insert and Update. ErrorSource and ErrorMessage
                    // still describe that failure here and are copied before the next call resets
                    // them.
                    if (numRowsAffected == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();

                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else
                        i += numRowsAffected;

                }

                ErrorSource = null;
                ErrorMessage = null;

                return i;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // The batch stopped part way. Objects saved before the exception keep their new
                // state and cleared flags.
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
}
