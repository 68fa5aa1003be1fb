using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    /// <summary>
    /// Stored-procedure access for ProductSubcategory. One command and one connection serve every
    /// method, so an instance must not be used by overlapping calls.
    /// </summary>
    public class ProductSubcategoryController
    {
        /// <summary>
		/// Connection Object used to connecto to Database
		/// </summary>
		private SqlConnection Cnn;
		/// <summary>
		/// Query to execute
		/// </summary>
		private SqlCommand Cmd;
		/// <summary>
		/// ErrorSource used to stores the error source if InsertUpdateMethod Throw an error
		/// </summary>
		public string ErrorSource;
		/// <summary>
		/// ErrorMessage Used to stores the error message if InsertUpdateMethod Throw an error
		/// </summary>
		public string ErrorMessage;
		/// <summary>
		/// Used to stores the erorm if InsertUpdate lib functions throw an error
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;

        #region Constructor
        /// <summary>
		/// Contructor for ProductSubcategoryController , and initionlize Connection with Database
		/// </summary>
		public ProductSubcategoryController()
		{
			/// Adding Connection String to Connection Object
            Cnn = new System.Data.SqlClient.SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;
		}
        #endregion
    
        #region Insert

        /// <summary>
        /// Insert Method is used to Insert an Object in the Database 
        /// </summary>
        /// <param name="ProductSubcategoryObj" type="ElnoZa.ProductSubcategory">ProductSubcategory Object that want to be inserted in the Database</param>
        /// <returns type="int">Number of effected rows</returns>
        public int Insert(ProductSubcategory ProductSubcategoryObj,bool UseTransaction,SqlTransaction sqlTransaction)
		{
			// Returns -1 on any exception, including a null sqlTransaction when UseTransaction is
			// true. On success the new ProductSubcategoryID is written back to the object.
			int Num = 0;
			try
			{

				// Clear Object Parameters
				Cmd.Parameters.Clear();
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				// SqlClient rejects a command whose connection differs from its transaction's
				// connection.
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductSubcategoryInsert";
                if(UseTransaction) Cmd.Transaction = sqlTransaction;
				
				
				/// Adding Parameters
				Cmd.Parameters.AddWithValue("@ProductCategoryID", ProductSubcategoryObj.ProductCategoryID);
				// The select methods read Name with ToString(), which turns a NULL into an empty
				// string. A row that is read and then saved back therefore stores an empty string
				// here, not NULL.
				Cmd.Parameters.AddWithValue("@Name", (ProductSubcategoryObj.Name != null) ? ProductSubcategoryObj.Name : (object)DBNull.Value);
				Cmd.Parameters.AddWithValue("@rowguid", ProductSubcategoryObj.rowguid);
				// AddWithValue types this as SQL datetime, whose range starts in 1753.
				// DateTime.MinValue, which the select methods use for a NULL date, is year 1, so
				// saving such an object fails and returns -1.
				Cmd.Parameters.AddWithValue("@ModifiedDate", ProductSubcategoryObj.ModifiedDate);
				// Declared as Int with no value; the procedure must fill it for the cast after
				// execution to succeed.
				Cmd.Parameters.Add("@ProductSubcategoryID", SqlDbType.Int).Direction = ParameterDirection.Output;

				// The empty statement means the connection is opened only when it is not already
				// open.
				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteNonQuery() Recerves "INSERT", "UPDATE", "DELETE" 
				// Statements
				Num = Cmd.ExecuteNonQuery();
				// A DBNull output makes this cast throw, so the method returns -1 even if the
				// insert ran.
				ProductSubcategoryObj.ProductSubcategoryID = (int)Cmd.Parameters["@ProductSubcategoryID"].Value;
				// Any positive count clears HasChanges, while Update and Delete require exactly 1.
				if(Num > 0) ProductSubcategoryObj.HasChanges = false;
				ErrorSource = null;
                ErrorMessage = null;
                return Num;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
				return -1;
			}
			finally
			{
				/// Close the Connection
				Cnn.Close();
				// The shared command goes back to Cnn with no transaction, so the select methods,
				// which never set these, run on Cnn.
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}
        #endregion
    
        #region Update

        /// <summary>
        /// Update Method is used to Update an Object in the Database 
        /// </summary>
        /// <param name="ProductSubcategoryObj" type="ElnoZa.ProductSubcategory">ProductSubcategory Object that want to be updated in the Database</param>
        /// <returns type="int">Number of effected rows</returns>
        public int Update(ProductSubcategory ProductSubcategoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			// An unchanged object returns 0 without a database call, which has the same value as
			// an update that matched no row.
			if (!ProductSubcategoryObj.HasChanges) return 0;

			int Num = 0;
			try
			{
				// Clear Object Parameters
				Cmd.Parameters.Clear();
				// Clear Object command
Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductSubcategoryUpdate";
                if(UseTransaction) Cmd.Transaction = sqlTransaction;
				
				/// Adding Parameters
				// Primary Key is used in the WHere Expression of Com
				Cmd.Parameters.AddWithValue("@ProductSubcategoryID", ProductSubcategoryObj.ProductSubcategoryID);
				Cmd.Parameters.AddWithValue("@ProductCategoryID", ProductSubcategoryObj.ProductCategoryID);
				Cmd.Parameters.AddWithValue("@Name", (ProductSubcategoryObj.Name != null) ? ProductSubcategoryObj.Name : (object)DBNull.Value);
				Cmd.Parameters.AddWithValue("@rowguid", ProductSubcategoryObj.rowguid);
				Cmd.Parameters.AddWithValue("@ModifiedDate", ProductSubcategoryObj.ModifiedDate);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteNonQuery() Recerves "INSERT", "UPDATE", "DELETE" 
				// Statements
				Num = Cmd.ExecuteNonQuery();
				// Under SET NOCOUNT ON, ExecuteNonQuery returns -1. That leaves HasChanges set and
				// reads to InsertUpdate as a failure.
				if(Num == 1) ProductSubcategoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return Num;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
				return -1;
			}
			finally
			{
				/// Close the Connection
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}
        #endregion
    
        #region Delete

        /// <summary>
        /// Delete Method is used to Delete an Object in the Database 
        /// </summary>
        /// <param name="ProductSubcategoryObj" type="ElnoZa.ProductSubcategory">ProductSubcategory Object that want to be deleted in the Database</param>
        /// <returns type="int">Number of effected rows</returns>
        public int Delete(ProductSubcategory ProductSubcategoryObj , bool UseTransaction, SqlTransaction sqlTransaction)
		{
			// Returns 0 on an exception rather than -1, so a failure and a missing row give the
			// same value; ErrorMessage tells them apart.
			int Num = 0;
			try
			{

				// Clear Object Parameters
				Cmd.Parameters.Clear();
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "ProductSubcategoryDelete";
                if(UseTransaction) Cmd.Transaction = sqlTransaction;

				/// Adding Parameters
				// Primary Key is used in the WHere Expression of Com
				Cmd.Parameters.AddWithValue("@ProductSubcategoryID", ProductSubcategoryObj.ProductSubcategoryID);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteNonQuery() Recerves "INSERT", "UPDATE", "DELETE" 
				// Statements
				Num = Cmd.ExecuteNonQuery();
				if(Num == 1) ProductSubcategoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return Num;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
				return 0;
			}
			finally
			{
				/// Close the Connection
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}
        #endregion
    
        #region SelectAll
        /// <summary>
        /// SelectAll Method is used to Select All ProductSubcategory from the Database 
        /// </summary>
        /// <returns type="System.Collections.Generic.List<ProductSubcategory>"></returns>
        public List<ProductSubcategory> SelectAll()
		{	
			// Returns null both when no row exists and on an exception; an empty list is never
			// returned. The no-rows path leaves the error fields as the previous call set them.
			try
			{
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				/// Clear Object Parameters
				Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductSubcategorySelectAll";

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteReader() Recerves "SELECT" 
				// CommandBehavior.CloseConnection that close the connection when The DataReader is Closed
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!dr.HasRows) return null;
				List<ProductSubcategory> ObjList = new List<ProductSubcategory>();

				ProductSubcategory ProductSubcategoryObj;
				while (dr.Read())
				{
					// NULL ids become 0, a NULL rowguid becomes Guid.Empty, and a NULL date
					// becomes DateTime.MinValue. ToString() turns a NULL Name into an empty string
					// rather than null.
					ProductSubcategoryObj = new ProductSubcategory(
							((dr["ProductSubcategoryID"] == DBNull.Value)?0:(int)dr["ProductSubcategoryID"]), 
							((dr["ProductCategoryID"] == DBNull.Value)?0:(int)dr["ProductCategoryID"]), 
							dr["Name"].ToString(), 
							((dr["rowguid"] == DBNull.Value)?Guid.Empty:(System.Guid)dr["rowguid"]), 
							((dr["ModifiedDate"] == DBNull.Value)?DateTime.MinValue:(System.DateTime)dr["ModifiedDate"])
					);
					ObjList.Add(ProductSubcategoryObj);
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
				/// Close the Connection
				Cnn.Close();
			}
			
		}
        #endregion
    
        #region Select
        /// <summary>
        /// Select Method is used to Select ProductSubcategory from the Database 
        /// </summary>
		/// <param name="ProductSubcategoryID">ProductSubcategoryID</param>
        /// <returns type="System.Collections.Generic.List<ProductSubcategory>"></returns>
        public List<ProductSubcategory> Select(int ProductSubcategoryID)
		{	
			try
			{
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				/// Clear Object Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductSubcategorySelect";
                
				/// Adding Parameters
				Cmd.Parameters.AddWithValue("@ProductSubcategoryID", ProductSubcategoryID);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteReader() Recerves "SELECT" 
				// CommandBehavior.CloseConnection that close the connection when The DataReader is Closed
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!dr.HasRows) return null;
				List<ProductSubcategory> ObjList = new List<ProductSubcategory>();

				ProductSubcategory ProductSubcategoryObj;
				while (dr.Read())
				{
					ProductSubcategoryObj = new ProductSubcategory(
							((dr["ProductSubcategoryID"] == DBNull.Value)?0:(int)dr["ProductSubcategoryID"]), 
							((dr["ProductCategoryID"] == DBNull.Value)?0:(int)dr["ProductCategoryID"]), 
							dr["Name"].ToString(), 
							((dr["rowguid"] == DBNull.Value)?Guid.Empty:(System.Guid)dr["rowguid"]), 
							((dr["ModifiedDate"] == DBNull.Value)?DateTime.MinValue:(System.DateTime)dr["ModifiedDate"])
					);
					ObjList.Add(ProductSubcategoryObj);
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
				/// Close the Connection
				Cnn.Close();
			}
			
		}
        #endregion
    
        #region SelectWhere
        /// <summary>
        /// SelectWhere Method is used to Select ProductSubcategory from the Database Based on a whereExpression
        /// </summary>
		/// <param name="whereExpression">Sql Where Expression</param>
        /// <returns type="System.Collections.Generic.List<ProductSubcategory>"></returns>
        public List<ProductSubcategory> SelectWhere(string whereExpression)
		{	
			try
			{
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				/// Clear Object Parameters
				Cmd.Parameters.Clear();
				// The expression reaches the procedure as one string parameter; what it matches
				// depends on the procedure.
				Cmd.CommandText = "ProductSubcategorySelectWhere";
				/// Adding Parameters
				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteReader() Recerves "SELECT" 
				// CommandBehavior.CloseConnection that close the connection when The DataReader is Closed
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!dr.HasRows) return null;
				List<ProductSubcategory> ObjList = new List<ProductSubcategory>();

				ProductSubcategory ProductSubcategoryObj;
				while (dr.Read())
				{
					ProductSubcategoryObj = new ProductSubcategory(
							((dr["ProductSubcategoryID"] == DBNull.Value)?0:(int)dr["ProductSubcategoryID"]), 
							((dr["ProductCategoryID"] == DBNull.Value)?0:(int)dr["ProductCategoryID"]), 
							dr["Name"].ToString(), 
							((dr["rowguid"] == DBNull.Value)?Guid.Empty:(System.Guid)dr["rowguid"]), 
							((dr["ModifiedDate"] == DBNull.Value)?DateTime.MinValue:(System.DateTime)dr["ModifiedDate"])
					);
					ObjList.Add(ProductSubcategoryObj);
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
				/// Close the Connection
				Cnn.Close();
			}
			
		}
        #endregion
    
        #region IsExist
        /// <summary>
        /// IsExist Method is used to Determines Whether an Object is Exist or Not
        /// </summary>
        /// <param name="ProductSubcategoryID">ProductSubcategoryID</param>
        /// <returns type="bool">true  if ProductSubcategory is Exist </returns>
        public bool IsExist(int ProductSubcategoryID)
		{
			// Runs on Cnn, not on any transaction passed to InsertUpdate, and lets exceptions
			// escape instead of setting the error fields.
			try
			{
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				/// Clear Object Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandText = "ProductSubcategorySelect";
				
				/// Adding Parameters
				Cmd.Parameters.AddWithValue("@ProductSubcategoryID", ProductSubcategoryID);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteReader() Recerves "SELECT" 
				// CommandBehavior.CloseConnection that close the connection when The DataReader is Closed
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!dr.HasRows) return false;
				return true;
			}
			catch (Exception ex)
			{
				// The exception reaches InsertUpdate's catch, which stops the remaining items and
				// returns -1 for the batch.
				throw ex;
			}
			finally
			{
				/// Close the Connection
				Cnn.Close();
			}
			
		}
        #endregion

        #region InsertUpdate
		/// <summary>
        /// InsertUpdate Method Receives list of ProductSubcategory and Call Insert and Update Functions according to Object Status
        /// </summary>
        /// <param name="ObjList">Generic List Contains ProductSubcategory Objects</param>
        /// <returns type="int">Number of efected rows</returns>
        public int InsertUpdate(List<ProductSubcategory> ObjList,bool UseTransaction , SqlTransaction sqlTransaction)
		{
			// ResAction holds the latest item's result, and ResFunction holds the running total of
			// affected rows.
			int ResAction = 0;
			int ResFunction = 0;
			try
			{
				// A null list throws here, which the catch turns into -1.
				foreach (ProductSubcategory ProductSubcategoryObj in ObjList)
				{
					// Unchanged objects are skipped, so neither IsExist nor a write runs for them.
					if (!ProductSubcategoryObj.HasChanges) continue;
					if (IsExist(ProductSubcategoryObj.ProductSubcategoryID)) ResAction = Update(ProductSubcategoryObj,UseTransaction,sqlTransaction);
					else ResAction = Insert(ProductSubcategoryObj,UseTransaction, sqlTransaction);

                    // Only -1 is recorded as a failure. Example: inserts of 1 and 1 plus one
                    // failure return 2 and add one ErrorObj.
                    if (ResAction == -1)
                    {
                        if(InsertUpdateErrorList==null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(ProductSubcategoryObj, ErrorSource, ErrorMessage));
                    }
                    else ResFunction += ResAction;
				}
                // The error fields are cleared even when items failed; per-item details are kept
                // only in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return ResFunction;
			}
			catch (Exception ex)
			{
				ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return -1;
			}
			finally
			{
				/// Close the Connection
				Cnn.Close();
			}
		}
        #endregion
    }
}
