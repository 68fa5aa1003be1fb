/*
 * Maps ScrapReason objects to and from SQL Server through stored procedures named ScrapReason*,
 * using one connection and one shared command owned by the instance. The write methods can run on
 * a caller's transaction and afterward restore the command to the controller's own connection with
 * no transaction, which the read methods assume. Errors are caught and reported through
 * ErrorSource, ErrorMessage and the return value, except in IsExist, which rethrows. InsertUpdate
 * combines IsExist with Update or Insert for each changed item.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa {
    public class ScrapReasonController
    {

        private SqlConnection Cnn;
        private SqlCommand Cmd;

        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// InsertUpdate creates this list lazily and only appends to it, so failures pile up across
        /// InsertUpdate calls.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public ScrapReasonController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            // This is the default wiring, restored by the write methods' finally blocks after they
            // run on a transaction's connection.
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Inserts through ScrapReasonInsert, sending only Name and ModifiedDate, and copies the
        /// generated key into the object. Returns the row count, or -1 on an exception with the
        /// error fields set.
        /// </summary>
        public int Insert(ScrapReason ScrapReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int    recordsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // With a transaction, the command runs on that transaction's connection, so
                // sqlTransaction has to be non-null whenever UseTransaction is true.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ScrapReasonInsert";

                if (UseTransaction) Cmd.Transaction = sqlTransaction;

                // A null Name is sent as DBNull.Value, because ADO.NET treats a parameter with a
                // null reference value as not supplied.
                Cmd.Parameters.AddWithValue("@Name", ScrapReasonObj.Name == null ? System.DBNull.Value : (Object)ScrapReasonObj.Name);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ScrapReasonObj.ModifiedDate);
                // The output parameter is declared SmallInt to match the short key, and the
                // read-back below unboxes it as a short.
                Cmd.Parameters.Add("@ScrapReasonID", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
  
                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                recordsAffected = Cmd.ExecuteNonQuery();
                // Setting ScrapReasonID through its property marks the object as changed, so the
                // flag has to be cleared after this line. For example, a one-row insert ends with
                // HasChanges false only because the next line runs second.
                ScrapReasonObj.ScrapReasonID = (short)Cmd.Parameters["@ScrapReasonID"].Value;
                // Any positive count clears the flag; 0 leaves the object marked as changed.
                if (!(recordsAffected <= 0))  ScrapReasonObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                return recordsAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // -1 is the failure value that InsertUpdate checks for.
                return -1;
            }
            finally
            {
                // Closing Cnn, detaching the transaction and restoring Cnn return the shared
                // command to the state that the read methods and IsExist expect.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }

        }//Insert method...


        /// <summary>
        /// Updates the row keyed by ScrapReasonID through ScrapReasonUpdate. Returns 0 for an
        /// unchanged object, the row count on success, or -1 on an exception.
        /// </summary>
        public int Update(ScrapReason ScrapReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // This check sits outside the try, so no database call is made and the error fields
            // keep their previous values.
            if (!ScrapReasonObj.HasChanges) return 0;
            
            int    recordsAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ScrapReasonUpdate";

                if (UseTransaction) Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@ScrapReasonID", ScrapReasonObj.ScrapReasonID);
                Cmd.Parameters.AddWithValue("@Name", ScrapReasonObj.Name == null ? System.DBNull.Value : (Object)ScrapReasonObj.Name);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ScrapReasonObj.ModifiedDate);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                recordsAffected = Cmd.ExecuteNonQuery();
                // Only an exact count of 1 clears the flag; a count of 0 means no row had this
                // key, and the object stays marked as changed.
                if (recordsAffected == 1) ScrapReasonObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                return recordsAffected;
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
        }//Update method...


        /// <summary>
        /// Deletes by ScrapReasonID through ScrapReasonDelete. An exception returns 0 here rather
        /// than -1, so ErrorMessage is what separates a failure from a delete that matched no row.
        /// </summary>
        public int Delete(ScrapReason ScrapReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int    recordsAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ScrapReasonDelete";

                if (UseTransaction) Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@ScrapReasonID", ScrapReasonObj.ScrapReasonID);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                recordsAffected = Cmd.ExecuteNonQuery();
                // A successful single-row delete clears the flag, so InsertUpdate skips the object
                // unless it is edited again.
                if (recordsAffected == 1) ScrapReasonObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                return recordsAffected;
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
        }//Delete method...


        /// <summary>
        /// Reads all rows from ScrapReasonSelectAll. The three-argument constructor leaves each
        /// object's HasChanges false, so freshly loaded objects count as unchanged. No rows or an
        /// exception give null.
        /// </summary>
        public List<ScrapReason> SelectAll()
        {
            try
            {
                // Connection and Transaction are not assigned here; the method relies on the write
                // methods having restored Cnn with no transaction.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ScrapReasonSelectAll";

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                SqlDataReader recordsReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // This return precedes the clearing of the error fields, so they still hold the
                // previous call's values when the result is empty.
                if (!recordsReader.HasRows) return null;

                List<ScrapReason> ObjList = new List<ScrapReason>();
                while (recordsReader.Read())
                {
                    // The (short)0 literal keeps both branches of the conditional short; with a
                    // plain 0 the expression would be int and could not be passed as the short
                    // argument. A NULL Name becomes "" through ToString(), and a NULL date becomes
                    // DateTime.MinValue.
                    ScrapReason ScrapReasonObj = new ScrapReason(
                        (recordsReader["ScrapReasonID"] == System.DBNull.Value ? (short)0 : (short)recordsReader["ScrapReasonID"])
                        , (recordsReader["Name"].ToString())
                        , (recordsReader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)recordsReader["ModifiedDate"])
                        );
                    ObjList.Add(ScrapReasonObj);
                }

                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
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
        }//SelectAll method...


        /// <summary>
        /// Runs the same reading and mapping as SelectAll, filtered by key through
        /// ScrapReasonSelect. Returns a list, with null rather than an empty list when nothing
        /// matches.
        /// </summary>
        public List<ScrapReason> Select(short ScrapReasonID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ScrapReasonSelect";

                Cmd.Parameters.AddWithValue("@ScrapReasonID", ScrapReasonID);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                SqlDataReader recordsReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!recordsReader.HasRows) return null;

                List<ScrapReason> ObjList = new List<ScrapReason>();
                while (recordsReader.Read())
                {
                    ScrapReason ScrapReasonObj = new ScrapReason(
                        (recordsReader["ScrapReasonID"] == System.DBNull.Value ? (short)0 : (short)recordsReader["ScrapReasonID"])
                        , (recordsReader["Name"].ToString())
                        , (recordsReader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)recordsReader["ModifiedDate"])
                        );
                    ObjList.Add(ScrapReasonObj);
                }

                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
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
        }//Select method...


        /// <summary>
        /// Hands whereExpression to ScrapReasonSelectWhere as an ordinary string parameter, and
        /// that procedure decides how it is used. Returns null for no rows or an exception.
        /// </summary>
        public List<ScrapReason> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ScrapReasonSelectWhere";
                
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                SqlDataReader recordsReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!recordsReader.HasRows) return null;

                List<ScrapReason> ObjList = new List<ScrapReason>();
                while (recordsReader.Read())
                {
                    ScrapReason ScrapReasonObj = new ScrapReason(
                        (recordsReader["ScrapReasonID"] == System.DBNull.Value ? (short)0 : (short)recordsReader["ScrapReasonID"])
                        , (recordsReader["Name"].ToString())
                        , (recordsReader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)recordsReader["ModifiedDate"])
                        );
                    ObjList.Add(ScrapReasonObj);
                }

                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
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
        }//SelectWhere method...


        /// <summary>
        /// Reports whether ScrapReasonSelect yields any row for the key, using HasRows without
        /// reading. Exceptions are rethrown, and the error fields are left untouched.
        /// </summary>
        public bool IsExist(short ScrapReasonID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ScrapReasonSelect";

                Cmd.Parameters.AddWithValue("@ScrapReasonID", ScrapReasonID);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                SqlDataReader recordsReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!recordsReader.HasRows) return false;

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
        }//IsExist method...


        /// <summary>
        /// Saves every changed item, updating when its key exists and inserting otherwise, and
        /// returns the sum of the row counts of the items that succeeded. An object built with the
        /// parameterless constructor has key 0, so IsExist(0) decides its path. Items that return
        /// -1 are logged in InsertUpdateErrorList without stopping the loop. An exception from
        /// IsExist, or a null list, returns -1.
        /// </summary>
        public int InsertUpdate(List<ScrapReason> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int recordsAffected;
            int testRecordsAffected;

            try
            {
                recordsAffected = 0;

                foreach (ScrapReason obj in ObjList)
                {
                    // Unchanged items are skipped before any database call is made.
                    if (!obj.HasChanges) continue;

                    if (IsExist(obj.ScrapReasonID)) testRecordsAffected = Update(obj, UseTransaction, sqlTransaction);
                    else testRecordsAffected = Insert(obj, UseTransaction, sqlTransaction);

                    if (testRecordsAffected == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        // The error fields are captured straight after the failing call, before
                        // the next item overwrites them.
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else recordsAffected = recordsAffected + testRecordsAffected;

                }//For each...

                // These are cleared even when items failed, so per-item failures appear only in
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return recordsAffected;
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
        }//InsertUpdate method...

    }//class...
}
