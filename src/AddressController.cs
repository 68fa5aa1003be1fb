/*
 * Reads and writes Address rows through stored procedures, reusing one connection and one command
 * in every method. Insert, Update and Delete can join a caller's SqlTransaction by running on that
 * transaction's connection, and each of them points the command back at the controller's own
 * connection in finally. Failures are caught and reported through a return code plus the public
 * ErrorSource and ErrorMessage fields, which a successful call resets to null. InsertUpdate drives
 * the other methods object by object: HasChanges skips clean objects, IsExist chooses between
 * Update and Insert, and failures are gathered in InsertUpdateErrorList.
 */
namespace ElnoZa
{
    //
    // Lazy Framework 2 CodeGenerator
    // Date - 06/04/2025 19:40:00
    // AddressController.cs
    //
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System;
    public class AddressController
    {
        #region Attributes
        /// <summary>
        /// Shared by every method, which clears the parameters and resets the command type and text
        /// before each call, so one instance can serve only one call at a time.
        /// </summary>
        private SqlConnection Cnn;
        private SqlCommand Cmd;
        /// <summary>
        /// ErrorSource and ErrorMessage describe the most recent failure. Paths that return early
        /// (Update with no changes, reads that find no rows) leave them as the previous call set
        /// them.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Stays null until InsertUpdate records its first failure. After that, entries are only
        /// appended; nothing in this class removes them, so the list accumulates across calls.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        #endregion

