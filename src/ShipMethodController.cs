/*
 * Maps ShipMethod objects to and from stored procedures on one SQL Server connection. Insert,
 * Update and Delete each run one procedure and return a row count. They can join a caller's
 * transaction, and afterwards always reset the shared command to the controller's own connection.
 * The select methods turn reader rows into ShipMethod lists. InsertUpdate walks a list, uses
 * IsExist to choose between Update and Insert for each changed item, and collects failures in
 * InsertUpdateErrorList. Errors are reported through ErrorSource and ErrorMessage rather than
 * thrown, except by IsExist.
 */
namespace ElnoZa
{
    using System;

    public class ShipMethodController
    {
        /// <summary>
        /// Every method shares this one connection and command and resets CommandType, CommandText
        /// and Parameters before use, so calls on one instance must not overlap.
        /// </summary>
        private System.Data.SqlClient.SqlConnection Cnn;
        private System.Data.SqlClient.SqlCommand Cmd;

        /// <summary>
        /// Filled from the caught exception when a method fails and reset to null when one
        /// succeeds, so they describe only the most recent call.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// InsertUpdate creates this on the first failed item and appends to it afterwards; nothing
        /// here clears it, so entries build up across calls.
        /// </summary>
        public System.Collections.Generic.List<ErrorObj> InsertUpdateErrorList;

