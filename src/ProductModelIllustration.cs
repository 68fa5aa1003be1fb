/*
 * Maps rows of a product-model-to-illustration link table to in-memory objects and writes them
 * back through stored procedures. ProductModelIllustration carries the two key IDs and a modified
 * date, and its property setters raise a change flag that the controller reads and clears.
 * ProductModelIllustrationController shares one connection and one command object across all its
 * methods. Each call therefore resets the parameters, command type and text before running and
 * closes the connection afterward, and calls on one instance must run one at a time. Failures are
 * caught and reported through ErrorSource, ErrorMessage and a sentinel return value, and
 * InsertUpdate chains IsExist with Update or Insert for each changed object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
    /// <summary>
    /// Every constructor starts the change flag at false, so an object built from database values
    /// or from passed keys counts as unchanged until a setter runs or HasChanges is set.
    /// </summary>
    public class ProductModelIllustration
    {
        private int _ProductModelID;


        private int _IllustrationID;


        private DateTime _ModifiedDate;
        /// <summary>
        /// Set by each property setter and cleared by the controller after a successful write;
        /// Update and InsertUpdate skip objects whose flag is false.
        /// </summary>
        private bool _HasChanges;
        public ProductModelIllustration()
        {
            _HasChanges = false;
        }
        public ProductModelIllustration(int ProductModelID, int IllustrationID, DateTime ModifiedDate)
        {
            _ProductModelID = ProductModelID;
            _IllustrationID = IllustrationID;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }
        /// <summary>
        /// Leaves ModifiedDate at default(DateTime), the same value as DateTime.MinValue, which
        /// Insert or Update would then send unless ModifiedDate is assigned.
        /// </summary>
        public ProductModelIllustration(int ProductModelID, int IllustrationID)
        {
            _ProductModelID = ProductModelID;
            _IllustrationID = IllustrationID;
            _HasChanges = false;
        }
        public int ProductModelID
        {
            get
            { return _ProductModelID; }
            set
            {
                _ProductModelID = value;
                _HasChanges = true;
            }
        }

        public int IllustrationID
        {
            get
            { return _IllustrationID; }
            set
            {
                _IllustrationID = value;
                _HasChanges = true;
            }
        }

        public DateTime ModifiedDate
        {
            get
            { return _ModifiedDate; }
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// The public setter lets callers force a write for a constructor-built object, or mark an
        /// object clean without saving it.
        /// </summary>
        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
    }


    public class ProductModelIllustrationController
    {
        /// <summary>
        /// Shared by every method; Insert, Update and Delete may point Cmd at a transaction's
        /// connection for one call, and their finally blocks point it back at Cnn.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;
        /// <summary>
        /// Every method except IsExist clears both fields on success and fills them from the caught
        /// exception on failure, so they describe only the latest such call.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created at the first failed item in InsertUpdate and appended to from then on, including
        /// on later calls.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public ProductModelIllustrationController()
        {
            // Integrated Security logs in with the Windows identity of the running process.
            Cnn = new System.Data.SqlClient.SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        public int Insert(ProductModelIllustration ProductModelIllustrationObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int retVal = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A command that takes part in a transaction must run on that transaction's own
                // connection, so the connection is switched before the transaction is attached.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductModelIllustrationInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelIllustrationObj.ProductModelID);
                Cmd.Parameters.AddWithValue("@IllustrationID", ProductModelIllustrationObj.IllustrationID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductModelIllustrationObj.ModifiedDate);

                // This opens only Cnn, even when the command runs on the transaction's connection,
                // which must therefore already be open.
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                retVal = Cmd.ExecuteNonQuery();
                // Any positive row count marks the object clean; 0 leaves the flag set, so a later
                // InsertUpdate tries the object again.
                if (retVal > 0)
                    ProductModelIllustrationObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return retVal;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                // -1 is the failure value that InsertUpdate checks before it records an error
                // entry.
                return -1;
            }
            finally
            {
                // Runs on success and failure alike: closing Cnn and dropping the transaction
                // leave the shared command ready for the next call on the default connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        public int Update(ProductModelIllustration ProductModelIllustrationObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Unchanged objects are not sent, and the 0 returned here is the same value an update
            // matching no row returns.
            if (!ProductModelIllustrationObj.HasChanges)
                return 0;
            int retVal = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductModelIllustrationUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelIllustrationObj.ProductModelID);
                Cmd.Parameters.AddWithValue("@IllustrationID", ProductModelIllustrationObj.IllustrationID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductModelIllustrationObj.ModifiedDate);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                retVal = Cmd.ExecuteNonQuery();
                // Unlike Insert, only exactly one affected row clears the flag; for example, 0 or
                // 2 affected rows leave the object marked changed.
                if (retVal == 1)
                    ProductModelIllustrationObj.HasChanges = false;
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
        /// Rows are matched on the two IDs only, and ModifiedDate is not sent.
        /// </summary>
        public int Delete(ProductModelIllustration ProductModelIllustrationObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int retVal = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductModelIllustrationDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelIllustrationObj.ProductModelID);
                Cmd.Parameters.AddWithValue("@IllustrationID", ProductModelIllustrationObj.IllustrationID);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                retVal = Cmd.ExecuteNonQuery();
                if (retVal == 1)
                    ProductModelIllustrationObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return retVal;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                // A failure returns 0 here, not -1, so it equals the no-row result and only a
                // non-null ErrorMessage tells the two apart.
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
        /// Runs on Cnn with no transaction, because the finally blocks of Insert, Update and Delete
        /// leave Cmd pointed at Cnn without a transaction.
        /// </summary>
        public List<ProductModelIllustration> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelIllustrationSelectAll";

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                // CloseConnection closes Cnn when the reader is disposed at the end of the using
                // block, so the Close in finally then finds it already closed and has no effect.
                using (SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    // An empty result returns null, not an empty list, and this early return skips
                    // the reset of the error fields below.
                    if (!sdr.HasRows)
                        return null;
                    List<ProductModelIllustration> retList = new List<ProductModelIllustration>();
                    while (sdr.Read())
                    {
                        // NULL columns map to defaults; for example, a row with NULL
                        // IllustrationID and NULL ModifiedDate becomes IllustrationID 0 and
                        // DateTime.MinValue, with HasChanges false.
                        ProductModelIllustration p = new ProductModelIllustration(sdr["ProductModelID"] == DBNull.Value ? 0 : (int)sdr["ProductModelID"],
                            sdr["IllustrationID"] == DBNull.Value ? 0 : (int)sdr["IllustrationID"],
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
        /// Uses the same reading and NULL mapping as SelectAll, filtered by both IDs, and returns
        /// every row the procedure yields as a list.
        /// </summary>
        public List<ProductModelIllustration> Select(int ProductModelID, int IllustrationID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelIllustrationSelect";
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelID);
                Cmd.Parameters.AddWithValue("@IllustrationID", IllustrationID);
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                using (SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    if (!sdr.HasRows)
                        return null;
                    List<ProductModelIllustration> retList = new List<ProductModelIllustration>();
                    while (sdr.Read())
                    {
                        ProductModelIllustration p = new ProductModelIllustration(sdr["ProductModelID"] == DBNull.Value ? 0 : (int)sdr["ProductModelID"],
                            sdr["IllustrationID"] == DBNull.Value ? 0 : (int)sdr["IllustrationID"],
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
        /// The filter text goes to the stored procedure as one string parameter, and the procedure
        /// decides how it is applied.
        /// </summary>
        public List<ProductModelIllustration> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelIllustrationSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                using (SqlDataReader sdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    if (!sdr.HasRows)
                        return null;
                    List<ProductModelIllustration> retList = new List<ProductModelIllustration>();
                    while (sdr.Read())
                    {
                        ProductModelIllustration p = new ProductModelIllustration(sdr["ProductModelID"] == DBNull.Value ? 0 : (int)sdr["ProductModelID"],
                            sdr["IllustrationID"] == DBNull.Value ? 0 : (int)sdr["IllustrationID"],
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
        /// Reuses the single-row select procedure and checks only whether any row came back; unlike
        /// the other methods it rethrows instead of setting the error fields.
        /// </summary>
        public bool IsExist(int ProductModelID, int IllustrationID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelIllustrationSelect";
                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelID);
                Cmd.Parameters.AddWithValue("@IllustrationID", IllustrationID);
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
        /// Returns the sum of row counts from successful writes, and failed items are logged
        /// instead of counted. For example, three changed objects where two writes affect 1 row
        /// each and one returns -1 give 2 and add one error entry.
        /// </summary>
        public int InsertUpdate(List<ProductModelIllustration> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int retVal = 0, rv1 = 0;
            try
            {

                foreach (ProductModelIllustration obj in ObjList)
                {
                    if (!obj.HasChanges)
                        continue;
                    // IsExist always runs on Cnn outside any transaction, and it closes Cnn before
                    // Update or Insert reopens it.
                    if (IsExist(obj.ProductModelID, obj.IllustrationID))
                        retVal = Update(obj, UseTransaction, sqlTransaction);
                    else
                        retVal = Insert(obj, UseTransaction, sqlTransaction);
                    if (retVal == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        // The error fields are read right after the failing call set them and
                        // before the next item's call overwrites them.
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                        continue;
                    }
                    rv1+= retVal;
                }
                // Finishing the loop clears the fields even when items failed, so per-item
                // failures remain only in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return rv1;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Reached only when something outside the per-item -1 path throws, such as a null
                // list or IsExist rethrowing a database exception, and the partial sum is then
                // discarded.
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }

}
