/*
 * Reads and writes vendor address rows through stored procedures, following the same pattern as
 * the purchase order controller. Each instance has one shared connection and command, rebuilds
 * parameters on every call, and records failures in the public error fields instead of throwing
 * them, except from IsExist. A row is identified by the pair VendorID and AddressID, which Delete,
 * Select and IsExist pass together. Insert and Update send all four fields. InsertUpdate uses the
 * pair with IsExist to choose between Update and Insert for each changed object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace ElnoZa
{
    public class VendorAddressController
    {
        /// <summary>
        /// Reused by every method, so calls on one instance must not overlap. The write methods
        /// reset its connection and transaction in their finally blocks.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;


        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Filled only by InsertUpdate; created on its first failure and never cleared here.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        /// <summary>
        /// Binds the command to the controller's connection once. Later calls only swap it for a
        /// transaction's connection and restore it afterward.
        /// </summary>
        public VendorAddressController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }


        public int Insert(VendorAddress VendorAddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Runs on the transaction's connection when one is given, since a command can only
                // join a transaction on that transaction's connection.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "VendorAddressInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // Both key columns come from the caller. There is no output parameter, so the
                // object is not changed apart from its flag.
                Cmd.Parameters.AddWithValue("@VendorID", VendorAddressObj.VendorID);
                Cmd.Parameters.AddWithValue("@AddressID", VendorAddressObj.AddressID);
                Cmd.Parameters.AddWithValue("@AddressTypeID", VendorAddressObj.AddressTypeID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", VendorAddressObj.ModifiedDate);


                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();

                // Any positive count marks the object saved; 0 leaves it marked for a later
                // attempt.
                if (Result > 0)
                    VendorAddressObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return Result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Returns -1 so InsertUpdate can log this object in InsertUpdateErrorList.
                return -1;
            }
            finally
            {
                // Resetting the connection and clearing the transaction lets the select methods,
                // which never set them, run on the controller's own connection next.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        public int Update(VendorAddress VendorAddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unchanged object returns 0 without a database call.
            if (VendorAddressObj.HasChanges == false) return 0;
            int Result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "VendorAddressUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // All four fields are sent, including the two key columns that Delete and IsExist
                // use to identify a row.
                Cmd.Parameters.AddWithValue("@VendorID", VendorAddressObj.VendorID);
                Cmd.Parameters.AddWithValue("@AddressID", VendorAddressObj.AddressID);
                Cmd.Parameters.AddWithValue("@AddressTypeID", VendorAddressObj.AddressTypeID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", VendorAddressObj.ModifiedDate);


                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();

                // Only exactly one affected row clears the flag; 0 or several leave it set.
                if (Result == 1)
                    VendorAddressObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                
                return Result;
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

        public int Delete(VendorAddress VendorAddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "VendorAddressDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // Only the key pair is sent; the object's other fields are not passed.
                Cmd.Parameters.AddWithValue("@VendorID", VendorAddressObj.VendorID);
                Cmd.Parameters.AddWithValue("@AddressID", VendorAddressObj.AddressID);


                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();

                if (Result == 1)
                    VendorAddressObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return Result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // A failure returns 0 rather than -1, the same value as no deleted row, so
                // ErrorMessage must be checked to tell them apart.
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
        /// Builds a new VendorAddress per row, turning any NULL column into 0 or DateTime.MinValue.
        /// An empty result returns null without clearing the error fields.
        /// </summary>
        public List<VendorAddress> SelectAll()
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "VendorAddressSelectAll";

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                // With CloseConnection, the reader and connection share a lifetime; the finally
                // block's Cnn.Close ends both.
                SqlDataReader Reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!Reader.HasRows) return null;

                List<VendorAddress> VendorAddressList = new List<VendorAddress>();

                while (Reader.Read())
                {
                    VendorAddress VendorAddressObj = new VendorAddress(
                        ((Reader["VendorID"] == DBNull.Value) ? 0 : (int)Reader["VendorID"]),
                        ((Reader["AddressID"] == DBNull.Value) ? 0 : (int)Reader["AddressID"]),
                        ((Reader["AddressTypeID"] == DBNull.Value) ? 0 : (int)Reader["AddressTypeID"]),
                        ((Reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ModifiedDate"])
                        );

                    VendorAddressList.Add(VendorAddressObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return VendorAddressList;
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
        /// Takes both key parts and returns a list built like SelectAll's, or null when nothing
        /// matches or the query fails.
        /// </summary>
        public List<VendorAddress> Select( 
            int VendorID,
            int AddressID)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "VendorAddressSelect";

                Cmd.Parameters.AddWithValue("@VendorID", VendorID);
                Cmd.Parameters.AddWithValue("@AddressID", AddressID);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader Reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!Reader.HasRows) return null;

                List<VendorAddress> VendorAddressList = new List<VendorAddress>();

                while (Reader.Read())
                {
                    VendorAddress VendorAddressObj = new VendorAddress(
                        ((Reader["VendorID"] == DBNull.Value) ? 0 : (int)Reader["VendorID"]),
                        ((Reader["AddressID"] == DBNull.Value) ? 0 : (int)Reader["AddressID"]),
                        ((Reader["AddressTypeID"] == DBNull.Value) ? 0 : (int)Reader["AddressTypeID"]),
                        ((Reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ModifiedDate"])
                        );

                    VendorAddressList.Add(VendorAddressObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return VendorAddressList;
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
        /// Sends the expression as one string parameter and leaves its interpretation to the stored
        /// procedure. A failure and an empty result both return null.
        /// </summary>
        public List<VendorAddress> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "VendorAddressSelectWhere";

                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader Reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!Reader.HasRows) return null;

                List<VendorAddress> VendorAddressList = new List<VendorAddress>();

                while (Reader.Read())
                {
                    VendorAddress VendorAddressObj = new VendorAddress(
                        ((Reader["VendorID"] == DBNull.Value) ? 0 : (int)Reader["VendorID"]),
                        ((Reader["AddressID"] == DBNull.Value) ? 0 : (int)Reader["AddressID"]),
                        ((Reader["AddressTypeID"] == DBNull.Value) ? 0 : (int)Reader["AddressTypeID"]),
                        ((Reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ModifiedDate"])
                        );

                    VendorAddressList.Add(VendorAddressObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return VendorAddressList;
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
        /// Checks existence by running the select procedure for the key pair and testing HasRows,
        /// without reading the row. It sets neither the command's connection nor its transaction,
        /// so it uses whatever the write methods' finally blocks restored. Failures are rethrown
        /// rather than recorded.
        /// </summary>
        public Boolean IsExist(int VendorID,
            int AddressID)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "VendorAddressSelect";

                Cmd.Parameters.AddWithValue("@VendorID", VendorID);
                Cmd.Parameters.AddWithValue("@AddressID", AddressID);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader Reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!Reader.HasRows) return false;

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
        /// For each changed object, picks Update when the key pair already exists and Insert
        /// otherwise, then adds the affected-row count. For example, with two changed objects where
        /// the update returns 1 and the insert returns 1, the result is 2. If the insert instead
        /// returned -1, the result would be 1 and one ErrorObj would be added.
        /// </summary>
        public int InsertUpdate(List<VendorAddress> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0, EffectedRows = 0;
            try
            {
                foreach (VendorAddress Obj in ObjList)
                {

                    if (!(Obj.HasChanges))
                        continue;

                    // An exception from IsExist is caught by the outer handler, which stops the
                    // loop and returns -1; objects saved before that point stay saved.
                    if ((this.IsExist(Obj.VendorID,
            Obj.AddressID)))
                        Result = this.Update(Obj, UseTransaction, sqlTransaction);
                    else
                        Result = this.Insert(Obj, UseTransaction, sqlTransaction);

                    // Only -1 is treated as a failure; a 0 result adds nothing to the total and is
                    // not logged.
                    if (Result == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ElnoZa.ErrorObj>();

                        InsertUpdateErrorList.Add(
                            new ErrorObj(Obj, ErrorSource, ErrorMessage));
                    }
                    else
                        EffectedRows += Result;
                }

                // Clearing the fields after the loop means per-object failures are reported only
                // through InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;

                return EffectedRows;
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
