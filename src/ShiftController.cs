/*
 * Reads and writes shift rows through stored procedures, building Shift objects from reader rows
 * and turning Shift properties into procedure parameters. All methods share one connection and one
 * command held in fields, so calls on one instance must run one after another. Write methods
 * report failure through their return value and the ErrorSource and ErrorMessage fields rather
 * than by throwing. InsertUpdate ties them together: for each changed Shift it asks IsExist, then
 * calls Update or Insert, and collects per-object failures in InsertUpdateErrorList.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;

namespace ElnoZa
{
    public class ShiftController
    {
        /// <summary>
        /// Opened on demand by each method and closed in every finally block, so it is not left
        /// open between calls.
        /// </summary>
        SqlConnection Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");

        /// <summary>
        /// Reused by every method; the write methods put Connection and Transaction back in their
        /// finally blocks because the select methods and IsExist never set them.
        /// </summary>
        SqlCommand Cmd = new SqlCommand();

        //To store error details in the event of an exception.
        //This property will be set to null if no exception occured.
        public string ErrorSource;
        public string ErrorMessage;

        //Holds errors in InsertUpdate method. Should be read/check after every InsertUpdate method execution
        public List<ErrorObj> InsertUpdateErrorList;

        public ShiftController()
        {
            Cmd.Connection = Cnn;
        }

        //Accepts Shift Object and inserts it to database.
        public int Insert(Shift ShiftObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Returns the row count from ShiftInsert, or -1 after any exception, and writes the
            // key the procedure generates back into ShiftObj.
            int rowsAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // With UseTransaction true the command must run on the transaction's own
                // connection, so sqlTransaction must then be non-null or the method returns -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ShiftInsert";

                //Set the ADO.NET command's Transaction property
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;


                // A null Name is sent as DBNull, because a parameter whose value is a null
                // reference counts as not supplied to the procedure.
                Cmd.Parameters.AddWithValue("@Name", ShiftObj.Name == null ? (object)DBNull.Value : ShiftObj.Name);
                Cmd.Parameters.AddWithValue("@StartTime", ShiftObj.StartTime);
                Cmd.Parameters.AddWithValue("@EndTime", ShiftObj.EndTime);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ShiftObj.ModifiedDate);
                // The key is not sent in; it is declared TinyInt output, matching the byte type of
                // ShiftID, so the procedure can return the new value.
                Cmd.Parameters.Add("@ShiftID", SqlDbType.TinyInt).Direction = ParameterDirection.Output;

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                rowsAffected = Cmd.ExecuteNonQuery();
                // Assigning ShiftID goes through the property and sets HasChanges to true, so the
                // flag is cleared only on the next line; if no row was affected it stays true. A
                // DBNull output makes the cast throw and the method returns -1.
                ShiftObj.ShiftID = (byte)Cmd.Parameters["@ShiftID"].Value;
                if (rowsAffected > 0)
                    ShiftObj.HasChanges = false;

                //Set exception properties to null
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
                // Restoring Transaction and Connection keeps a later select or IsExist off the
                // caller's transaction connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        //Accepts Shift Object and updates the row in database.
        public int Update(Shift ShiftObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unchanged object returns 0 without a database call, the same value as a key that
            // matches no row.
            if (ShiftObj.HasChanges == false)
                return 0;
            else
            {
                int rowsAffected = 0;

                try
                {
                    Cmd.Parameters.Clear();
                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                    Cmd.CommandText = "ShiftUpdate";

                    //Set the ADO.NET command's Transaction property
                    if (UseTransaction)
                        Cmd.Transaction = sqlTransaction;


                    // The key picks the row; all other fields are sent whichever property was
                    // actually set.
                    Cmd.Parameters.AddWithValue("@ShiftID", ShiftObj.ShiftID);
                    Cmd.Parameters.AddWithValue("@Name", ShiftObj.Name == null ? (object)DBNull.Value : ShiftObj.Name);
                    Cmd.Parameters.AddWithValue("@StartTime", ShiftObj.StartTime);
                    Cmd.Parameters.AddWithValue("@EndTime", ShiftObj.EndTime);
                    Cmd.Parameters.AddWithValue("@ModifiedDate", ShiftObj.ModifiedDate);

                    if (Cnn.State != ConnectionState.Open)
                        Cnn.Open();

                    rowsAffected = Cmd.ExecuteNonQuery();
                    // Only exactly one affected row marks the object saved; 0, when no row has
                    // this ShiftID, leaves HasChanges true.
                    if (rowsAffected == 1)
                        ShiftObj.HasChanges = false;

                    //Set exception properties to null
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
        }

        //Accepts Shift Object and Deletes the row in database.
        public int Delete(Shift ShiftObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ShiftDelete";

                //Set the ADO.NET command's Transaction property
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;


                Cmd.Parameters.AddWithValue("@ShiftID", ShiftObj.ShiftID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                rowsAffected = Cmd.ExecuteNonQuery();
                // A deleted object is marked clean, so a later InsertUpdate skips it.
                if (rowsAffected == 1)
                    ShiftObj.HasChanges = false;

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return rowsAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // An exception gives 0 here, the same as a key with no row; ErrorMessage is
                // non-null only in the exception case.
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        //Selects all Shift objects.
        public List<Shift> SelectAll()
        {
            try
            {
                // Runs on the owned connection outside any transaction, because the write methods
                // always restore the command in finally.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ShiftSelectAll";

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader dr;

                // CloseConnection ties the connection to the reader; all rows are copied into the
                // list before finally closes it, so the returned objects do not depend on it.
                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // No rows gives null rather than an empty list, and the error fields are not reset
                // on this path, so callers need a null check before iterating.
                if (dr.HasRows == false)
                    return null;

                List<Shift> ShiftList = new List<Shift>();
                Shift ShiftObj;

                while (dr.Read())
                {

                    // DBNull dates become DateTime.MinValue and Name goes through ToString, so
                    // none of them comes back null; ShiftID is unboxed straight to byte, so a
                    // DBNull there throws and the whole call returns null.
                    ShiftObj = new Shift((byte)dr["ShiftID"], dr["Name"].ToString(), (dr["StartTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["StartTime"]), (dr["EndTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["EndTime"]), (dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));

                    ShiftList.Add(ShiftObj);
                }

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return ShiftList;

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

        //Selects specific Shift object based on primary key.
        public List<Shift> Select(Byte ShiftID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ShiftSelect";


                Cmd.Parameters.AddWithValue("@ShiftID", ShiftID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader dr;

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (dr.HasRows == false)
                    return null;

                List<Shift> ShiftList = new List<Shift>();
                Shift ShiftObj;

                while (dr.Read())
                {

                    ShiftObj = new Shift((byte)dr["ShiftID"], dr["Name"].ToString(), (dr["StartTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["StartTime"]), (dr["EndTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["EndTime"]), (dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));

                    ShiftList.Add(ShiftObj);
                }

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return ShiftList;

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

        //Selects specific Shift object(s) based on WHERE expression.
        public List<Shift> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ShiftSelectWhere";

                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader dr;

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (dr.HasRows == false)
                    return null;

                List<Shift> ShiftList = new List<Shift>();
                Shift ShiftObj;

                while (dr.Read())
                {

                    ShiftObj = new Shift((byte)dr["ShiftID"], dr["Name"].ToString(), (dr["StartTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["StartTime"]), (dr["EndTime"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["EndTime"]), (dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));

                    ShiftList.Add(ShiftObj);
                }

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return ShiftList;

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

        //Returns True if Shift with ShiftID exists.
        public bool IsExist(Byte ShiftID)
        {
            // Runs the same ShiftSelect procedure as Select but only checks whether a row came
            // back; unlike the other methods it lets exceptions propagate.
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "ShiftSelect";


                Cmd.Parameters.AddWithValue("@ShiftID", ShiftID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader dr;
                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (dr.HasRows == false)
                    return false;
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Cnn.Close();
            }
        }

        //Insert or Update an Shift object in the list.
        public int InsertUpdate(List<Shift> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;
            int rowsAffected1 = 0;

            try
            {
                // Example: three changed shifts where the first is inserted (1), the second's
                // update throws (-1) and the third is updated (1) return 2 and add one entry to
                // InsertUpdateErrorList.
                foreach (Shift ShiftObj in ObjList)
                {
                    //do our InsertUpdate logic if object ChangeStatus is true
                    if (ShiftObj.HasChanges == false)
                        continue;

                    // A Shift built with the parameterless constructor has key 0, so it goes to
                    // Insert unless a row with key 0 exists. The lookup runs on the owned
                    // connection, not inside sqlTransaction.
                    if (IsExist(ShiftObj.ShiftID))
                        rowsAffected = Update(ShiftObj, UseTransaction, sqlTransaction);
                    else
                        rowsAffected = Insert(ShiftObj, UseTransaction, sqlTransaction);

                    if (rowsAffected == -1)
                    {
                        // The list is created on the first failure and only appended to, so
                        // entries from earlier calls stay until a caller clears it.
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();

                        // ErrorSource and ErrorMessage still hold the failed call's details here,
                        // because they are reset only after a success.
                        InsertUpdateErrorList.Add(new ErrorObj(ShiftObj, ErrorSource, ErrorMessage));
                    }
                    else
                        rowsAffected1 += rowsAffected;

                }

                //Set exception properties to null
                ErrorSource = null;
                // Reset after the loop, so a run with recorded failures still ends with null error
                // fields; those failures are only in InsertUpdateErrorList.
                ErrorMessage = null;

                return rowsAffected1;
            }
            catch (Exception ex)
            {
                // An exception from IsExist or a null ObjList lands here; objects already written
                // stay written and the partial count is lost.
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
