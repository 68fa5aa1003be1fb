/*
 * Reads and writes rows that link a product model, a product description and a culture, identified
 * together by ProductModelID, ProductDescriptionID and CultureID, through stored procedures on one
 * SQL Server database. One connection and one command are shared by all methods. Each write method
 * fills the parameters, optionally joins the caller's transaction, runs the procedure, and then
 * restores the command to the controller's connection. Failures are caught into ErrorSource and
 * ErrorMessage and reported through the return value, and a success nulls both fields.
 * InsertUpdate walks a list, checks each changed row with IsExist and routes it to Update or
 * Insert, collecting per-row failures in InsertUpdateErrorList.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
public class ProductModelProductDescriptionCultureController
    {
        SqlConnection Cnn;
        /// <summary>
        /// Reused by every method. Each call clears Parameters and sets CommandType and CommandText
        /// first, so nothing from the previous call leaks into the next.
        /// </summary>
        SqlCommand Cmd;
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failed row in InsertUpdate and never cleared here. Failures from
        /// earlier batches therefore stay listed until the caller resets it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public ProductModelProductDescriptionCultureController()
        {
            // Only builds the connection. Methods open it on demand and close it again in their
            // finally blocks.
            Cnn = new System.Data.SqlClient.SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Sends all three key parts and ModifiedDate to the insert procedure. Returns the affected
        /// row count, or -1 after an exception, with the details in the error fields.
        /// </summary>
        public int Insert(ProductModelProductDescriptionCulture ProductModelProductDescriptionCultureObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int retVal = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A transaction's commands must run on that transaction's connection, so the
                // command switches to it when UseTransaction is set.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductModelProductDescriptionCultureInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // The two integer keys are always sent as values, even when 0. Only CultureID, a
                // reference, is mapped to DBNull when it is null.
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelProductDescriptionCultureObj.ProductModelID);
                Cmd.Parameters.AddWithValue("@ProductDescriptionID", ProductModelProductDescriptionCultureObj.ProductDescriptionID);
                Cmd.Parameters.AddWithValue("@CultureID", ProductModelProductDescriptionCultureObj.CultureID != null ? ProductModelProductDescriptionCultureObj.CultureID : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductModelProductDescriptionCultureObj.ModifiedDate);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                retVal = Cmd.ExecuteNonQuery();
                // Any positive count clears HasChanges, while Update and Delete require exactly 1.
                if (retVal > 0)
                    ProductModelProductDescriptionCultureObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return retVal;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Restoring Cnn and dropping the transaction matters because the select methods
                // and IsExist run the command without setting its connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// An unchanged object returns 0 at once with no database call, the same value as an update
        /// that matched no row.
        /// </summary>
        public int Update(ProductModelProductDescriptionCulture ProductModelProductDescriptionCultureObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!ProductModelProductDescriptionCultureObj.HasChanges)
                return 0;
            int retVal = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductModelProductDescriptionCultureUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // Every key part and ModifiedDate is passed, so which columns the update matches
                // on and which it writes is decided by the procedure.
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelProductDescriptionCultureObj.ProductModelID);
                Cmd.Parameters.AddWithValue("@ProductDescriptionID", ProductModelProductDescriptionCultureObj.ProductDescriptionID);
                Cmd.Parameters.AddWithValue("@CultureID", ProductModelProductDescriptionCultureObj.CultureID != null ? ProductModelProductDescriptionCultureObj.CultureID : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductModelProductDescriptionCultureObj.ModifiedDate);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                retVal = Cmd.ExecuteNonQuery();
                // Only exactly one affected row counts as saved. A count of 0 or more than 1
                // leaves the object flagged for a later retry.
                if (retVal == 1)
                    ProductModelProductDescriptionCultureObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return retVal;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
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
        /// Identifies the row by the three key parts only. On an exception it returns 0 rather than
        /// -1, so ErrorMessage is the way to tell a failure from a delete that matched nothing.
        /// </summary>
        public int Delete(ProductModelProductDescriptionCulture ProductModelProductDescriptionCultureObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int retVal = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductModelProductDescriptionCultureDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelProductDescriptionCultureObj.ProductModelID);
                Cmd.Parameters.AddWithValue("@ProductDescriptionID", ProductModelProductDescriptionCultureObj.ProductDescriptionID);
                Cmd.Parameters.AddWithValue("@CultureID", ProductModelProductDescriptionCultureObj.CultureID != null ? ProductModelProductDescriptionCultureObj.CultureID : (object)DBNull.Value);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                retVal = Cmd.ExecuteNonQuery();
                // The flag is cleared after the delete, so InsertUpdate skips this object unless
                // it is modified again.
                if (retVal == 1)
                    ProductModelProductDescriptionCultureObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return retVal;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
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
        /// Returns null both for an empty result and for a failure. A non-null ErrorMessage marks
        /// the failure case.
        /// </summary>
        public List<ProductModelProductDescriptionCulture> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelProductDescriptionCultureSelectAll";

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                // The using block disposes the reader on every exit, including the early return
                // for no rows. With CloseConnection, that also closes the connection.
                using (SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    if (!sdr.HasRows)
                        return null;
                    List<ProductModelProductDescriptionCulture> retList = new List<ProductModelProductDescriptionCulture>();
                    while (sdr.Read())
                    {
                        // A null ID column becomes 0, a null CultureID becomes an empty string and
                        // a null ModifiedDate becomes DateTime.MinValue. For example, a row with a
                        // null ProductDescriptionID yields an object whose ProductDescriptionID is
                        // 0, which IsExist would later look up as 0.
                        ProductModelProductDescriptionCulture p = new ProductModelProductDescriptionCulture(sdr["ProductModelID"] == DBNull.Value ? 0 : (int)sdr["ProductModelID"],
                            sdr["ProductDescriptionID"] == DBNull.Value ? 0 : (int)sdr["ProductDescriptionID"],
                            sdr["CultureID"].ToString(),
                            sdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sdr["ModifiedDate"]);

                        retList.Add(p);
                    }
                    ErrorSource = null; ErrorMessage = null;
                    return retList;
                }
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }
        /// <summary>
        /// Looks up by the full three-part key and returns the matches as a list, or null when
        /// there is no match or the call fails.
        /// </summary>
        public List<ProductModelProductDescriptionCulture> Select(int ProductModelID, int ProductDescriptionID, string CultureID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelProductDescriptionCultureSelect";
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelID);
                Cmd.Parameters.AddWithValue("@ProductDescriptionID", ProductDescriptionID);
                Cmd.Parameters.AddWithValue("@CultureID", CultureID != null ? CultureID : (object)DBNull.Value);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                using (SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    if (!sdr.HasRows)
                        return null;
                    List<ProductModelProductDescriptionCulture> retList = new List<ProductModelProductDescriptionCulture>();
                    while (sdr.Read())
                    {
                        ProductModelProductDescriptionCulture p = new ProductModelProductDescriptionCulture(sdr["ProductModelID"] == DBNull.Value ? 0 : (int)sdr["ProductModelID"],
                            sdr["ProductDescriptionID"] == DBNull.Value ? 0 : (int)sdr["ProductDescriptionID"],
                            sdr["CultureID"].ToString(),
                            sdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sdr["ModifiedDate"]);

                        retList.Add(p);
                    }
                    ErrorSource = null; ErrorMessage = null;
                    return retList;
                }
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }
        /// <summary>
        /// Hands the expression unchanged to the SelectWhere procedure, which decides how it
        /// filters. Rows are mapped as in SelectAll.
        /// </summary>
        public List<ProductModelProductDescriptionCulture> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelProductDescriptionCultureSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                using (SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    if (!sdr.HasRows)
                        return null;
                    List<ProductModelProductDescriptionCulture> retList = new List<ProductModelProductDescriptionCulture>();
                    while (sdr.Read())
                    {
                        ProductModelProductDescriptionCulture p = new ProductModelProductDescriptionCulture(sdr["ProductModelID"] == DBNull.Value ? 0 : (int)sdr["ProductModelID"],
                            sdr["ProductDescriptionID"] == DBNull.Value ? 0 : (int)sdr["ProductDescriptionID"],
                            sdr["CultureID"].ToString(),
                            sdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sdr["ModifiedDate"]);

                        retList.Add(p);
                    }
                    ErrorSource = null; ErrorMessage = null;
                    return retList;
                }
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }
        /// <summary>
        /// Uses the same procedure as Select and reports only whether any row came back. Unlike the
        /// other methods, it lets exceptions propagate to the caller.
        /// </summary>
        public bool IsExist(int ProductModelID, int ProductDescriptionID, string CultureID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelProductDescriptionCultureSelect";
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelID);
                Cmd.Parameters.AddWithValue("@ProductDescriptionID", ProductDescriptionID);
                Cmd.Parameters.AddWithValue("@CultureID", CultureID != null ? CultureID : (object)DBNull.Value);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!sdr.HasRows)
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
        /// Returns the total of rows affected by the objects saved without error, or -1 if an
        /// exception escapes the loop, for instance from IsExist. Example: four objects where one
        /// is unchanged, two save with 1 each and one fails give 2, plus one error entry.
        /// </summary>
        public int InsertUpdate(List<ProductModelProductDescriptionCulture> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int retVal = 0, rv1 = 0;
            try
            {

                foreach (ProductModelProductDescriptionCulture obj in ObjList)
                {
                    if (!obj.HasChanges)
                        continue;
                    // The key passed to IsExist comes from the object's current properties.
                    // Reassigning a key part before saving makes the row look new and sends it to
                    // Insert.
                    if (IsExist(obj.ProductModelID, obj.ProductDescriptionID, obj.CultureID))
                        retVal = Update(obj, UseTransaction, sqlTransaction);
                    else
                        retVal = Insert(obj, UseTransaction, sqlTransaction);
                    // A failed row is logged and skipped, so its -1 never reduces the running
                    // total.
                    if (retVal == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                        continue;
                    }
                    rv1+= retVal;
                }
                // Both fields are cleared even when some rows failed. Per-row failures are visible
                // only in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return rv1;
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
