using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    /// <summary>
    /// Data access for CustomerAddress rows, keyed by CustomerID plus AddressID. One connection and
    /// one command serve every method, so calls on one instance must not overlap.
    /// </summary>
    public class CustomerAddressController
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
		/// Contructor for CustomerAddressController , and initionlize Connection with Database
		/// </summary>
		public CustomerAddressController()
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
        /// <param name="CustomerAddressObj" type="ElnoZa.CustomerAddress">CustomerAddress Object that want to be inserted in the Database</param>
        /// <returns type="int">Number of effected rows</returns>
        public int Insert(CustomerAddress CustomerAddressObj,bool UseTransaction,SqlTransaction sqlTransaction)
		{
			// Returns rows affected, or -1 on any exception. No output parameter is read back, so
			// both key values are sent exactly as the object holds them. With UseTransaction true,
			// sqlTransaction must not be null.
			int Num = 0;
			try
			{

				// Clear Object Parameters
				Cmd.Parameters.Clear();
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				// Under a transaction the command runs on that transaction's connection, while the
				// Open below acts only on Cnn.
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CustomerAddressInsert";
                if(UseTransaction) Cmd.Transaction = sqlTransaction;
				
				
				/// Adding Parameters
				Cmd.Parameters.AddWithValue("@CustomerID", CustomerAddressObj.CustomerID);
				Cmd.Parameters.AddWithValue("@AddressID", CustomerAddressObj.AddressID);
				Cmd.Parameters.AddWithValue("@AddressTypeID", CustomerAddressObj.AddressTypeID);
				Cmd.Parameters.AddWithValue("@rowguid", CustomerAddressObj.rowguid);
				Cmd.Parameters.AddWithValue("@ModifiedDate", CustomerAddressObj.ModifiedDate);

				// The empty branch leaves an open Cnn as it is, so only a closed one is opened.
				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteNonQuery() Recerves "INSERT", "UPDATE", "DELETE" 
				// Statements
				Num = Cmd.ExecuteNonQuery();
				// Any positive row count clears HasChanges.
				if(Num > 0) CustomerAddressObj.HasChanges = false;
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
				// Clearing Transaction and restoring Cnn stops the next call from inheriting this
				// transaction.
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}
        #endregion
    
        #region Update

        /// <summary>
        /// Update Method is used to Update an Object in the Database 
        /// </summary>
        /// <param name="CustomerAddressObj" type="ElnoZa.CustomerAddress">CustomerAddress Object that want to be updated in the Database</param>
        /// <returns type="int">Number of effected rows</returns>
        public int Update(CustomerAddress CustomerAddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			// An unchanged object returns 0 without any query, and the error fields are left as
			// they were.
			if (!CustomerAddressObj.HasChanges) return 0;

			int Num = 0;
			try
			{
				// Clear Object Parameters
				Cmd.Parameters.Clear();
				// Clear Object command
Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CustomerAddressUpdate";
                if(UseTransaction) Cmd.Transaction = sqlTransaction;
				
				/// Adding Parameters
				// Primary Key is used in the WHere Expression of Com
				Cmd.Parameters.AddWithValue("@CustomerID", CustomerAddressObj.CustomerID);
				Cmd.Parameters.AddWithValue("@AddressID", CustomerAddressObj.AddressID);
				Cmd.Parameters.AddWithValue("@AddressTypeID", CustomerAddressObj.AddressTypeID);
				Cmd.Parameters.AddWithValue("@rowguid", CustomerAddressObj.rowguid);
				Cmd.Parameters.AddWithValue("@ModifiedDate", CustomerAddressObj.ModifiedDate);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteNonQuery() Recerves "INSERT", "UPDATE", "DELETE" 
				// Statements
				Num = Cmd.ExecuteNonQuery();
				// HasChanges is cleared only when exactly one row was affected, so 0 leaves the
				// object pending.
				if(Num == 1) CustomerAddressObj.HasChanges = false;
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
        /// <param name="CustomerAddressObj" type="ElnoZa.CustomerAddress">CustomerAddress Object that want to be deleted in the Database</param>
        /// <returns type="int">Number of effected rows</returns>
        public int Delete(CustomerAddress CustomerAddressObj , bool UseTransaction, SqlTransaction sqlTransaction)
		{
			// Returns 0 on an exception, the same value as when no row matched. ErrorMessage tells
			// the two cases apart.
			int Num = 0;
			try
			{

				// Clear Object Parameters
				Cmd.Parameters.Clear();
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CustomerAddressDelete";
                if(UseTransaction) Cmd.Transaction = sqlTransaction;

				/// Adding Parameters
				// Primary Key is used in the WHere Expression of Com
				Cmd.Parameters.AddWithValue("@CustomerID", CustomerAddressObj.CustomerID);
				// Only the two key parts are sent; AddressTypeID is not passed to the delete.
				Cmd.Parameters.AddWithValue("@AddressID", CustomerAddressObj.AddressID);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteNonQuery() Recerves "INSERT", "UPDATE", "DELETE" 
				// Statements
				Num = Cmd.ExecuteNonQuery();
				if(Num == 1) CustomerAddressObj.HasChanges = false;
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
        /// SelectAll Method is used to Select All CustomerAddress from the Database 
        /// </summary>
        /// <returns type="System.Collections.Generic.List<CustomerAddress>"></returns>
        public List<CustomerAddress> SelectAll()
		{	
			try
			{
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				/// Clear Object Parameters
				Cmd.Parameters.Clear();
                Cmd.CommandText = "CustomerAddressSelectAll";

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteReader() Recerves "SELECT" 
				// CommandBehavior.CloseConnection that close the connection when The DataReader is Closed
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// An empty result returns null before the error fields are reset, so they keep the
				// previous call's values. Callers must treat null as either empty or failed.
				if (!dr.HasRows) return null;
				List<CustomerAddress> ObjList = new List<CustomerAddress>();

				CustomerAddress CustomerAddressObj;
				while (dr.Read())
				{
					// NULL ints become 0, a NULL rowguid becomes Guid.Empty, and a NULL date
					// becomes DateTime.MinValue. Each cast needs the exact column type; otherwise
					// the exception turns the whole result into null.
					CustomerAddressObj = new CustomerAddress(
							((dr["CustomerID"] == DBNull.Value)?0:(int)dr["CustomerID"]), 
							((dr["AddressID"] == DBNull.Value)?0:(int)dr["AddressID"]), 
							((dr["AddressTypeID"] == DBNull.Value)?0:(int)dr["AddressTypeID"]), 
							((dr["rowguid"] == DBNull.Value)?Guid.Empty:(System.Guid)dr["rowguid"]), 
							((dr["ModifiedDate"] == DBNull.Value)?DateTime.MinValue:(System.DateTime)dr["ModifiedDate"])
					);
					ObjList.Add(CustomerAddressObj);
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
        /// Select Method is used to Select CustomerAddress from the Database 
		/// <param name="CustomerID">CustomerID</param>
		/// <param name="AddressID">AddressID</param>
        /// </summary>
        /// <returns type="System.Collections.Generic.List<CustomerAddress>"></returns>
        public List<CustomerAddress> Select(int CustomerID, int AddressID)
		{	
			try
			{
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				/// Clear Object Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandText = "CustomerAddressSelect";
                
				/// Adding Parameters
				Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);
				Cmd.Parameters.AddWithValue("@AddressID", AddressID);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteReader() Recerves "SELECT" 
				// CommandBehavior.CloseConnection that close the connection when The DataReader is Closed
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!dr.HasRows) return null;
				List<CustomerAddress> ObjList = new List<CustomerAddress>();

				CustomerAddress CustomerAddressObj;
				while (dr.Read())
				{
					CustomerAddressObj = new CustomerAddress(
							((dr["CustomerID"] == DBNull.Value)?0:(int)dr["CustomerID"]), 
							((dr["AddressID"] == DBNull.Value)?0:(int)dr["AddressID"]), 
							((dr["AddressTypeID"] == DBNull.Value)?0:(int)dr["AddressTypeID"]), 
							((dr["rowguid"] == DBNull.Value)?Guid.Empty:(System.Guid)dr["rowguid"]), 
							((dr["ModifiedDate"] == DBNull.Value)?DateTime.MinValue:(System.DateTime)dr["ModifiedDate"])
					);
					ObjList.Add(CustomerAddressObj);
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
        /// SelectWhere Method is used to Select CustomerAddress from the Database Based on a whereExpression
        /// </summary>
		/// <param name="whereExpression">Sql Where Expression</param>
        /// <returns type="System.Collections.Generic.List<CustomerAddress>"></returns>
        public List<CustomerAddress> SelectWhere(string whereExpression)
		{	
			try
			{
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				/// Clear Object Parameters
				Cmd.Parameters.Clear();
				Cmd.CommandText = "CustomerAddressSelectWhere";
				/// Adding Parameters
				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteReader() Recerves "SELECT" 
				// CommandBehavior.CloseConnection that close the connection when The DataReader is Closed
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!dr.HasRows) return null;
				List<CustomerAddress> ObjList = new List<CustomerAddress>();

				CustomerAddress CustomerAddressObj;
				while (dr.Read())
				{
					CustomerAddressObj = new CustomerAddress(
							((dr["CustomerID"] == DBNull.Value)?0:(int)dr["CustomerID"]), 
							((dr["AddressID"] == DBNull.Value)?0:(int)dr["AddressID"]), 
							((dr["AddressTypeID"] == DBNull.Value)?0:(int)dr["AddressTypeID"]), 
							((dr["rowguid"] == DBNull.Value)?Guid.Empty:(System.Guid)dr["rowguid"]), 
							((dr["ModifiedDate"] == DBNull.Value)?DateTime.MinValue:(System.DateTime)dr["ModifiedDate"])
					);
					ObjList.Add(CustomerAddressObj);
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
        /// <param name="CustomerID">CustomerID</param>
        /// <param name="AddressID">AddressID</param>
        /// <returns type="bool">true  if CustomerAddress is Exist </returns>
        public bool IsExist(int CustomerID, int AddressID)
		{
			try
			{
				// Clear Object command
				Cmd.CommandType = CommandType.StoredProcedure;
				/// Clear Object Parameters
				Cmd.Parameters.Clear();
				// Reuses the Select procedure, so existence means that procedure returned at least
				// one row.
				Cmd.CommandText = "CustomerAddressSelect";
				
				/// Adding Parameters
				Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);
				Cmd.Parameters.AddWithValue("@AddressID", AddressID);

				if (Cnn.State == ConnectionState.Open) ;
				else Cnn.Open();
				
				// ExecuteReader() Recerves "SELECT" 
				// CommandBehavior.CloseConnection that close the connection when The DataReader is Closed
				SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// Only HasRows is checked; no row is read.
				if (!dr.HasRows) return false;
				return true;
			}
			catch (Exception ex)
			{
				// Exceptions are rethrown rather than recorded, so InsertUpdate receives them as
				// exceptions and ends the batch.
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
        /// InsertUpdate Method Receives list of CustomerAddress and Call Insert and Update Functions according to Object Status
        /// </summary>
        /// <param name="ObjList">Generic List Contains CustomerAddress Objects</param>
        /// <returns type="int">Number of efected rows</returns>
        public int InsertUpdate(List<CustomerAddress> ObjList,bool UseTransaction , SqlTransaction sqlTransaction)
		{
			// Saves each changed object: Update when the composite key exists, otherwise Insert.
			// Results of -1 go to InsertUpdateErrorList and are not added. Example: four objects
			// with two unchanged, one updated row and one failed insert return 1.
			int ResAction = 0;
			int ResFunction = 0;
			try
			{
				foreach (CustomerAddress CustomerAddressObj in ObjList)
				{
					if (!CustomerAddressObj.HasChanges) continue;
					// IsExist runs on Cnn outside the caller's transaction and closes Cnn before
					// the save runs.
					if (IsExist(CustomerAddressObj.CustomerID, CustomerAddressObj.AddressID)) ResAction = Update(CustomerAddressObj,UseTransaction,sqlTransaction);
					else ResAction = Insert(CustomerAddressObj,UseTransaction, sqlTransaction);

                    if (ResAction == -1)
                    {
                        if(InsertUpdateErrorList==null) InsertUpdateErrorList = new List<ErrorObj>();
                        // Both fields are copied now, before the next object's call overwrites
                        // them.
                        InsertUpdateErrorList.Add(new ErrorObj(CustomerAddressObj, ErrorSource, ErrorMessage));
                    }
                    else ResFunction += ResAction;
				}
                // Cleared even when objects failed. InsertUpdateErrorList keeps those failures and
                // is never emptied by this class.
                ErrorSource = null;
                ErrorMessage = null;
                return ResFunction;
			}
			catch (Exception ex)
			{
				// Reached when IsExist throws or ObjList is null. The remaining objects are
				// skipped, and earlier saves are not undone here.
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
