/*
 * Moves Customer objects to and from the database through stored procedures, one procedure per
 * operation. Each instance owns one SqlConnection and one SqlCommand, and every method clears and
 * refills the command's parameters, opens the connection if needed and closes it in finally, so
 * calls on one instance cannot overlap. Write methods may bind a caller's transaction and restore
 * the command to the instance connection afterwards; the read methods rely on that because they
 * never set Connection themselves. Failures come back as return codes plus ErrorSource and
 * ErrorMessage, except in IsExist, which rethrows. InsertUpdate combines IsExist, Update and
 * Insert to save a whole list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class CustomerController
    {
        private SqlConnection Cnn;
        private SqlCommand Cmd;
        /// <summary>
        /// Filled from the caught exception when a method fails and reset to null when one
        /// succeeds, so it describes only the most recent call that reached either point.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created at the first failed object in InsertUpdate and only ever appended to, so entries
        /// from earlier InsertUpdate calls stay until the caller replaces the list.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public CustomerController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            // This is the default binding that write methods restore in their finally blocks and
            // that the select methods and IsExist use unchanged.
            Cmd.Connection = Cnn;
        }

        //Insert function -------------------------------------
        public int Insert(Customer CustomerObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Returns the row count reported for the insert, or -1 after any exception.
            int numRowsEffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // With UseTransaction true the transaction's own connection is used; a null
                // sqlTransaction then throws here and the method returns -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CustomerInsert";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                // A TerritoryID of 0, which is what a new object or one loaded from a NULL column
                // holds, is sent as NULL, and a null CustomerType likewise. CustomerID is not
                // sent; it comes back through the output parameter.
                Cmd.Parameters.AddWithValue("@TerritoryID", CustomerObj.TerritoryID == 0 ? (object)DBNull.Value : CustomerObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@CustomerType", CustomerObj.CustomerType == null? DBNull.Value : (object)CustomerObj.CustomerType);
                Cmd.Parameters.AddWithValue("@rowguid", CustomerObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", CustomerObj.ModifiedDate);
                Cmd.Parameters.Add("@CustomerID", SqlDbType.Int).Direction = ParameterDirection.Output;

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                numRowsEffected = Cmd.ExecuteNonQuery();
                // Writing CustomerID through its setter marks the object dirty again, so the flag
                // reset on the next line must come after this assignment. A DBNull output value
                // fails the cast and ends in the -1 path.
                CustomerObj.CustomerID = (int)Cmd.Parameters["@CustomerID"].Value;
                if (numRowsEffected > 0) CustomerObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                return numRowsEffected;
            }
            catch (Exception exp)
            {
                ErrorSource = exp.Source;
                ErrorMessage = exp.Message;
                return -1;
            }
            finally
            {
                // Closing the instance connection and unbinding the transaction leaves the command
                // in the state the select methods assume.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        //Update function this method return 0 if nothing changed, -1 when error happen, 1 when update completed
        public int Update(Customer CustomerObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unchanged object returns 0 before the command is touched, so the error fields
            // keep whatever the previous call left in them.
            if (CustomerObj.HasChanges == false) return 0;
            int numRowsEffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CustomerUpdate";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                // Every column is sent, with CustomerID as the key. A null AccountNumber goes as
                // NULL, but an empty string read back by a select is sent as an empty string.
                Cmd.Parameters.AddWithValue("@CustomerID", CustomerObj.CustomerID);
                Cmd.Parameters.AddWithValue("@TerritoryID", CustomerObj.TerritoryID == 0 ? (object)DBNull.Value : CustomerObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@AccountNumber", CustomerObj.AccountNumber == null? DBNull.Value : (object)CustomerObj.AccountNumber);
                Cmd.Parameters.AddWithValue("@CustomerType", CustomerObj.CustomerType == null? DBNull.Value : (object)CustomerObj.CustomerType);
                Cmd.Parameters.AddWithValue("@rowguid", CustomerObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", CustomerObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                numRowsEffected = Cmd.ExecuteNonQuery();
                // The flag is cleared only when exactly one row changed; 0 rows leaves the object
                // dirty and returns 0.
                if (numRowsEffected == 1) CustomerObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                return numRowsEffected;
            }
            catch (Exception exp)
            {
                ErrorSource = exp.Source;
                ErrorMessage = exp.Message;
                return -1;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        //Delete function
        public int Delete(Customer CustomerObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Returns the rows removed. On an exception it returns 0, the same value as deleting a
            // missing row, so only ErrorMessage tells the two apart.
            int numRowsEffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CustomerDelete";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@CustomerID", CustomerObj.CustomerID);

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                numRowsEffected = Cmd.ExecuteNonQuery();
                if (numRowsEffected == 1) CustomerObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                return numRowsEffected;
            }
            catch (Exception exp)
            {
                ErrorSource = exp.Source;
                ErrorMessage = exp.Message;
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        //SelectAll function
        public List<Customer> SelectAll()
        {
            try
            {
                // Connection and Transaction are not set here; this relies on the last write
                // having restored them in its finally block.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CustomerSelectAll";

                List<Customer> myList;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                // With CloseConnection, closing the reader also closes Cnn; the finally block
                // closes Cnn directly as well.
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // No rows yields null, not an empty list, so callers check for null before
                // iterating. A failure also returns null and differs only by a non-null
                // ErrorMessage.
                if (reader.HasRows == false) return null;

                myList = new List<Customer>();
                while (reader.Read())
                {
                    // NULL columns become 0, Guid.Empty or DateTime.MinValue. String columns go
                    // through ToString, so a NULL AccountNumber becomes an empty string. Each
                    // object is built clean.
                    Customer obj = new Customer(reader["CustomerID"]== DBNull.Value ? 0 : (int)reader["CustomerID"], reader["TerritoryID"]== DBNull.Value ? 0 : (int)reader["TerritoryID"], reader["AccountNumber"].ToString(), reader["CustomerType"].ToString(), reader["rowguid"]== DBNull.Value ? Guid.Empty : (Guid)reader["rowguid"], reader["ModifiedDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    myList.Add(obj);
                }

                ErrorSource = null;
                ErrorMessage = null;
                return myList;
            }
            catch (Exception exp)
            {
                ErrorSource = exp.Source;
                ErrorMessage = exp.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        //Select one row function
        public List<Customer> Select(int CustomerID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CustomerSelect";

                // Returns a list even though one key is given; zero matches gives null, as in
                // SelectAll.
                Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);

                List<Customer> myList;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (reader.HasRows == false) return null;

                myList = new List<Customer>();
                while (reader.Read())
                {
                    Customer obj = new Customer(reader["CustomerID"]== DBNull.Value ? 0 : (int)reader["CustomerID"], reader["TerritoryID"]== DBNull.Value ? 0 : (int)reader["TerritoryID"], reader["AccountNumber"].ToString(), reader["CustomerType"].ToString(), reader["rowguid"]== DBNull.Value ? Guid.Empty : (Guid)reader["rowguid"], reader["ModifiedDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    myList.Add(obj);
                }

                ErrorSource = null;
                ErrorMessage = null;
                return myList;
            }
            catch (Exception exp)
            {
                ErrorSource = exp.Source;
                ErrorMessage = exp.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        //SelectWhere function
        public List<Customer> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CustomerSelectWhere";
                // whereExpression is passed as a parameter value, and the stored procedure decides
                // how it is applied.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                List<Customer> myList;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (reader.HasRows == false) return null;

                myList = new List<Customer>();
                while (reader.Read())
                {
                    Customer obj = new Customer(reader["CustomerID"]== DBNull.Value ? 0 : (int)reader["CustomerID"], reader["TerritoryID"]== DBNull.Value ? 0 : (int)reader["TerritoryID"], reader["AccountNumber"].ToString(), reader["CustomerType"].ToString(), reader["rowguid"]== DBNull.Value ? Guid.Empty : (Guid)reader["rowguid"], reader["ModifiedDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    myList.Add(obj);
                }

                ErrorSource = null;
                ErrorMessage = null;
                return myList;
            }
            catch (Exception exp)
            {
                ErrorSource = exp.Source;
                ErrorMessage = exp.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        //Check if object is exist or no and return true or false
        public bool IsExist(int CustomerID)
        {
            try
            {
                // Reuses the single-row select procedure and only checks whether any row came
                // back. Unlike the other methods, it rethrows failures instead of filling the
                // error fields.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CustomerSelect";

                Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (reader.HasRows == false) return false;
                else return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                Cnn.Close();
            }
        }

        //InsertUpdate function
        //this function work as following:
        //1- if Object not exist then it will insert as a new Object
        //2- if Object exist then it will update the Object
        //failed Objects are added to InsertUpdateErrorList
        public int InsertUpdate(List<Customer> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // flag holds the latest Update or Insert result: -1 for a failure, otherwise a row
            // count that is added to the total.
            int flag = 0;
            int numRowsEffected = 0;
            try
            {
                // Example: for three objects, the first unchanged, the second existing and
                // updating one row, and the third new but failing on insert, the loop skips the
                // first, counts 1, and logs the third in InsertUpdateErrorList; the method returns
                // 1. A null ObjList throws here and returns -1.
                foreach (Customer obj in ObjList)
                {
                    if (obj.HasChanges == false) continue;

                    // An exception from IsExist is not handled per object. It ends the loop in the
                    // outer catch with -1, after any earlier objects were already written.
                    if (IsExist(obj.CustomerID) == true) flag = Update(obj, UseTransaction, sqlTransaction);
                    else flag = Insert(obj, UseTransaction, sqlTransaction);

                    if (flag == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        // ErrorSource and ErrorMessage still hold the failing call's values here.
                        // They are reset to null once the loop finishes, so afterwards only the
                        // list keeps them.
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else numRowsEffected += flag;
                }

                ErrorSource = null;
                ErrorMessage = null;
                return numRowsEffected;
            }
            catch (Exception exp)
            {
                ErrorSource = exp.Source;
                ErrorMessage = exp.Message;
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
}
