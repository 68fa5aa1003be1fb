/*
 * Moves ProductVendor records between model objects and a SQL Server database by running named
 * stored procedures for insert, update, delete, keyed select, select-all, filtered select and
 * existence checks. One connection and one command are created per controller and shared by every
 * method, which rewrites the command's type, text and parameters before each run and closes the
 * connection afterwards. Most failures are not thrown: methods return -1, 0 or null and leave the
 * exception's source and message in public fields for the caller to read. InsertUpdate ties the
 * pieces together by calling IsExist for each changed object, then Update or Insert, and
 * collecting per-object failures in a list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ElnoZa
{
    /// <summary>
    /// Controller for ProductVendor
    /// </summary>
    public class ProductVendorController
    {
        /// <summary>
        /// Owned by this controller; every method opens it only when it is not already open and
        /// closes it in a finally block, so it is closed between calls.
        /// </summary>
        private SqlConnection Cnn;
        /// <summary>
        /// Shared by all methods; each call replaces its parameters and text, so two calls on the
        /// same instance must not run at the same time.
        /// </summary>
        private SqlCommand Cmd;
        /// <summary>
        /// Set from the last caught exception and reset to null after a successful call; read it
        /// after a method returns its failure value, since most methods do not throw.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failed row in InsertUpdate and never cleared here, so entries from
        /// earlier InsertUpdate calls on the same controller remain until the caller resets it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ProductVendorController()
        {
            // Local default server instance, database elnoza, Windows authentication; the
            // connection is not opened here.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            // The write methods restore this in their finally blocks because the select methods
            // never set Connection themselves.
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Insert Method
        /// Insert using the model class
        /// </summary>
        public int Insert(ProductVendor ProductVendorObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // With a transaction the command runs on the transaction's connection, which the
                // caller must have opened already, since only Cnn is opened below; a null
                // sqlTransaction with UseTransaction true throws here and ends in the -1 return.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductVendorInsert";
                // The command must be enlisted, because SqlCommand refuses to execute on a
                // connection with a pending local transaction unless the command carries that
                // transaction.
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                // non-nullable parameters
                Cmd.Parameters.AddWithValue("@ProductID", ProductVendorObj.ProductID);
                Cmd.Parameters.AddWithValue("@VendorID", ProductVendorObj.VendorID);

                // nullable parameters
                Cmd.Parameters.AddWithValue("@AverageLeadTime", ProductVendorObj.AverageLeadTime);
                Cmd.Parameters.AddWithValue("@StandardPrice", ProductVendorObj.StandardPrice);
                Cmd.Parameters.AddWithValue("@LastReceiptCost", ProductVendorObj.LastReceiptCost);
                // DateTime.MinValue marks an unset date and is sent as SQL NULL; the select
                // methods map NULL back to DateTime.MinValue, so the value round-trips.
                Cmd.Parameters.AddWithValue("@LastReceiptDate", ProductVendorObj.LastReceiptDate == DateTime.MinValue ? (object)DBNull.Value : ProductVendorObj.LastReceiptDate);
                Cmd.Parameters.AddWithValue("@MinOrderQty", ProductVendorObj.MinOrderQty);
                Cmd.Parameters.AddWithValue("@MaxOrderQty", ProductVendorObj.MaxOrderQty);
                Cmd.Parameters.AddWithValue("@OnOrderQty", ProductVendorObj.OnOrderQty);
                // A null string is sent as DBNull, because a parameter whose value is plain null
                // counts as not supplied to the procedure.
                Cmd.Parameters.AddWithValue("@UnitMeasureCode", (ProductVendorObj.UnitMeasureCode != null ? ProductVendorObj.UnitMeasureCode : (object)DBNull.Value));
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductVendorObj.ModifiedDate);

                // Cnn is opened even when the command runs on the transaction's connection; the
                // finally block closes it again.
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                // Rows affected as reported by ExecuteNonQuery; if the procedure suppresses row
                // counts this is -1, the same number the catch block uses for failure.
                result = Cmd.ExecuteNonQuery();

                // Any positive count marks the object as saved; for example, a procedure that
                // touches 2 rows still clears HasChanges.
                if (result > 0)
                    ProductVendorObj.HasChanges = false;
                // Clearing both fields here keeps a message from an earlier failed call from being
                // read as this call's error.
                ErrorSource = null;
                ErrorMessage = null;

                return result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Runs on success and failure: Cnn is closed, and the transaction and connection
                // are reset so a later select, which sets neither, runs on Cnn without a
                // transaction. The caller's transaction connection stays open.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Update Method
        /// Update using the model class
        /// </summary>
        public int Update(ProductVendor ProductVendorObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Unchanged objects return 0 without touching the database or the error fields, so
            // ErrorMessage still holds whatever the previous call left.
            if (!ProductVendorObj.HasChanges) 
                return 0;

            int result = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductVendorUpdate";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                // non-nullable parameters
                Cmd.Parameters.AddWithValue("@ProductID", ProductVendorObj.ProductID);
                Cmd.Parameters.AddWithValue("@VendorID", ProductVendorObj.VendorID);

                // nullable parameters
                Cmd.Parameters.AddWithValue("@AverageLeadTime", ProductVendorObj.AverageLeadTime);
                Cmd.Parameters.AddWithValue("@StandardPrice", ProductVendorObj.StandardPrice);
                Cmd.Parameters.AddWithValue("@LastReceiptCost", ProductVendorObj.LastReceiptCost);
                Cmd.Parameters.AddWithValue("@LastReceiptDate", ProductVendorObj.LastReceiptDate == DateTime.MinValue ? (object)DBNull.Value : ProductVendorObj.LastReceiptDate);
                Cmd.Parameters.AddWithValue("@MinOrderQty", ProductVendorObj.MinOrderQty);
                Cmd.Parameters.AddWithValue("@MaxOrderQty", ProductVendorObj.MaxOrderQty);
                Cmd.Parameters.AddWithValue("@OnOrderQty", ProductVendorObj.OnOrderQty);
                Cmd.Parameters.AddWithValue("@UnitMeasureCode", (ProductVendorObj.UnitMeasureCode != null ? ProductVendorObj.UnitMeasureCode : (object)DBNull.Value));
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductVendorObj.ModifiedDate);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                result = Cmd.ExecuteNonQuery();

                // Unlike Insert, only exactly one affected row clears HasChanges; a count of 0 (no
                // matching key) or more than one leaves the object marked changed while the count
                // is still returned.
                if (result == 1)
                    ProductVendorObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;

                return result;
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
        /// Delete Method
        /// Delete using the model class
        /// </summary>
        public int Delete(ProductVendor ProductVendorObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductVendorDelete";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;

                // Only the key columns are sent; the other properties of the object play no part.
                Cmd.Parameters.AddWithValue("@ProductID", ProductVendorObj.ProductID);
                Cmd.Parameters.AddWithValue("@VendorID", ProductVendorObj.VendorID);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                result = Cmd.ExecuteNonQuery();

                // HasChanges is cleared only when exactly one row was removed.
                if (result == 1)
                    ProductVendorObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;

                return result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Failure returns 0 here, the same value as deleting nothing, so callers must
                // check ErrorMessage to tell the two apart.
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
        /// Select all of the objects
        /// </summary>
        public List<ProductVendor> SelectAll()
        {
            try
            {
                // Connection and Transaction are not set here; the select relies on the write
                // methods' finally blocks having restored Cnn and cleared the transaction.
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductVendorSelectAll";

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                // CloseConnection ties Cnn to the reader; the reader itself is not closed here,
                // and the finally block closes Cnn, which ends it.
                SqlDataReader sqldr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                // No rows returns null rather than an empty list, and returns before the error
                // fields are cleared, so they keep values from the previous call.
                if (!sqldr.HasRows)
                    return null;

                List<ProductVendor> objList = new List<ProductVendor>();
                while (sqldr.Read())
                {
                    // Each NULL column becomes the type's default (0, 0m, DateTime.MinValue). The
                    // casts require the columns to come back as int, decimal and datetime;
                    // otherwise the cast throws and the method returns null. UnitMeasureCode goes
                    // through ToString, so a NULL there yields an empty string rather than null.
                    ProductVendor obj = new ProductVendor(
                                                (sqldr["ProductID"] == DBNull.Value ? 0 : (int)sqldr["ProductID"]),
                                                (sqldr["VendorID"] == DBNull.Value ? 0 : (int)sqldr["VendorID"]),
                                                (sqldr["AverageLeadTime"] == DBNull.Value ? 0 : (int)sqldr["AverageLeadTime"]),
                                                (sqldr["StandardPrice"] == DBNull.Value ? (decimal)0 : (decimal)sqldr["StandardPrice"]),
                                                (sqldr["LastReceiptCost"] == DBNull.Value ? (decimal)0 : (decimal)sqldr["LastReceiptCost"]),
                                                (sqldr["LastReceiptDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqldr["LastReceiptDate"]),
                                                (sqldr["MinOrderQty"] == DBNull.Value ? 0 : (int)sqldr["MinOrderQty"]),
                                                (sqldr["MaxOrderQty"] == DBNull.Value ? 0 : (int)sqldr["MaxOrderQty"]),
                                                (sqldr["OnOrderQty"] == DBNull.Value ? 0 : (int)sqldr["OnOrderQty"]),
                                                sqldr["UnitMeasureCode"].ToString(),
                                                (sqldr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqldr["ModifiedDate"]));
                    objList.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return objList;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Null is also the no-rows result, so only ErrorMessage distinguishes a failure.
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Select Method
        /// Select by the primary key(s)
        /// </summary>
        public List<ProductVendor> Select(int ProductID, int VendorID)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductVendorSelect";

                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                Cmd.Parameters.AddWithValue("@VendorID", VendorID);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                // Same reader handling as SelectAll; a key pair with no row returns null, and
                // several rows returned for one key all end up in the list.
                SqlDataReader sqldr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!sqldr.HasRows)
                    return null;

                List<ProductVendor> objList = new List<ProductVendor>();
                while (sqldr.Read())
                {
                    ProductVendor obj = new ProductVendor(
                                                (sqldr["ProductID"] == DBNull.Value ? 0 : (int)sqldr["ProductID"]),
                                                (sqldr["VendorID"] == DBNull.Value ? 0 : (int)sqldr["VendorID"]),
                                                (sqldr["AverageLeadTime"] == DBNull.Value ? 0 : (int)sqldr["AverageLeadTime"]),
                                                (sqldr["StandardPrice"] == DBNull.Value ? (decimal)0 : (decimal)sqldr["StandardPrice"]),
                                                (sqldr["LastReceiptCost"] == DBNull.Value ? (decimal)0 : (decimal)sqldr["LastReceiptCost"]),
                                                (sqldr["LastReceiptDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqldr["LastReceiptDate"]),
                                                (sqldr["MinOrderQty"] == DBNull.Value ? 0 : (int)sqldr["MinOrderQty"]),
                                                (sqldr["MaxOrderQty"] == DBNull.Value ? 0 : (int)sqldr["MaxOrderQty"]),
                                                (sqldr["OnOrderQty"] == DBNull.Value ? 0 : (int)sqldr["OnOrderQty"]),
                                                sqldr["UnitMeasureCode"].ToString(),
                                                (sqldr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqldr["ModifiedDate"]));
                    objList.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return objList;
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
        /// Select all of the objects where 
        /// the whereExpression is true 
        /// </summary>
        public List<ProductVendor> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductVendorSelectWhere";

                // The expression is passed as a single parameter value; how it filters rows is
                // decided by the stored procedure.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader sqldr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!sqldr.HasRows)
                    return null;

                List<ProductVendor> objList = new List<ProductVendor>();
                while (sqldr.Read())
                {
                    ProductVendor obj = new ProductVendor(
                                                (sqldr["ProductID"] == DBNull.Value ? 0 : (int)sqldr["ProductID"]),
                                                (sqldr["VendorID"] == DBNull.Value ? 0 : (int)sqldr["VendorID"]),
                                                (sqldr["AverageLeadTime"] == DBNull.Value ? 0 : (int)sqldr["AverageLeadTime"]),
                                                (sqldr["StandardPrice"] == DBNull.Value ? (decimal)0 : (decimal)sqldr["StandardPrice"]),
                                                (sqldr["LastReceiptCost"] == DBNull.Value ? (decimal)0 : (decimal)sqldr["LastReceiptCost"]),
                                                (sqldr["LastReceiptDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqldr["LastReceiptDate"]),
                                                (sqldr["MinOrderQty"] == DBNull.Value ? 0 : (int)sqldr["MinOrderQty"]),
                                                (sqldr["MaxOrderQty"] == DBNull.Value ? 0 : (int)sqldr["MaxOrderQty"]),
                                                (sqldr["OnOrderQty"] == DBNull.Value ? 0 : (int)sqldr["OnOrderQty"]),
                                                sqldr["UnitMeasureCode"].ToString(),
                                                (sqldr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqldr["ModifiedDate"]));
                    objList.Add(obj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return objList;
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
        /// Boolean Function
        /// Tests to see if the row exists
        /// </summary>
        public bool IsExist(int ProductID, int VendorID)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                // Reuses the keyed select procedure and only checks whether any row comes back;
                // column values are never read.
                Cmd.CommandText = "ProductVendorSelect";

                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                Cmd.Parameters.AddWithValue("@VendorID", VendorID);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader sqldr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                if (!sqldr.HasRows)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, errors go to the caller instead of into ErrorSource
                // and ErrorMessage; InsertUpdate catches them and returns -1.
                throw ex;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// InsertUpdate list of objects
        /// Returns number of rows affected
        /// </summary>
        public int InsertUpdate(List<ProductVendor> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            int totalAffected = 0;

            try
            {
                // Example: three changed objects where the first exists and updates 1 row, the
                // second is new but its insert fails, and the third inserts 1 row give 1 + 1 = 2
                // and one entry in InsertUpdateErrorList.
                foreach (ProductVendor ProductVendorObj in ObjList)
                {
                    // Unchanged objects are skipped before IsExist, so they cost no database round
                    // trip.
                    if (!ProductVendorObj.HasChanges)
                        continue;
                    // The existence check runs on Cnn, not on the caller's transaction connection,
                    // so it is not part of that transaction.
                    if (IsExist(ProductVendorObj.ProductID, ProductVendorObj.VendorID))
                        result = Update(ProductVendorObj, UseTransaction, sqlTransaction);
                    else
                        result = Insert(ProductVendorObj, UseTransaction, sqlTransaction);

                    // A failed Insert or Update is recorded and the loop moves on to the next
                    // object; the error fields are copied into the list before the next call
                    // overwrites them.
                    if (result == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(ProductVendorObj, ErrorSource, ErrorMessage));
                    }
                    else
                        totalAffected += result;
                }

                // Both fields are cleared even when rows failed, so per-object failures are only
                // visible in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return totalAffected;
            }
            catch (Exception ex)
            {
                // Reached when IsExist throws or ObjList is null; the loop stops there, -1 is
                // returned, and rows already written by earlier iterations are not undone here.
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