        #region Constructor
        public AddressController()
        {
            // Connects to the elnoza database on the local default server instance with Windows
            // integrated security.
            Cnn = new SqlConnection(@"Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            // This is the default connection. Each write method restores it in its finally block,
            // and the read methods run on whatever connection the command holds, which is this
            // one.
            Cmd.Connection = Cnn;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Insert a record in Address Table
        /// </summary>
        /// <parameters>
        /// AddressLine1 - System.String 
        /// AddressLine2 - System.String 
        /// City - System.String 
        /// StateProvinceID - System.Int32 
        /// PostalCode - System.String 
        /// rowguid - System.Guid 
        /// ModifiedDate - System.DateTime 
        /// </parameters>
        public int Insert(Address AddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int res = 0;
            try
            {
                //set the query parameters here
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                // A command enlisted in a transaction must use that transaction's connection, so
                // the caller's connection is borrowed here instead of Cnn.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "AddressInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // A null string becomes DBNull, because a parameter whose value is a plain null is
                // treated as having no value and the procedure call fails. For example,
                // AddressLine2 = null is stored as NULL.
                Cmd.Parameters.AddWithValue("@AddressLine1", AddressObj.AddressLine1 != null ? AddressObj.AddressLine1 : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@AddressLine2", AddressObj.AddressLine2 != null ? AddressObj.AddressLine2 : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@City", AddressObj.City != null ? AddressObj.City : (object)DBNull.Value);
                // Value-type fields cannot be null and are sent as they are, so an unset
                // StateProvinceID goes to the procedure as 0.
                Cmd.Parameters.AddWithValue("@StateProvinceID", AddressObj.StateProvinceID);
                Cmd.Parameters.AddWithValue("@PostalCode", AddressObj.PostalCode != null ? AddressObj.PostalCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid", AddressObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", AddressObj.ModifiedDate);
                // The procedure fills this output parameter with the new row's ID, and the ID is
                // read back after execution.
                Cmd.Parameters.Add("@AddressID", SqlDbType.Int).Direction = ParameterDirection.Output;

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                // res holds the number of rows affected, as reported by the procedure.
                res = Cmd.ExecuteNonQuery();
                // The ID must be stored before HasChanges is cleared, because this setter raises
                // the flag. For example, if the insert reports 1 row, the ID is stored (flag true)
                // and then the check below clears the flag.
                AddressObj.AddressID = (int)Cmd.Parameters["@AddressID"].Value;
                if (res > 0)
                    AddressObj.HasChanges = false;
                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                // The error fields are reset only after the insert has gone through, so after a
                // success they read null.
                ErrorMessage = null;
                return res;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // -1 is the failure code, and InsertUpdate tests for exactly this value.
                return -1;
            }
            finally
            {
                // Closing the connection, dropping the transaction and pointing the command back
                // at Cnn ensures that a later call without a transaction does not inherit the
                // borrowed connection or transaction.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;


            }
        }

        /// <summary>
        /// Update a record in Address Table
        /// </summary>
        /// <parameters>
        /// AddressObj - Address 
        /// </parameters>
        public int Update(Address AddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // A clean object returns 0 without reaching the database, and the error fields stay
            // untouched. InsertUpdate adds this 0 to its total.
            if (!AddressObj.HasChanges)
                return 0;

            int res = 0;
            try
            {
                //set the query parameters here
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "AddressUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // AddressID selects the row to change; every other column is sent in full and
                // overwrites the stored value.
                Cmd.Parameters.AddWithValue("@AddressID", AddressObj.AddressID);
                Cmd.Parameters.AddWithValue("@AddressLine1", AddressObj.AddressLine1 != null ? AddressObj.AddressLine1 : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@AddressLine2", AddressObj.AddressLine2 != null ? AddressObj.AddressLine2 : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@City", AddressObj.City != null ? AddressObj.City : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@StateProvinceID", AddressObj.StateProvinceID);
                Cmd.Parameters.AddWithValue("@PostalCode", AddressObj.PostalCode != null ? AddressObj.PostalCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid", AddressObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", AddressObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                res = Cmd.ExecuteNonQuery();
                // The flag is cleared only when exactly one row changed. If the ID matches no row,
                // res is 0 and the object stays marked as changed.
                if (res == 1)
                    AddressObj.HasChanges = false;
                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return res;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Same -1 failure code as Insert, so InsertUpdate handles both the same way.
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
        /// Deletes a record in Address Table
        /// </summary>
        /// <parameters>
        /// AddressObj - Address
        /// </parameters>
        public int Delete(Address AddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int res = 0;
            try
            {
                //set the query parameters here
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "AddressDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // Only the ID is sent, so an object built with the one-argument constructor is
                // enough.
                Cmd.Parameters.AddWithValue("@AddressID", AddressObj.AddressID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();


                res = Cmd.ExecuteNonQuery();
                // The flag is cleared only when exactly one row was deleted.
                if (res == 1)
                    AddressObj.HasChanges = false;
                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;


                return res;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // A failure returns 0, the same value as deleting no row. Only a non-null
                // ErrorMessage tells the two cases apart.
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
        /// gets all records in Address Table
        /// </summary>
        /// <returns>
        /// Address
        /// </returns>
        public List<Address> SelectAll()
        {
            // Returns a list of all rows, or null when there are no rows or the call fails.
            try
            {
                //set the query parameters here
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "AddressSelectAll";

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                // CloseConnection ties the connection's lifetime to the reader. The finally block
                // also closes Cnn on every path, including the early returns.
                SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // When there are no rows, the result is null rather than an empty list, and the
                // error fields are not reset.
                if (!rdr.HasRows)
                    return null;
                List<Address> AddressList = new List<Address>();

                // Each row is mapped with the full constructor, so every object starts clean. NULL
                // in AddressLine1, City or PostalCode becomes "" through ToString, while NULL in
                // AddressLine2 stays null through as. NULL numbers become 0, a NULL rowguid
                // becomes Guid.Empty, and a NULL date becomes DateTime.MinValue. A NULL City read
                // here is therefore written back by Update as an empty string, not NULL.
                while (rdr.Read())
                {
                    //Object Construction
                    Address t = new Address(
                    rdr["AddressID"] == DBNull.Value ? 0 : (System.Int32)rdr["AddressID"],
                    rdr["AddressLine1"].ToString(),
                    rdr["AddressLine2"] as string,
                    rdr["City"].ToString(),
                    rdr["StateProvinceID"] == DBNull.Value ? 0 : (System.Int32)rdr["StateProvinceID"],
                    rdr["PostalCode"].ToString(),
                    rdr["rowguid"] == DBNull.Value ? Guid.Empty : (System.Guid)rdr["rowguid"],
                    rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)rdr["ModifiedDate"]
                    );
                    AddressList.Add(t);
                }

                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return AddressList;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Failure also yields null, so a caller must check ErrorMessage to tell it from an
                // empty result.
                return null;
            }
            finally
            {

                Cnn.Close();
            }
        }

        /// <summary>
        /// gets a Address from Address Table
        /// </summary>
        /// <returns>
        /// Address
        /// </returns>
        public List<Address> Select(int AddressID)
        {
            try
            {
                //set the query parameters here
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "AddressSelect";
                Cmd.Parameters.AddWithValue("@AddressID", AddressID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!rdr.HasRows)
                    return null;
                List<Address> AddressList = new List<Address>();

                while (rdr.Read())
                {
                    //Object Construction
                    Address t = new Address(
                    rdr["AddressID"] == DBNull.Value ? 0 : (System.Int32)rdr["AddressID"],
                    rdr["AddressLine1"].ToString(),
                    rdr["AddressLine2"] as string,
                    rdr["City"].ToString(),
                    rdr["StateProvinceID"] == DBNull.Value ? 0 : (System.Int32)rdr["StateProvinceID"],
                    rdr["PostalCode"].ToString(),
                    rdr["rowguid"] == DBNull.Value ? Guid.Empty : (System.Guid)rdr["rowguid"],
                    rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)rdr["ModifiedDate"]
                    );
                    AddressList.Add(t);
                }

                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return AddressList;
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
        /// gets all records in Address Table
        /// </summary>
        /// <returns>
        /// Address
        /// </returns>
        public List<Address> SelectWhere(string whereExpression)
        {
            try
            {
                //set the query parameters here
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "AddressSelectWhere";
                // The expression is passed unchanged as a parameter value; this method does not
                // filter or alter it itself.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!rdr.HasRows)
                    return null;
                List<Address> AddressList = new List<Address>();

                while (rdr.Read())
                {
                    //Object Construction
                    Address t = new Address(
                    rdr["AddressID"] == DBNull.Value ? 0 : (System.Int32)rdr["AddressID"],
                    rdr["AddressLine1"].ToString(),
                    rdr["AddressLine2"] as string,
                    rdr["City"].ToString(),
                    rdr["StateProvinceID"] == DBNull.Value ? 0 : (System.Int32)rdr["StateProvinceID"],
                    rdr["PostalCode"].ToString(),
                    rdr["rowguid"] == DBNull.Value ? Guid.Empty : (System.Guid)rdr["rowguid"],
                    rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)rdr["ModifiedDate"]
                    );
                    AddressList.Add(t);
                }

                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return AddressList;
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
        /// Runs the same AddressSelect procedure as Select and reports only whether any row came
        /// back. It always uses the controller's own connection without a transaction, and it
        /// rethrows exceptions instead of setting the error fields.
        /// </summary>
        public bool IsExist(int AddressID)
        {
            try
            {
                //set the query parameters here
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "AddressSelect";
                Cmd.Parameters.AddWithValue("@AddressID", AddressID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!rdr.HasRows)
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
        /// Saves every changed object and returns the sum of the affected-row counts from the
        /// successful calls. For example, with three changed objects where two writes affect 1 row
        /// each and one fails, the result is 2 and one ErrorObj is added.
        /// </summary>
        public int InsertUpdate(List<Address> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int returnValue = 0;
            int res = 0;
            try
            {
                foreach (Address obj in ObjList)
                {
                    // Clean objects are skipped before any database call, so they count for
                    // nothing in the total.
                    if (!obj.HasChanges)
                        continue;

                    //Insert Record if Not Exist, else Update it.
                    if (IsExist(obj.AddressID))
                        returnValue = Update(obj, UseTransaction, sqlTransaction);
                    else returnValue = Insert(obj, UseTransaction, sqlTransaction);

                    // -1 is the failure code from Insert or Update. The ErrorObj captures the
                    // object together with the error fields that the failing call has just set.
                    if (returnValue == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));

                    }
                    else res += returnValue;
                }

                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                // The error fields are reset even when some objects failed, so per-object failures
                // are available only in InsertUpdateErrorList.
                ErrorMessage = null;

                return res;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // An exception from IsExist lands here and ends the loop; objects processed before
                // it keep whatever writes they already made.
                return -1;
            }
            finally
            {

                Cnn.Close();
            }
        }
        #endregion

    }

}
