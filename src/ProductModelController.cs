/*
 * Reads and writes product model rows through stored procedures, mapping them to and from
 * ProductModel objects. Each controller creates one connection and one command, and every method
 * shares them, so each method first clears the command's parameters and sets its procedure name.
 * Write methods can run on a caller's transaction and then put the command back on the
 * controller's own connection. Failures are reported through ErrorSource and ErrorMessage plus a
 * sentinel return value instead of exceptions, except in IsExist, whose exceptions propagate.
 * InsertUpdate ties these together: for each changed object it asks IsExist, calls Update or
 * Insert, and collects per-object errors.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ElnoZa
{
    public class ProductModelController
    {
        /// <summary>
        /// Each method closes this connection in its finally block, so it stays open only for the
        /// length of a call.
        /// </summary>
        SqlConnection Cnn;
        /// <summary>
        /// Every call reuses this single command, which is why each method resets its parameters,
        /// type and text first. Concurrent calls on one instance would overwrite each other's
        /// settings.
        /// </summary>
        SqlCommand Cmd;

        /// <summary>
        /// Set from the last caught exception and set back to null after each successful call, so
        /// these describe only the most recent operation that records errors.
        /// </summary>
        public String ErrorSource;
        public String ErrorMessage;
        /// <summary>
        /// InsertUpdate creates this on its first failed item and only appends to it afterwards, so
        /// entries from earlier calls remain until the caller clears the list.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public ProductModelController()
        {

            // Targets the local default SQL Server instance, database elnoza, with Windows
            // authentication. The connection is only created here, not opened.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True"); 
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        
        /// <summary>
        /// Inserts one object and returns the rows affected, or -1 on any exception. When
        /// UseTransaction is true, the command runs on sqlTransaction's connection; a null
        /// sqlTransaction then throws and the method returns -1.
        /// </summary>
        public int Insert(ProductModel ProductModelObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
			int RowsAffected = 0;
            
			try
            {            
				Cmd.Parameters.Clear(); 
				Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductModelInsert";
				if (UseTransaction) Cmd.Transaction = sqlTransaction;


                                // Null strings are sent as DBNull because a null parameter value
                                // would leave the parameter unsupplied.
                                Cmd.Parameters.AddWithValue("@Name",  ProductModelObj.Name ?? (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CatalogDescription",  ProductModelObj.CatalogDescription ?? (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Instructions",  ProductModelObj.Instructions ?? (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid",  ProductModelObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate",  ProductModelObj.ModifiedDate);
                // The procedure fills this output parameter with the new key, and the method reads
                // it back after execution.
                Cmd.Parameters.Add("@ProductModelID", SqlDbType.Int).Direction = ParameterDirection.Output;
                
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				RowsAffected = Cmd.ExecuteNonQuery();	            
				// Copies the generated key into the object so that later Update, Delete or IsExist
				// calls address the new row. The procedure must set the output, because casting a
				// DBNull value throws and the method then returns -1.
				ProductModelObj.ProductModelID = (int)Cmd.Parameters["@ProductModelID"].Value;
                
                // Any positive count marks the object as saved, whereas Update and Delete require
                // exactly one row.
                if (RowsAffected > 0) ProductModelObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return RowsAffected;
            }

			catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                return -1;
            }
            finally
            {
                // Resetting Transaction and Connection returns Cmd to its default state, so a
                // later call without a transaction does not run on the caller's transaction
                // connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
			
        }// End Of Insert 

        
        
        /// <summary>
        /// Sends all fields keyed by ProductModelID. It returns 0 without touching the database
        /// when HasChanges is false, the rows affected on success, or -1 on exception.
        /// </summary>
        public int Update(ProductModel ProductModelObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!ProductModelObj.HasChanges) return 0;

			int RowsAffected = 0;
            
			try
            {            
				Cmd.Parameters.Clear(); 
				Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductModelUpdate";
				if (UseTransaction) Cmd.Transaction = sqlTransaction;


                                Cmd.Parameters.AddWithValue("@ProductModelID",  ProductModelObj.ProductModelID);
                Cmd.Parameters.AddWithValue("@Name",  ProductModelObj.Name ?? (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CatalogDescription",  ProductModelObj.CatalogDescription ?? (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Instructions",  ProductModelObj.Instructions ?? (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid",  ProductModelObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate",  ProductModelObj.ModifiedDate);
                
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				RowsAffected = Cmd.ExecuteNonQuery();	            
                
                // Only an exact single-row update clears HasChanges; a result of 0 rows, as when
                // no row has this ID, leaves the object marked as changed.
                if (RowsAffected == 1) ProductModelObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return RowsAffected;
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
			
        }// End Of Update 



        /// <summary>
        /// Deletes the row with the object's ProductModelID. On exception it returns 0, the same
        /// value as when no row matched, so callers check ErrorMessage to tell the two apart.
        /// </summary>
        public int Delete(ProductModel ProductModelObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
			int RowsAffected = 0;
            
			try
            {            
				Cmd.Parameters.Clear(); 
				Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductModelDelete";
				if (UseTransaction) Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelObj.ProductModelID);
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				RowsAffected = Cmd.ExecuteNonQuery();	            
                
                if (RowsAffected == 1) ProductModelObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return RowsAffected;
            }

			catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }


			
        }// End Of Delete


        /// <summary>
        /// Returns every row in a new list. It returns null when the procedure yields no rows, and
        /// null with ErrorMessage set on exception, so the list it returns always holds at least
        /// one item.
        /// </summary>
        public List<ProductModel> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelSelectAll";

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Rdr.HasRows)return null; 

                List<ProductModel>ObjList = new List<ProductModel>();
                
			    while (Rdr.Read())
			    {
					 // NULL columns map to defaults: the ID to 0, rowguid to Guid.Empty and
					 // ModifiedDate to DateTime.MinValue. Name uses ToString, so NULL becomes an
					 // empty string, while the two description fields use 'as string' and stay
					 // null.
					 ProductModel obj = new ProductModel(Rdr["ProductModelID"] == DBNull.Value?0 :(int)Rdr["ProductModelID"],Rdr["Name"].ToString(),Rdr["CatalogDescription"] as string,Rdr["Instructions"] as string,Rdr["rowguid"] == DBNull.Value?Guid.Empty :(Guid)Rdr["rowguid"],Rdr["ModifiedDate"] == DBNull.Value?DateTime.MinValue :(DateTime)Rdr["ModifiedDate"]);

                     ObjList.Add(obj);
                }
                
                ErrorSource = null;
                ErrorMessage = null;
                
                return ObjList;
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
			
        }// End Of SelectAll


        /// <summary>
        /// Fetches the rows for one ID but keeps the list shape of SelectAll, so a missing ID gives
        /// null rather than an empty list.
        /// </summary>
        public List<ProductModel> Select(int ProductModelID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelSelect";

                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelID);
				
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Rdr.HasRows)return null; 

                List<ProductModel>ObjList = new List<ProductModel>();
                
			    while (Rdr.Read())
			    {
					 ProductModel obj = new ProductModel(Rdr["ProductModelID"] == DBNull.Value?0 :(int)Rdr["ProductModelID"],Rdr["Name"].ToString(),Rdr["CatalogDescription"] as string,Rdr["Instructions"] as string,Rdr["rowguid"] == DBNull.Value?Guid.Empty :(Guid)Rdr["rowguid"],Rdr["ModifiedDate"] == DBNull.Value?DateTime.MinValue :(DateTime)Rdr["ModifiedDate"]);

                     ObjList.Add(obj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return ObjList;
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
			
        }// End Of Select 


        /// <summary>
        /// Passes whereExpression unchanged as the procedure's only parameter; the procedure
        /// decides how it filters. Rows map the same way as in SelectAll.
        /// </summary>
        public List<ProductModel> SelectWhere(string whereExpression) 
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelSelectWhere";

				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Rdr.HasRows)return null; 

                List<ProductModel>ObjList = new List<ProductModel>();
                
			    while (Rdr.Read())
			    {
					 ProductModel obj = new ProductModel(Rdr["ProductModelID"] == DBNull.Value?0 :(int)Rdr["ProductModelID"],Rdr["Name"].ToString(),Rdr["CatalogDescription"] as string,Rdr["Instructions"] as string,Rdr["rowguid"] == DBNull.Value?Guid.Empty :(Guid)Rdr["rowguid"],Rdr["ModifiedDate"] == DBNull.Value?DateTime.MinValue :(DateTime)Rdr["ModifiedDate"]);

                     ObjList.Add(obj);
                }
 
                ErrorSource = null;
                ErrorMessage = null;

                return ObjList;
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
			
        }// End Of SelectWhere 


        /// <summary>
        /// Runs the same procedure as Select and reports whether it returned any row. Unlike the
        /// other methods it records no error; exceptions are rethrown to the caller.
        /// </summary>
        public bool IsExist(int ProductModelID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductModelSelect";

                Cmd.Parameters.AddWithValue("@ProductModelID", ProductModelID);

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                
                SqlDataReader Rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Rdr.HasRows)return false; 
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
			
        }// End Of IsExist 


        /// <summary>
        /// Saves each object whose HasChanges is true, updating IDs that already exist and
        /// inserting the others. It returns the sum of the successful row counts, and a failed item
        /// is added to InsertUpdateErrorList without stopping the loop. Example: if one insert
        /// returns 1, one update fails with -1 and one update returns 1, the result is 2 and one
        /// error entry is added.
        /// </summary>
        public int InsertUpdate(List<ProductModel> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
			int AffectedRows = 0;
			int TotalAffectedRows = 0;


            try
            {            

				foreach (ProductModel ObjInsertUpdate in ObjList)
				{

                    // Unchanged objects are skipped before IsExist, so they cost no database round
                    // trip.
                    if (!ObjInsertUpdate.HasChanges)
                        continue;

					// An exception from IsExist jumps to the outer catch, which ends the loop and
					// returns -1; objects handled earlier keep their writes.
					if (IsExist(ObjInsertUpdate.ProductModelID)) AffectedRows = Update (ObjInsertUpdate , UseTransaction, sqlTransaction );
					else AffectedRows = Insert  (ObjInsertUpdate, UseTransaction, sqlTransaction);

					if (AffectedRows == -1)
					{
						if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
						// ErrorSource and ErrorMessage are captured here because the next
						// successful call clears them.
						InsertUpdateErrorList.Add(new ErrorObj(ObjInsertUpdate, ErrorSource, ErrorMessage ));
					}
					else TotalAffectedRows += AffectedRows ;

				}

                
                // These are cleared even when items failed, so afterwards the per-item details
                // exist only in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;

                return TotalAffectedRows;
            }

			catch (Exception ex)
            {
                // A null ObjList also ends up here, because foreach over null throws.
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                return -1;
            }
            finally
            {
                Cnn.Close();
            }
			
        }// End Of InsertUpdate 

    }
}
