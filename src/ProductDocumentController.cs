/*
 * Reads and writes rows that pair a ProductID with a DocumentID through stored procedures, using
 * one connection and one command owned by the controller. Write methods can join a caller's
 * transaction by running on that transaction's connection. Their finally blocks put the command
 * back on Cnn with no transaction, so the read methods, which set neither, run outside it.
 * Failures are caught and reported through ErrorSource, ErrorMessage and a sentinel return, except
 * in IsExist, which rethrows. InsertUpdate calls Insert or Update for each changed object,
 * choosing by an IsExist lookup on the key pair.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
    /// <summary>
    /// One instance holds a single command object, so calls on it must not overlap; each method
    /// resets the command's type, text and parameters before using it.
    /// </summary>
    public class ProductDocumentController
    {
        private SqlConnection Cnn;
        private SqlCommand Cmd;
        /// <summary>
        /// Set from the caught exception when a call fails and reset to null when it succeeds, so
        /// together they describe only the most recent call.
        /// </summary>
        public String ErrorSource;
        public String ErrorMessage;
        /// <summary>
        /// Created on the first failed item in InsertUpdate and appended to on later failures;
        /// nothing in this class clears it, so entries from earlier calls remain.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList ;
        
        /// <summary>
        /// The connection is created closed; methods open it when needed and close it in their
        /// finally blocks.
        /// </summary>
        public ProductDocumentController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        /// <summary>
        /// Runs the insert procedure with both keys and the date and returns the affected row
        /// count, or -1 with the error fields set when anything throws. A null sqlTransaction with
        /// UseTransaction true throws inside the try and so also returns -1.
        /// </summary>
        public int Insert(ProductDocument ProductDocumentObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Effected = 0;
            try
            {
                // Cleared first because the shared command still carries the parameters added by
                // the previous call.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // Inside a transaction the command must use that transaction's connection;
                // Cnn.Close in the finally block closes only the controller's own connection and
                // leaves the caller's connection as it was.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductDocumentInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductID", ProductDocumentObj.ProductID);
                Cmd.Parameters.AddWithValue("@DocumentID", ProductDocumentObj.DocumentID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductDocumentObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Effected = Cmd.ExecuteNonQuery();
                // A positive count marks the object as saved, so a later InsertUpdate skips it.
                if (Effected > 0) ProductDocumentObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return Effected;
            }
            catch (Exception e) 
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally { Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
        }
        public int Update(ProductDocument ProductDocumentObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Unchanged objects return 0 without touching the database or the error fields, so 0
            // means either nothing to save or no matching row.
            if (!ProductDocumentObj.HasChanges) return 0;
            int Effected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductDocumentUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductID", ProductDocumentObj.ProductID);
                Cmd.Parameters.AddWithValue("@DocumentID", ProductDocumentObj.DocumentID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductDocumentObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Effected = Cmd.ExecuteNonQuery();
                // Only exactly one affected row clears the flag; 0 or several rows leave the
                // object marked changed.
                if (Effected == 1) ProductDocumentObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return Effected;
            }
            catch (Exception e) 
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally { Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
        }
        /// <summary>
        /// On failure this returns 0 rather than -1, the same value as when no row matched; a
        /// non-null ErrorMessage tells the two apart.
        /// </summary>
        public int Delete(ProductDocument ProductDocumentObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Effected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductDocumentDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductID", ProductDocumentObj.ProductID);
                Cmd.Parameters.AddWithValue("@DocumentID", ProductDocumentObj.DocumentID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Effected = Cmd.ExecuteNonQuery();
                // A one-row delete clears HasChanges, so InsertUpdate would skip this object if it
                // were passed later.
                if (Effected == 1) ProductDocumentObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return Effected;
            }
            catch (Exception e) 
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return 0;
            }
            finally { Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
        }
        /// <summary>
        /// Returns null both when the procedure yields no rows and when it fails; ErrorMessage is
        /// null in the first case and set in the second.
        /// </summary>
        public List<ProductDocument> SelectAll()
        {
                 
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductDocumentSelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                // CloseConnection ties the connection to the reader, and the finally block closes
                // Cnn on every path, including the early return when there are no rows.
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<ProductDocument> ProductDocumentList = new List<ProductDocument>();
                while (reader.Read())
                {
                    // A NULL key column reads as 0 and a NULL date as DateTime.MinValue.
                    ProductDocument ProductDocumentObj = new ProductDocument ((reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],
                        (reader["DocumentID"] == DBNull.Value) ? 0 : (int)reader["DocumentID"],
                        (reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    ProductDocumentList.Add(ProductDocumentObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ProductDocumentList;
            }
            catch (Exception e)  
            {
                ErrorSource = e.Source;
                ErrorMessage= e.Message ;
                return null;
            }
            finally { Cnn.Close(); }
        }
        /// <summary>
        /// Builds its result the same way as SelectAll and returns a list rather than a single
        /// object, or null on no match or on failure.
        /// </summary>
        public List<ProductDocument> Select(int ProductID, int DocumentID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductDocumentSelect";
                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                Cmd.Parameters.AddWithValue("@DocumentID", DocumentID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<ProductDocument> ProductDocumentList = new List<ProductDocument>();
                while (reader.Read())
                {
                    ProductDocument ProductDocumentObj = new ProductDocument ((reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],
                        (reader["DocumentID"] == DBNull.Value) ? 0 : (int)reader["DocumentID"],
                        (reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    ProductDocumentList.Add(ProductDocumentObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ProductDocumentList;
            }
            catch (Exception e)  
            {
                ErrorSource = e.Source;
                ErrorMessage= e.Message ;
                return null;
            }
            finally { Cnn.Close(); }
        }
        /// <summary>
        /// whereExpression goes to the procedure unchanged as a parameter value; how it is applied
        /// is decided there.
        /// </summary>
        public List<ProductDocument> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductDocumentSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<ProductDocument> ProductDocumentList = new List<ProductDocument>();
                while (reader.Read())
                {
                    ProductDocument ProductDocumentObj = new ProductDocument ((reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],
                        (reader["DocumentID"] == DBNull.Value) ? 0 : (int)reader["DocumentID"],
                        (reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    ProductDocumentList.Add(ProductDocumentObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ProductDocumentList;
            }
            catch (Exception e)  
            {
                ErrorSource = e.Source;
                ErrorMessage= e.Message ;
                return null;
            }
            finally { Cnn.Close(); }
        }
        /// <summary>
        /// Reports only whether the select returned any rows. Unlike the other methods it lets
        /// exceptions escape instead of setting the error fields, so a failed lookup inside
        /// InsertUpdate lands in InsertUpdate's own catch.
        /// </summary>
        public Boolean IsExist(int ProductID, int DocumentID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductDocumentSelect";
                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                Cmd.Parameters.AddWithValue("@DocumentID", DocumentID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return false;
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally { Cnn.Close(); }
        }
        
        /// <summary>
        /// Returns the sum of affected rows. A -1 from Insert or Update is recorded in
        /// InsertUpdateErrorList with that call's error text, and the loop continues. Example:
        /// first object unchanged, second updates one row, third insert fails; the result is 1 with
        /// one error entry. An exception from IsExist ends the loop with -1, and writes already
        /// made stay.
        /// </summary>
        public int InsertUpdate(List<ProductDocument> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Effected = 0;
            int EffectedTotal = 0;
             try
            {
                foreach (ProductDocument Obj in ObjList)
                {
                    if (!Obj.HasChanges) continue;
                    if (IsExist(Obj.ProductID, Obj.DocumentID)) Effected = Update(Obj, UseTransaction, sqlTransaction);
                    else Effected = Insert(Obj, UseTransaction, sqlTransaction);
                    
                    if (Effected == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(Obj, ErrorSource, ErrorMessage));
                    }
                    else EffectedTotal = EffectedTotal + Effected;
                }
                // Reset even when some items failed, so per-item failures show only in
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return EffectedTotal;
            }
            catch (Exception e) 
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally { Cnn.Close(); }
                
        }
    }
}
