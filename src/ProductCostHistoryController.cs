/*
 * Moves ProductCostHistory objects to and from the database through stored procedures. The pair
 * ProductID and StartDate serves as the key for Select, Delete, IsExist and the insert-or-update
 * choice. Each instance shares one connection and one command across calls and rebuilds the
 * parameters every time. Write methods may bind a caller's transaction and then restore the
 * command's default connection for the reads that follow. Errors come back as -1, 0 or null
 * together with ErrorSource and ErrorMessage; IsExist instead rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class ProductCostHistoryController
    {
        private SqlConnection Cnn;
        private SqlCommand Cmd;
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created at the first failed object in InsertUpdate and never cleared here, so failures
        /// from several InsertUpdate calls build up in one list.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public ProductCostHistoryController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            // The default binding that every write restores in finally and every read uses as
            // found.
            Cmd.Connection = Cnn;
        }

        //Insert function -------------------------------------
        public int Insert(ProductCostHistory ProductCostHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Returns the inserted row count, or -1 after any exception. All five columns are
            // sent, key included, and nothing is read back.
            int numRowsEffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductCostHistoryInsert";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@ProductID", ProductCostHistoryObj.ProductID);
                Cmd.Parameters.AddWithValue("@StartDate", ProductCostHistoryObj.StartDate);
                // DateTime.MinValue stands for no end date. The selects turn a NULL EndDate into
                // MinValue and this maps it back to NULL, so an open-ended row stays NULL across
                // load and save.
                Cmd.Parameters.AddWithValue("@EndDate", ProductCostHistoryObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : ProductCostHistoryObj.EndDate);
                Cmd.Parameters.AddWithValue("@StandardCost", ProductCostHistoryObj.StandardCost);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductCostHistoryObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                numRowsEffected = Cmd.ExecuteNonQuery();
                // Any positive row count marks the object clean.
                if (numRowsEffected > 0) ProductCostHistoryObj.HasChanges = false;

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
                // Restoring the default connection and dropping the transaction keeps the next
                // select from running on a finished transaction.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        //Update function this method return 0 if nothing changed, -1 when error happen, 1 when update completed
        public int Update(ProductCostHistory ProductCostHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unchanged object returns 0 without contacting the database or touching the error
            // fields.
            if (ProductCostHistoryObj.HasChanges == false) return 0;
            int numRowsEffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductCostHistoryUpdate";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@ProductID", ProductCostHistoryObj.ProductID);
                Cmd.Parameters.AddWithValue("@StartDate", ProductCostHistoryObj.StartDate);
                // Uses the same MinValue-to-NULL mapping for EndDate as Insert.
                Cmd.Parameters.AddWithValue("@EndDate", ProductCostHistoryObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : ProductCostHistoryObj.EndDate);
                Cmd.Parameters.AddWithValue("@StandardCost", ProductCostHistoryObj.StandardCost);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductCostHistoryObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                numRowsEffected = Cmd.ExecuteNonQuery();
                // The flag is cleared only for exactly one affected row; 0 rows returns 0 with the
                // object still dirty.
                if (numRowsEffected == 1) ProductCostHistoryObj.HasChanges = false;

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
        public int Delete(ProductCostHistory ProductCostHistoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Returns the rows deleted, or 0 on an exception. A failure therefore looks like a
            // missing row except for ErrorMessage.
            int numRowsEffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductCostHistoryDelete";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                // Both key columns are required, and the two-argument constructor supplies exactly
                // these.
                Cmd.Parameters.AddWithValue("@ProductID", ProductCostHistoryObj.ProductID);
                Cmd.Parameters.AddWithValue("@StartDate", ProductCostHistoryObj.StartDate);

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                numRowsEffected = Cmd.ExecuteNonQuery();
                if (numRowsEffected == 1) ProductCostHistoryObj.HasChanges = false;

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
        public List<ProductCostHistory> SelectAll()
        {
            try
            {
                // Neither Connection nor Transaction is set here; the read depends on the previous
                // write's finally block having reset them.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductCostHistorySelectAll";

                List<ProductCostHistory> myList;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // An empty result returns null rather than an empty list.
                if (reader.HasRows == false) return null;

                myList = new List<ProductCostHistory>();
                while (reader.Read())
                {
                    // NULL ProductID and StandardCost become 0, and NULL dates become
                    // DateTime.MinValue. For example, a NULL EndDate loads as MinValue, and Insert
                    // or Update later sends it as NULL again.
                    ProductCostHistory obj = new ProductCostHistory(reader["ProductID"]== DBNull.Value ? 0 : (int)reader["ProductID"], reader["StartDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["StartDate"], reader["EndDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["EndDate"], reader["StandardCost"]== DBNull.Value ? 0 : (decimal)reader["StandardCost"], reader["ModifiedDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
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
        public List<ProductCostHistory> Select(int ProductID, DateTime StartDate)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductCostHistorySelect";

                // Both key parts are sent, and zero matches returns null.
                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                Cmd.Parameters.AddWithValue("@StartDate", StartDate);

                List<ProductCostHistory> myList;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (reader.HasRows == false) return null;

                myList = new List<ProductCostHistory>();
                while (reader.Read())
                {
                    ProductCostHistory obj = new ProductCostHistory(reader["ProductID"]== DBNull.Value ? 0 : (int)reader["ProductID"], reader["StartDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["StartDate"], reader["EndDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["EndDate"], reader["StandardCost"]== DBNull.Value ? 0 : (decimal)reader["StandardCost"], reader["ModifiedDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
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
        public List<ProductCostHistory> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductCostHistorySelectWhere";
                // The filter text travels as a parameter value to the stored procedure.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                List<ProductCostHistory> myList;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (reader.HasRows == false) return null;

                myList = new List<ProductCostHistory>();
                while (reader.Read())
                {
                    ProductCostHistory obj = new ProductCostHistory(reader["ProductID"]== DBNull.Value ? 0 : (int)reader["ProductID"], reader["StartDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["StartDate"], reader["EndDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["EndDate"], reader["StandardCost"]== DBNull.Value ? 0 : (decimal)reader["StandardCost"], reader["ModifiedDate"]== DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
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
        public bool IsExist(int ProductID, DateTime StartDate)
        {
            try
            {
                // Reports only whether the single-row select returns anything and lets exceptions
                // propagate to the caller.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductCostHistorySelect";

                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                Cmd.Parameters.AddWithValue("@StartDate", StartDate);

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
        public int InsertUpdate(List<ProductCostHistory> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // flag is -1 when the latest write failed; any other value is a row count added to the
            // total.
            int flag = 0;
            int numRowsEffected = 0;
            try
            {
                // Example: for two changed objects where the first updates one row and the
                // second's insert throws, the total is 1, the second lands in
                // InsertUpdateErrorList, and 1 is returned. A null ObjList ends in the catch with
                // -1.
                foreach (ProductCostHistory obj in ObjList)
                {
                    if (obj.HasChanges == false) continue;

                    // The existence check uses both key parts, so an object whose StartDate
                    // differs from the stored row goes to Insert instead of Update.
                    if (IsExist(obj.ProductID, obj.StartDate) == true) flag = Update(obj, UseTransaction, sqlTransaction);
                    else flag = Insert(obj, UseTransaction, sqlTransaction);

                    if (flag == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        // The entry captures the error fields that the failed call just set; they
                        // are cleared after the loop.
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
