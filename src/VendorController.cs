/*
 * Maps Vendor objects to and from stored procedures on one SQL Server connection, following the
 * same pattern as the shipping-method controller. Insert, Update and Delete run one procedure
 * each, optionally inside a caller's transaction, then reset the shared command. The select
 * methods build Vendor lists from reader rows. InsertUpdate uses IsExist to route each changed
 * vendor to Update or Insert and records failures in InsertUpdateErrorList. Failures set
 * ErrorSource and ErrorMessage and return a sentinel value, except in IsExist, which rethrows.
 */
namespace ElnoZa
{
    using System;

    public class VendorController
    {
        /// <summary>
        /// One connection and one command serve every method, and each method resets the command's
        /// type, text and parameters first, so a single instance handles one call at a time.
        /// </summary>
        private System.Data.SqlClient.SqlConnection Cnn;
        private System.Data.SqlClient.SqlCommand Cmd;

        /// <summary>
        /// Describe only the last call: set from the exception on failure, nulled on success.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failed item in InsertUpdate and only ever appended to here.
        /// </summary>
        public System.Collections.Generic.List<ErrorObj> InsertUpdateErrorList;

        public VendorController()
        {
            // Local default SQL Server instance with Windows authentication; opened lazily by each
            // method.
            this.Cnn = new System.Data.SqlClient.SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            this.Cmd = new System.Data.SqlClient.SqlCommand();
            this.Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Runs the insert procedure and returns its row count, or -1 on any exception.
        /// AccountNumber, Name and PurchasingWebServiceURL are sent as DBNull when null.
        /// CreditRating, both flags and ModifiedDate are sent as they are.
        /// </summary>
        public int Insert(Vendor VendorObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                this.Cmd.Parameters.Clear();

                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // With UseTransaction true, a null sqlTransaction throws here and the method
                // returns -1.
                this.Cmd.Connection = UseTransaction ? sqlTransaction.Connection : this.Cnn;
                this.Cmd.CommandText = "VendorInsert";

                if (UseTransaction) this.Cmd.Transaction = sqlTransaction;

				this.Cmd.Parameters.AddWithValue("@AccountNumber", VendorObj.AccountNumber != null ? VendorObj.AccountNumber : (object)System.DBNull.Value);
				this.Cmd.Parameters.AddWithValue("@Name", VendorObj.Name != null ? VendorObj.Name : (object)System.DBNull.Value);
				this.Cmd.Parameters.AddWithValue("@CreditRating", VendorObj.CreditRating);
				this.Cmd.Parameters.AddWithValue("@PreferredVendorStatus", VendorObj.PreferredVendorStatus);
				this.Cmd.Parameters.AddWithValue("@ActiveFlag", VendorObj.ActiveFlag);
				this.Cmd.Parameters.AddWithValue("@PurchasingWebServiceURL", VendorObj.PurchasingWebServiceURL != null ? VendorObj.PurchasingWebServiceURL : (object)System.DBNull.Value);
				this.Cmd.Parameters.AddWithValue("@ModifiedDate", VendorObj.ModifiedDate);
				// The generated key comes back through this output parameter and is cast to int
				// after execution; a DBNull value makes that cast throw and the method return -1.
				this.Cmd.Parameters.Add("@VendorID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                result = this.Cmd.ExecuteNonQuery();
                VendorObj.VendorID = (int)this.Cmd.Parameters["@VendorID"].Value;

                // Any positive count clears the flag here, whereas Update and Delete require
                // exactly 1.
                if (result > 0) VendorObj.HasChanges = false;
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return result;
            }
            catch (Exception ex)
            {
                this.ErrorSource = ex.Source;
                this.ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Closes the connection and returns Cmd to the controller's own connection with no
                // transaction, on success or failure, before the next method runs.
                this.Cnn.Close();
                this.Cmd.Transaction = null;
                this.Cmd.Connection = this.Cnn;
            }
        }

        /// <summary>
        /// Skips the database and returns 0 when the vendor has no changes. Otherwise it updates
        /// the row matching VendorID and returns the count, or -1 on error.
        /// </summary>
        public int Update(Vendor VendorObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            if (!VendorObj.HasChanges) return 0;
            int result = 0;
            try
            {
                this.Cmd.Parameters.Clear();

                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Connection = UseTransaction ? sqlTransaction.Connection : this.Cnn;
                this.Cmd.CommandText = "VendorUpdate";

                if (UseTransaction) this.Cmd.Transaction = sqlTransaction;

				this.Cmd.Parameters.AddWithValue("@VendorID", VendorObj.VendorID);
				this.Cmd.Parameters.AddWithValue("@AccountNumber", VendorObj.AccountNumber != null ? VendorObj.AccountNumber : (object)System.DBNull.Value);
				this.Cmd.Parameters.AddWithValue("@Name", VendorObj.Name != null ? VendorObj.Name : (object)System.DBNull.Value);
				this.Cmd.Parameters.AddWithValue("@CreditRating", VendorObj.CreditRating);
				this.Cmd.Parameters.AddWithValue("@PreferredVendorStatus", VendorObj.PreferredVendorStatus);
				this.Cmd.Parameters.AddWithValue("@ActiveFlag", VendorObj.ActiveFlag);
				this.Cmd.Parameters.AddWithValue("@PurchasingWebServiceURL", VendorObj.PurchasingWebServiceURL != null ? VendorObj.PurchasingWebServiceURL : (object)System.DBNull.Value);
				this.Cmd.Parameters.AddWithValue("@ModifiedDate", VendorObj.ModifiedDate);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                result = this.Cmd.ExecuteNonQuery();

                // A count of 0, meaning no row with this VendorID, leaves HasChanges true.
                if (result == 1) VendorObj.HasChanges = false;
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return result;
            }
            catch (Exception ex)
            {
                this.ErrorSource = ex.Source;
                this.ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                this.Cnn.Close();
                this.Cmd.Transaction = null;
                this.Cmd.Connection = this.Cnn;
            }
        }
        /// <summary>
        /// Failure returns 0 here, not -1, so a failed delete and one that matched no row differ
        /// only in whether ErrorMessage is set.
        /// </summary>
        public int Delete(Vendor VendorObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                this.Cmd.Parameters.Clear();

                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Connection = UseTransaction ? sqlTransaction.Connection : this.Cnn;
                this.Cmd.CommandText = "VendorDelete";

                if (UseTransaction) this.Cmd.Transaction = sqlTransaction;

				this.Cmd.Parameters.AddWithValue("@VendorID", VendorObj.VendorID);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                result = this.Cmd.ExecuteNonQuery();

                // After a one-row delete the object counts as unchanged, so InsertUpdate would
                // pass over it.
                if (result == 1) VendorObj.HasChanges = false;
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return result;
            }
            catch (Exception ex)
            {
                this.ErrorSource = ex.Source;
                this.ErrorMessage = ex.Message;
                return 0;
            }
            finally
            {
                this.Cnn.Close();
                this.Cmd.Transaction = null;
                this.Cmd.Connection = this.Cnn;
            }
        }
        /// <summary>
        /// Returns null for an empty result and for an error alike; otherwise returns one Vendor
        /// per row, each built with HasChanges false.
        /// </summary>
        public System.Collections.Generic.List<Vendor> SelectAll()
        {
            try
            {
                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Parameters.Clear();
                this.Cmd.CommandText = "VendorSelectAll";

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                // The reader closes Cnn when it is closed, and the finally block closes Cnn as
                // well.
                System.Data.SqlClient.SqlDataReader reader = this.Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                System.Collections.Generic.List<Vendor> VendorObjList = new System.Collections.Generic.List<Vendor>();
                while (reader.Read())
                {
                    // VendorID and ModifiedDate fall back to 0 and DateTime.MinValue on NULL.
                    // CreditRating, PreferredVendorStatus and ActiveFlag are cast directly, so a
                    // NULL in any row throws and the whole call returns null with the error
                    // recorded. PurchasingWebServiceURL uses as string, so NULL becomes null,
                    // while AccountNumber and Name go through ToString and become empty strings.
                    Vendor VendorObj = new Vendor
                    (
					 (reader["VendorID"] == System.DBNull.Value ? 0 : (int)reader["VendorID"])
					, reader["AccountNumber"].ToString()
					, reader["Name"].ToString()
					, (byte)reader["CreditRating"]
					, (bool)reader["PreferredVendorStatus"]
					, (bool)reader["ActiveFlag"]
					, reader["PurchasingWebServiceURL"] as string
					, (reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"])
                    );
                    VendorObjList.Add(VendorObj);
                }
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return VendorObjList;
            }
            catch (Exception ex)
            {
                this.ErrorSource = ex.Source;
                this.ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                this.Cnn.Close();
            }
        }

        public System.Collections.Generic.List<Vendor> Select(int VendorID)
        {
            try
            {
                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Parameters.Clear();
                this.Cmd.CommandText = "VendorSelect";
                this.Cmd.Parameters.AddWithValue("@VendorID", VendorID);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                System.Data.SqlClient.SqlDataReader reader = this.Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                System.Collections.Generic.List<Vendor> VendorObjList = new System.Collections.Generic.List<Vendor>();
                while (reader.Read())
                {
                    Vendor VendorObj = new Vendor
                    (
					 (reader["VendorID"] == System.DBNull.Value ? 0 : (int)reader["VendorID"])
					, reader["AccountNumber"].ToString()
					, reader["Name"].ToString()
					, (byte)reader["CreditRating"]
					, (bool)reader["PreferredVendorStatus"]
					, (bool)reader["ActiveFlag"]
					, reader["PurchasingWebServiceURL"] as string
					, (reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"])
                    );
                    VendorObjList.Add(VendorObj);
                }
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return VendorObjList;
            }
            catch (Exception ex)
            {
                this.ErrorSource = ex.Source;
                this.ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                this.Cnn.Close();
            }
        }

        public System.Collections.Generic.List<Vendor> SelectWhere(string whereExpression)
        {
            try
            {
                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Parameters.Clear();
                this.Cmd.CommandText = "VendorSelectWhere";
                this.Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                System.Data.SqlClient.SqlDataReader reader = this.Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                System.Collections.Generic.List<Vendor> VendorObjList = new System.Collections.Generic.List<Vendor>();
                while (reader.Read())
                {
                    Vendor VendorObj = new Vendor
                    (
					 (reader["VendorID"] == System.DBNull.Value ? 0 : (int)reader["VendorID"])
					, reader["AccountNumber"].ToString()
					, reader["Name"].ToString()
					, (byte)reader["CreditRating"]
					, (bool)reader["PreferredVendorStatus"]
					, (bool)reader["ActiveFlag"]
					, reader["PurchasingWebServiceURL"] as string
					, (reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"])
                    );
                    VendorObjList.Add(VendorObj);
                }
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return VendorObjList;
            }
            catch (Exception ex)
            {
                this.ErrorSource = ex.Source;
                this.ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                this.Cnn.Close();
            }
        }
        
        /// <summary>
        /// True when the single-row select procedure returns at least one row. It leaves Cmd's
        /// connection and transaction as the previous finally block set them, so it queries on the
        /// controller's own connection. Exceptions are rethrown, not recorded.
        /// </summary>
        public bool IsExist(int VendorID)
        {
            try
            {
                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Parameters.Clear();
                this.Cmd.CommandText = "VendorSelect";
                this.Cmd.Parameters.AddWithValue("@VendorID", VendorID);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                System.Data.SqlClient.SqlDataReader reader = this.Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!reader.HasRows) return false;
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.Cnn.Close();
            }
        }

        /// <summary>
        /// Saves every changed vendor in ObjList and returns the sum of successful row counts. Each
        /// -1 from Insert or Update adds an ErrorObj and the loop continues. Example: two changed
        /// vendors, one updated (1) and one failed insert (-1), return 1 with one ErrorObj added.
        /// </summary>
        public int InsertUpdate(System.Collections.Generic.List<Vendor> ObjList, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int RowResult = 0;
            int result = 0;
            try
            {
                foreach (Vendor ObjItem in ObjList)
                {
                    if (!ObjItem.HasChanges) continue;

                    // A vendor whose VendorID matches no row, such as a new one with ID 0, is
                    // inserted and receives its generated ID.
                    if (IsExist(ObjItem.VendorID))
                    {
                        RowResult = Update(ObjItem, UseTransaction, sqlTransaction);
                    }
                    else
                    {
                        RowResult = Insert(ObjItem, UseTransaction, sqlTransaction);
                    }

                    // The failing call left its ErrorSource and ErrorMessage in place, and those
                    // values are copied into the ErrorObj.
                    if (RowResult == -1)
                    {
                        if (this.InsertUpdateErrorList == null) this.InsertUpdateErrorList = new System.Collections.Generic.List<ErrorObj>();
                        this.InsertUpdateErrorList.Add(new ErrorObj(ObjItem, this.ErrorSource, this.ErrorMessage));
                    }
                    else result = result + RowResult;
                }
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return result;
            }
            catch (Exception ex)
            {
                // An exception from IsExist or a null ObjList ends the loop; vendors already saved
                // stay saved as far as this method is concerned, and -1 is returned.
                this.ErrorSource = ex.Source;
                this.ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                this.Cnn.Close();
            }
        }
    }
}