        public ShipMethodController()
        {
            // Points at the local default SQL Server instance with Windows authentication; the
            // connection opens only when a method needs it.
            this.Cnn = new System.Data.SqlClient.SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            this.Cmd = new System.Data.SqlClient.SqlCommand();
            this.Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Runs the insert procedure, copies the generated ID from the output parameter back into
        /// the object, and returns the affected row count, or -1 when anything throws.
        /// </summary>
        public int Insert(ShipMethod ShipMethodObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                this.Cmd.Parameters.Clear();

                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // When UseTransaction is true, sqlTransaction must be non-null; a null throws
                // here, lands in the catch and yields -1.
                this.Cmd.Connection = UseTransaction ? sqlTransaction.Connection : this.Cnn;
                this.Cmd.CommandText = "ShipMethodInsert";

                if (UseTransaction) this.Cmd.Transaction = sqlTransaction;

				this.Cmd.Parameters.AddWithValue("@Name", ShipMethodObj.Name != null ? ShipMethodObj.Name : (object)System.DBNull.Value);
				this.Cmd.Parameters.AddWithValue("@ShipBase", ShipMethodObj.ShipBase);
				this.Cmd.Parameters.AddWithValue("@ShipRate", ShipMethodObj.ShipRate);
				this.Cmd.Parameters.AddWithValue("@rowguid", ShipMethodObj.rowguid);
				this.Cmd.Parameters.AddWithValue("@ModifiedDate", ShipMethodObj.ModifiedDate);
				// The procedure must assign @ShipMethodID; if it comes back DBNull, the int cast
				// two lines below throws and Insert returns -1.
				this.Cmd.Parameters.Add("@ShipMethodID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;

                // Opens the controller's own connection only if it is not already open.
                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                result = this.Cmd.ExecuteNonQuery();
                ShipMethodObj.ShipMethodID = (int)this.Cmd.Parameters["@ShipMethodID"].Value;

                // Any positive count counts as saved, while Update and Delete require exactly 1.
                if (result > 0) ShipMethodObj.HasChanges = false;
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
                // Runs on success and failure alike: it closes the connection and puts Cmd back on
                // the controller's own connection with no transaction, so the next call, including
                // IsExist inside InsertUpdate, starts from that state.
                this.Cnn.Close();
                this.Cmd.Transaction = null;
                this.Cmd.Connection = this.Cnn;
            }
        }

        /// <summary>
        /// Returns 0 without touching the database when the object has no changes. Otherwise it
        /// runs the update procedure keyed by ShipMethodID and returns the row count, or -1 on
        /// error.
        /// </summary>
        public int Update(ShipMethod ShipMethodObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            if (!ShipMethodObj.HasChanges) return 0;
            int result = 0;
            try
            {
                this.Cmd.Parameters.Clear();

                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Connection = UseTransaction ? sqlTransaction.Connection : this.Cnn;
                this.Cmd.CommandText = "ShipMethodUpdate";

                if (UseTransaction) this.Cmd.Transaction = sqlTransaction;

				this.Cmd.Parameters.AddWithValue("@ShipMethodID", ShipMethodObj.ShipMethodID);
				this.Cmd.Parameters.AddWithValue("@Name", ShipMethodObj.Name != null ? ShipMethodObj.Name : (object)System.DBNull.Value);
				this.Cmd.Parameters.AddWithValue("@ShipBase", ShipMethodObj.ShipBase);
				this.Cmd.Parameters.AddWithValue("@ShipRate", ShipMethodObj.ShipRate);
				this.Cmd.Parameters.AddWithValue("@rowguid", ShipMethodObj.rowguid);
				this.Cmd.Parameters.AddWithValue("@ModifiedDate", ShipMethodObj.ModifiedDate);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                result = this.Cmd.ExecuteNonQuery();

                // Only a count of exactly 1 clears the flag, so 0 (no row with that ID) leaves the
                // object marked changed.
                if (result == 1) ShipMethodObj.HasChanges = false;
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
        /// On error this returns 0, the same value as when no row matched, so only a non-null
        /// ErrorMessage tells the two apart.
        /// </summary>
        public int Delete(ShipMethod ShipMethodObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                this.Cmd.Parameters.Clear();

                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Connection = UseTransaction ? sqlTransaction.Connection : this.Cnn;
                this.Cmd.CommandText = "ShipMethodDelete";

                if (UseTransaction) this.Cmd.Transaction = sqlTransaction;

				this.Cmd.Parameters.AddWithValue("@ShipMethodID", ShipMethodObj.ShipMethodID);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                result = this.Cmd.ExecuteNonQuery();

                // Clearing the flag means a later InsertUpdate over a list that still holds this
                // object skips it.
                if (result == 1) ShipMethodObj.HasChanges = false;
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
        /// Returns a list with one object per row. It returns null both when the procedure yields
        /// no rows and when an error occurs; ErrorMessage is null in the first case and set in the
        /// second.
        /// </summary>
        public System.Collections.Generic.List<ShipMethod> SelectAll()
        {
            try
            {
                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Parameters.Clear();
                this.Cmd.CommandText = "ShipMethodSelectAll";

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                // CloseConnection ties the connection to the reader; the finally block also closes
                // Cnn directly.
                System.Data.SqlClient.SqlDataReader reader = this.Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                System.Collections.Generic.List<ShipMethod> ShipMethodObjList = new System.Collections.Generic.List<ShipMethod>();
                while (reader.Read())
                {
                    // NULL columns become 0, Guid.Empty or DateTime.MinValue. Name goes through
                    // ToString, so a NULL name arrives as an empty string rather than null. This
                    // constructor leaves HasChanges false.
                    ShipMethod ShipMethodObj = new ShipMethod
                    (
					 (reader["ShipMethodID"] == System.DBNull.Value ? 0 : (int)reader["ShipMethodID"])
					, reader["Name"].ToString()
					, (reader["ShipBase"] == System.DBNull.Value ? 0 : (decimal)reader["ShipBase"])
					, (reader["ShipRate"] == System.DBNull.Value ? 0 : (decimal)reader["ShipRate"])
					, (reader["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)reader["rowguid"])
					, (reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"])
                    );
                    ShipMethodObjList.Add(ShipMethodObj);
                }
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return ShipMethodObjList;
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

        public System.Collections.Generic.List<ShipMethod> Select(int ShipMethodID)
        {
            try
            {
                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Parameters.Clear();
                this.Cmd.CommandText = "ShipMethodSelect";
                this.Cmd.Parameters.AddWithValue("@ShipMethodID", ShipMethodID);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                System.Data.SqlClient.SqlDataReader reader = this.Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                System.Collections.Generic.List<ShipMethod> ShipMethodObjList = new System.Collections.Generic.List<ShipMethod>();
                while (reader.Read())
                {
                    ShipMethod ShipMethodObj = new ShipMethod
                    (
					 (reader["ShipMethodID"] == System.DBNull.Value ? 0 : (int)reader["ShipMethodID"])
					, reader["Name"].ToString()
					, (reader["ShipBase"] == System.DBNull.Value ? 0 : (decimal)reader["ShipBase"])
					, (reader["ShipRate"] == System.DBNull.Value ? 0 : (decimal)reader["ShipRate"])
					, (reader["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)reader["rowguid"])
					, (reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"])
                    );
                    ShipMethodObjList.Add(ShipMethodObj);
                }
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return ShipMethodObjList;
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
        /// Passes whereExpression unchanged as the procedure's only parameter; reading and null
        /// handling match SelectAll.
        /// </summary>
        public System.Collections.Generic.List<ShipMethod> SelectWhere(string whereExpression)
        {
            try
            {
                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Parameters.Clear();
                this.Cmd.CommandText = "ShipMethodSelectWhere";
                this.Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (this.Cnn.State != System.Data.ConnectionState.Open) this.Cnn.Open();
                System.Data.SqlClient.SqlDataReader reader = this.Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                System.Collections.Generic.List<ShipMethod> ShipMethodObjList = new System.Collections.Generic.List<ShipMethod>();
                while (reader.Read())
                {
                    ShipMethod ShipMethodObj = new ShipMethod
                    (
					 (reader["ShipMethodID"] == System.DBNull.Value ? 0 : (int)reader["ShipMethodID"])
					, reader["Name"].ToString()
					, (reader["ShipBase"] == System.DBNull.Value ? 0 : (decimal)reader["ShipBase"])
					, (reader["ShipRate"] == System.DBNull.Value ? 0 : (decimal)reader["ShipRate"])
					, (reader["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)reader["rowguid"])
					, (reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"])
                    );
                    ShipMethodObjList.Add(ShipMethodObj);
                }
                this.ErrorSource = null;
                this.ErrorMessage = null;
                return ShipMethodObjList;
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
        /// Reuses the single-row select procedure and only checks whether any row came back. It
        /// sets no connection or transaction itself, so it runs on Cmd's current connection, which
        /// the other methods' finally blocks reset to the controller's own. Unlike the other
        /// methods, it records no error and lets the exception reach the caller.
        /// </summary>
        public bool IsExist(int ShipMethodID)
        {
            try
            {
                this.Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.Cmd.Parameters.Clear();
                this.Cmd.CommandText = "ShipMethodSelect";
                this.Cmd.Parameters.AddWithValue("@ShipMethodID", ShipMethodID);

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
        /// Only items with changes are touched. Each one is updated or inserted depending on
        /// IsExist, successful row counts are summed, and each -1 is logged and skipped. Example:
        /// three changed items where an update returns 1, an insert fails and another update
        /// returns 1 give a result of 2 and one new ErrorObj.
        /// </summary>
        public int InsertUpdate(System.Collections.Generic.List<ShipMethod> ObjList, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int RowResult = 0;
            int result = 0;
            try
            {
                foreach (ShipMethod ObjItem in ObjList)
                {
                    if (!ObjItem.HasChanges) continue;

                    // A new object with ShipMethodID 0 takes the insert path unless a row with ID
                    // 0 exists; Insert then writes the generated ID back.
                    if (IsExist(ObjItem.ShipMethodID))
                    {
                        RowResult = Update(ObjItem, UseTransaction, sqlTransaction);
                    }
                    else
                    {
                        RowResult = Insert(ObjItem, UseTransaction, sqlTransaction);
                    }

                    // ErrorSource and ErrorMessage still hold the failing call's values here,
                    // since only success paths reset them.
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
                // Reached when IsExist throws or ObjList is null. The loop stops at that item,
                // earlier items are not undone here, and the method returns -1.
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
