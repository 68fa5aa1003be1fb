/*
 * Saves and loads ProductDescription objects, each with an ID, a description, a row GUID and a
 * modification date, through stored procedures. It follows the same pattern as the Illustration
 * controller: one connection and one command per instance, reconfigured by every method, so calls
 * on one instance must run one at a time. Insert, Update and Delete can join a caller's
 * transaction and restore the command to the controller's own connection afterwards. Select,
 * SelectAll and SelectWhere build objects from reader rows. InsertUpdate runs IsExist and then
 * Update or Insert for each changed object, summing the results and collecting failures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ElnoZa
{
    #region "ProductDescriptionController"
    /// Summary description for ProductDescription
    public class ProductDescriptionController
    {
        /// <summary>
        /// Owned by this controller; it is opened on demand and closed in every method's finally
        /// block.
        /// </summary>
        private SqlConnection Cnn;
        /// <summary>
        /// One command for all methods; every call clears its parameters and sets its type and text
        /// again before executing.
        /// </summary>
        private SqlCommand Cmd;
        /// <summary>
        /// Describe only the last call: failure fills them from the exception and success resets
        /// them to null.
        /// </summary>
        public string ErrorSource, ErrorMessage;
        /// <summary>
        /// Created lazily by InsertUpdate and never emptied here, so failures from earlier
        /// InsertUpdate calls are still listed after later calls.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        #region "#constructor#"
        /// Initilaize the ProductDescription class; set its connection string and SqlCommand connection to the right connection
        public ProductDescriptionController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        #endregion

        #region "#Insert#"
        /// Inserts a new ProductDescription into the database.
        /// If the item was inserted successfully it returns the number of affected rows, and it return -1 in case of an error.
        public int Insert(ProductDescription ProductDescriptionObj,bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // Chooses the transaction's connection when UseTransaction is true; with a null
                // sqlTransaction this line throws, and the catch turns that into -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductDescriptionInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
             // A null Description is sent as DBNull.Value, so the procedure sees SQL NULL; rowguid
             // and ModifiedDate are passed as the object holds them.
             Cmd.Parameters.AddWithValue("@Description", ProductDescriptionObj.Description ==null ? DBNull.Value : (object)ProductDescriptionObj.Description);
Cmd.Parameters.AddWithValue("@rowguid", (object)ProductDescriptionObj.rowguid);
Cmd.Parameters.AddWithValue("@ModifiedDate", (object)ProductDescriptionObj.ModifiedDate);
// Output parameter through which the procedure hands back the generated key.
Cmd.Parameters.Add("@ProductDescriptionID", SqlDbType.Int).Direction = ParameterDirection.Output;
                // Opens only the controller's connection; the caller manages a transaction's
                // connection.
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                result = Cmd.ExecuteNonQuery();
                // The new key is written to the object whenever execution succeeds, but HasChanges
                // is cleared only when at least one row was affected.
                ProductDescriptionObj.ProductDescriptionID = (int)Cmd.Parameters["@ProductDescriptionID"].Value;
                if (result > 0)
                    ProductDescriptionObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return result;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                // Every exception in the block ends up here and is returned as -1, with its source
                // and message kept for the caller.
                return -1;
            }
            finally
            {
                // Always closes the controller's connection, clears the transaction and rebinds
                // the command to the controller's connection; the read methods depend on this
                // because they never set either.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        #endregion
        
        #region "#Update#"
        /// Updates an existing ProductDescription.
        /// If item was updated successfully it returns a 1 , If this ProductDescription has no changes or was not found it returns 0 and if an error occured it returns a -1 .
        public int Update(ProductDescription ProductDescriptionObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Objects not marked as changed are not sent, so a 0 here says nothing about whether
            // the row exists.
            if (!ProductDescriptionObj.HasChanges)
                return 0;
            int result =0;
            try
            {
                    Cmd.Parameters.Clear();
                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                    Cmd.CommandText = "ProductDescriptionUpdate";
                    if (UseTransaction)
                        Cmd.Transaction = sqlTransaction;
                    Cmd.Parameters.AddWithValue("@ProductDescriptionID", (object)ProductDescriptionObj.ProductDescriptionID);
Cmd.Parameters.AddWithValue("@Description", ProductDescriptionObj.Description ==null ? DBNull.Value : (object)ProductDescriptionObj.Description);
Cmd.Parameters.AddWithValue("@rowguid", (object)ProductDescriptionObj.rowguid);
Cmd.Parameters.AddWithValue("@ModifiedDate", (object)ProductDescriptionObj.ModifiedDate);
                    if (Cnn.State != ConnectionState.Open)
                        Cnn.Open();
                    result = Cmd.ExecuteNonQuery();
                    // Exactly one affected row marks the object as saved. A count of 0 means no
                    // row had this ID, and the object stays marked as changed.
                    if (result == 1)
                        ProductDescriptionObj.HasChanges = false;
                    ErrorSource = null;
                    ErrorMessage = null;
                    return result;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return -1;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        #endregion

        #region "#Delete#"
        /// Deletes an existing ProductDescription.
        /// This Primary Key
        /// Returns 1 if item was deleted successfully, 0 otherwise.
        public int Delete(ProductDescription ProductDescriptionObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                    Cmd.Parameters.Clear();
                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                    Cmd.CommandText = "ProductDescriptionDelete";
                    if (UseTransaction)
                        Cmd.Transaction = sqlTransaction;
                    // Only the key is sent; the other properties play no part in the delete.
                    Cmd.Parameters.AddWithValue("@ProductDescriptionID", (object)ProductDescriptionObj.ProductDescriptionID);
                    if (Cnn.State != ConnectionState.Open)
                        Cnn.Open();
                    result = Cmd.ExecuteNonQuery();
                    // Marks a deleted object as unchanged, so InsertUpdate passes over it.
                    if (result == 1)
                        ProductDescriptionObj.HasChanges = false;
                    ErrorSource = null;
                    ErrorMessage = null;
                    return result;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                // A failure returns 0 here, not -1, so it looks like a delete that matched
                // nothing; check ErrorMessage to tell the two apart.
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        #endregion

        #region "#SelectAll#"
        /// Returns a List<ProductDescription> of all the ProductDescriptions in the Database.
        /// If ProductDescriptions does not exist or an error occured it returns null.
        public List<ProductDescription> SelectAll()
        {
            try
            {
                // Neither Connection nor Transaction is set, so this runs on the controller's own
                // connection, as left by the constructor or by a write method's finally block.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductDescriptionSelectAll";
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                // CloseConnection closes the connection along with the reader, and the finally
                // block closes the connection again; the loop copies every row before either
                // happens.
                SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // No rows gives null, not an empty list, and an error gives null too; only
                // ErrorMessage separates the two.
                if (!dr.HasRows)
                    return null;
                List<ProductDescription> li = new List<ProductDescription>();
                while (dr.Read())
                {
                // NULL columns become defaults: ProductDescriptionID becomes 0, rowguid becomes
                // Guid.Empty and ModifiedDate becomes DateTime.MinValue. Description goes through
                // ToString, so a NULL comes back as an empty string, and saving that object again
                // sends an empty string instead of NULL.
                ProductDescription ProductDescriptionobj = new ProductDescription((dr["ProductDescriptionID"] == DBNull.Value ? 0 : (int)dr["ProductDescriptionID"]),(dr["Description"].ToString()),(dr["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)dr["rowguid"]),(dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));
                    li.Add(ProductDescriptionobj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return li;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return null;
            }
            finally { Cnn.Close(); }

        }
        #endregion

        #region "#Select#"
        /// Returns a List<ProductDescription> filled with the ProductDescription that has this id.
        /// This ProductDescription
        /// If the ProductDescription does not exist or an error occured it returns null.
        public List<ProductDescription> Select(int ProductDescriptionID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductDescriptionSelect";
                // Gives every row the procedure returns for this ID as a list, or null when there
                // are none.
                Cmd.Parameters.AddWithValue("@ProductDescriptionID", ProductDescriptionID);
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!dr.HasRows)
                    return null;
                List<ProductDescription> li = new List<ProductDescription>();
                while(dr.Read())
                {
                ProductDescription ProductDescriptionobj = new ProductDescription((dr["ProductDescriptionID"] == DBNull.Value ? 0 : (int)dr["ProductDescriptionID"]),(dr["Description"].ToString()),(dr["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)dr["rowguid"]),(dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));
                    li.Add(ProductDescriptionobj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return li;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return null;
            }
            finally { Cnn.Close(); }
        }
        #endregion

        #region "#SelectWhere that receives where expression#"
        /// Returns a List<ProductDescription> filled with the ProductDescriptions in the Database that match the where expression.
        /// If no ProductDescription matches or an error occured it returns null.
        public List<ProductDescription> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductDescriptionSelectWhere";
                // The caller's expression is handed to the procedure unchanged as a parameter; the
                // filtering itself happens in the procedure.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!dr.HasRows)
                    return null;
                List<ProductDescription> li = new List<ProductDescription>();
                while (dr.Read())
                {
                ProductDescription ProductDescriptionobj = new ProductDescription((dr["ProductDescriptionID"] == DBNull.Value ? 0 : (int)dr["ProductDescriptionID"]),(dr["Description"].ToString()),(dr["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)dr["rowguid"]),(dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));
                    li.Add(ProductDescriptionobj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return li;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return null;
            }
            finally { Cnn.Close(); }
        }
        #endregion

        #region "#IsExist#"
        /// This method checks if a specific ProductDescription exist in the database
        /// This ProductDescription
        /// returns true if item exist in the database, false otherwise.
        public bool IsExist(int ProductDescriptionID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                // Runs the same select procedure and checks only whether a row came back.
                Cmd.CommandText = "ProductDescriptionSelect";
                Cmd.Parameters.AddWithValue("@ProductDescriptionID", ProductDescriptionID);
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows)
                    return false;
                return true;
            }
            catch (Exception objError)
            {
                // Errors are rethrown here instead of being stored, unlike in the other methods;
                // when called from InsertUpdate, that method's catch turns them into -1.
                throw objError;
            }
            finally { Cnn.Close(); }
        }
        #endregion

        #region "#InsertUpdate. Inserts or updates all entities in the List<Entity> with their respective values(if they have changed)#"
        /// Inserts or updates all entities in the List with their respective values. (if they have changed)
        /// Returns either the number of Update or Insert the method preformed or -1 if the func failed.
        public int InsertUpdate(List<ProductDescription> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int ObjResult = 0; int result = 0;
            try
            {
                // A null list throws here and is reported as -1 by the catch below.
                foreach (ProductDescription obj in ObjList)
                {
                    if (!obj.HasChanges)
                        continue;

                    // Existence is checked on the controller's connection without the transaction.
                    // The result chooses Update for a known ID and Insert otherwise, so a new
                    // object whose ID is 0 is inserted unless a row with ID 0 exists.
                    if (IsExist(obj.ProductDescriptionID))
                        ObjResult = Update(obj, UseTransaction, sqlTransaction);
                    else
                        ObjResult = Insert(obj, UseTransaction, sqlTransaction);

                    // A -1 from Insert or Update is logged with the error fields that call set,
                    // and the loop moves on; every other result adds to the total. For example,
                    // results of 1, 0 and -1 give a total of 1 and one new error entry.
                    if (ObjResult == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else
                        result = result + ObjResult;
                }
                // Reset even if some items failed, so per-item details live only in
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return result;
            }
            catch (Exception objError)
            {
                // Reached when IsExist throws or ObjList is null; items saved before that point
                // stay saved.
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
        #endregion

    }
    #endregion


}
