/*
 * Reads and writes product category rows through stored procedures, following the same pattern as
 * ContactTypeController, with an extra rowguid column. One SqlConnection and one SqlCommand are
 * shared by every method and reconfigured on each call, so calls on one instance must run one
 * after another. Write methods return a row count or a failure code and keep the last exception's
 * Source and Message in ErrorSource and ErrorMessage, clearing both on success. InsertUpdate uses
 * IsExist to route each changed object to Update or Insert and collects failed objects in
 * InsertUpdateErrorList.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ElnoZa
{
	public class ProductCategoryController
	{

		SqlConnection	Cnn;
		SqlCommand		Cmd;

		public String		ErrorSource;
        public String		ErrorMessage;
		/// <summary>
		/// Created on the first failed item in InsertUpdate and never emptied here, so entries from
		/// earlier InsertUpdate calls remain.
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;

		public ProductCategoryController()
		{
			// Connects to the local default SQL Server instance and the elnoza database with
			// Windows authentication. All calls outside a caller's transaction use this
			// connection.
			Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            
			Cmd = new SqlCommand();
			Cmd.Connection		= Cnn;
		}

		public int Insert( ProductCategory ProductCategoryObj , bool UseTransaction , SqlTransaction sqlTransaction )
		{
			int		Retval = 0;

			// The finally block closes Cnn and resets Cmd to Cnn with no transaction. The Select
			// methods and IsExist rely on that reset, since they do not assign Cmd.Connection
			// themselves.
			try
			{	
				Cmd.Parameters.Clear();

				Cmd.CommandType		= CommandType.StoredProcedure;
				// A true UseTransaction with a null sqlTransaction throws here, which the catch
				// turns into a -1 result.
				Cmd.Connection		= UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText		= "ProductCategoryInsert";

				if( UseTransaction ) Cmd.Transaction = sqlTransaction;

				// A null Name fails the is string test and goes to the server as DBNull.Value.
				// rowguid is sent as it stands, so an object built without one sends Guid.Empty.
				Cmd.Parameters.AddWithValue( "@Name"		, ( ProductCategoryObj.Name is string ) ? ProductCategoryObj.Name : (Object)DBNull.Value );
				Cmd.Parameters.AddWithValue( "@rowguid"		, ProductCategoryObj.rowguid			);
				Cmd.Parameters.AddWithValue( "@ModifiedDate", ProductCategoryObj.ModifiedDate		);
				Cmd.Parameters.Add("@ProductCategoryID", SqlDbType.Int).Direction = ParameterDirection.Output;

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				Retval = Cmd.ExecuteNonQuery();
				// The output value is only available after ExecuteNonQuery. A DBNull output makes
				// the int cast throw, which the catch reports as -1.
				ProductCategoryObj.ProductCategoryID = (int)Cmd.Parameters["@ProductCategoryID"].Value;

				// Any positive row count counts as success and clears the dirty flag.
				if( Retval > 0 ) ProductCategoryObj.HasChanges = false;

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return Retval;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return -1; }
			finally{ Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
		}




		/// <summary>
		/// Does nothing and returns 0 when the object has no changes. Otherwise it runs
		/// ProductCategoryUpdate keyed by ProductCategoryID and returns the rows affected, or -1 on
		/// error.
		/// </summary>
		public int Update( ProductCategory ProductCategoryObj , bool UseTransaction , SqlTransaction sqlTransaction )
		{
			if( !ProductCategoryObj.HasChanges ) return 0;

			int		Retval = 0;

			try
			{	
				Cmd.Parameters.Clear();

				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Connection		= UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText		= "ProductCategoryUpdate";

				if( UseTransaction ) Cmd.Transaction = sqlTransaction;

				Cmd.Parameters.AddWithValue( "@ProductCategoryID"	, ProductCategoryObj.ProductCategoryID	);
				Cmd.Parameters.AddWithValue( "@Name"				, ( ProductCategoryObj.Name is string ) ? ProductCategoryObj.Name : (Object)DBNull.Value );
				Cmd.Parameters.AddWithValue( "@rowguid"				, ProductCategoryObj.rowguid			);
				Cmd.Parameters.AddWithValue( "@ModifiedDate"		, ProductCategoryObj.ModifiedDate		);

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				Retval = Cmd.ExecuteNonQuery();

				// The flag is cleared only when exactly one row was updated. For example, an
				// update matching 0 rows returns 0 and leaves HasChanges true.
				if( Retval == 1 ) ProductCategoryObj.HasChanges = false;

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return Retval;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return -1; }
			finally{ Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
		}




		/// <summary>
		/// Deletes by ProductCategoryID through ProductCategoryDelete. Errors return 0, not -1, so
		/// ErrorMessage is the only way to tell a failure from a delete that matched nothing.
		/// </summary>
		public int Delete( ProductCategory ProductCategoryObj , bool UseTransaction , SqlTransaction sqlTransaction )
		{
			int		Retval = 0;

			try
			{	
				Cmd.Parameters.Clear();

				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Connection		= UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText		= "ProductCategoryDelete";

				if( UseTransaction ) Cmd.Transaction = sqlTransaction;

				Cmd.Parameters.AddWithValue( "@ProductCategoryID",	ProductCategoryObj.ProductCategoryID	);

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				Retval = Cmd.ExecuteNonQuery();

				if( Retval == 1 ) ProductCategoryObj.HasChanges = false;

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return Retval;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return 0; }
			finally{ Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
		}




		/// <summary>
		/// Builds one ProductCategory per row from ProductCategorySelectAll. It returns null both
		/// for an empty result and after an error, with ErrorMessage telling them apart.
		/// </summary>
		public List<ProductCategory> SelectAll()
		{
			try
			{	
				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText		= "ProductCategorySelectAll";

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				// CloseConnection makes closing the reader close the connection. The finally block
				// still closes Cnn on the early-return and error paths.
				SqlDataReader sqlDataReader	= Cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( !sqlDataReader.HasRows ) return null;

				List<ProductCategory> ProductCategoryObjList = new List<ProductCategory>();

				while( sqlDataReader.Read() )
				{
					// Database nulls map to 0, an empty string, Guid.Empty and DateTime.MinValue.
					// The four-argument constructor is expected to leave the object unchanged, so
					// unedited results are skipped by InsertUpdate.
					ProductCategory ProductCategoryObj = new ProductCategory(
						( sqlDataReader["ProductCategoryID"]	== DBNull.Value	? 0			: (int)		sqlDataReader["ProductCategoryID"] )	,
						( sqlDataReader["Name"]					== DBNull.Value	? ""		: (string)	sqlDataReader["Name"] )					,
						( sqlDataReader["rowguid"]				== DBNull.Value	? Guid.Empty: (Guid)	sqlDataReader["rowguid"] )				,
						( sqlDataReader["ModifiedDate"]			== DBNull.Value	? DateTime.MinValue: (DateTime)sqlDataReader["ModifiedDate"] )
					);	
					ProductCategoryObjList.Add( ProductCategoryObj );
				}

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return ProductCategoryObjList;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return null; }
			finally{ Cnn.Close(); }
		}




		/// <summary>
		/// Returns the rows ProductCategorySelect yields for the key as a list, or null when there
		/// are none or the call fails.
		/// </summary>
		public List<ProductCategory> Select( int ProductCategoryID )
		{
			try
			{	
				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText		= "ProductCategorySelect";
				
				Cmd.Parameters.AddWithValue( "@ProductCategoryID", ProductCategoryID );

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				SqlDataReader sqlDataReader	= Cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( !sqlDataReader.HasRows ) return null;

				List<ProductCategory> ProductCategoryObjList = new List<ProductCategory>();

				while( sqlDataReader.Read() )
				{
					ProductCategory ProductCategoryObj = new ProductCategory(
						( sqlDataReader["ProductCategoryID"]	== DBNull.Value	? 0			: (int)		sqlDataReader["ProductCategoryID"] )	,
						( sqlDataReader["Name"]					== DBNull.Value	? ""		: (string)	sqlDataReader["Name"] )					,
						( sqlDataReader["rowguid"]				== DBNull.Value	? Guid.Empty: (Guid)	sqlDataReader["rowguid"] )				,
						( sqlDataReader["ModifiedDate"]			== DBNull.Value	? DateTime.MinValue: (DateTime)sqlDataReader["ModifiedDate"] )
					);	
					ProductCategoryObjList.Add( ProductCategoryObj );
				}

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return ProductCategoryObjList;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return null; }
			finally{ Cnn.Close(); }
		}




		/// <summary>
		/// Forwards whereExpression as-is as a parameter to ProductCategorySelectWhere. Filtering
		/// is done entirely by that procedure.
		/// </summary>
		public List<ProductCategory> SelectWhere(String whereExpression)
		{
			try
			{	
				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText		= "ProductCategorySelectWhere";

				Cmd.Parameters.AddWithValue( "@whereExpression", whereExpression);

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				SqlDataReader sqlDataReader	= Cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( !sqlDataReader.HasRows ) return null;

				List<ProductCategory> ProductCategoryObjList = new List<ProductCategory>();

				while( sqlDataReader.Read() )
				{
					ProductCategory ProductCategoryObj = new ProductCategory(
						( sqlDataReader["ProductCategoryID"]	== DBNull.Value	? 0			: (int)		sqlDataReader["ProductCategoryID"] )	,
						( sqlDataReader["Name"]					== DBNull.Value	? ""		: (string)	sqlDataReader["Name"] )					,
						( sqlDataReader["rowguid"]				== DBNull.Value	? Guid.Empty: (Guid)	sqlDataReader["rowguid"] )				,
						( sqlDataReader["ModifiedDate"]			== DBNull.Value	? DateTime.MinValue: (DateTime)sqlDataReader["ModifiedDate"] )
					);	
					ProductCategoryObjList.Add( ProductCategoryObj );
				}

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return ProductCategoryObjList;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return null; }
			finally{ Cnn.Close(); }
		}




		/// <summary>
		/// Returns true when ProductCategorySelect yields any row for the key. Errors are rethrown
		/// without touching ErrorSource or ErrorMessage, leaving InsertUpdate's catch to record
		/// them.
		/// </summary>
		public bool IsExist( int ProductCategoryID )
		{
			try
			{	
				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText		= "ProductCategorySelect";

				Cmd.Parameters.AddWithValue( "@ProductCategoryID", ProductCategoryID);

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				SqlDataReader sqlDataReader	= Cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( !sqlDataReader.HasRows ) return false;
				return true; 
			}
			catch(Exception ex){ throw ex; }
			finally{ Cnn.Close(); }
		}




		/// <summary>
		/// Walks the list, skips objects with HasChanges false, and sums the rows affected by each
		/// successful Update or Insert. For example, two changed objects where one update affects 1
		/// row and one insert returns -1 give 1, plus one ErrorObj. An exception thrown by IsExist
		/// stops the loop and returns -1.
		/// </summary>
		public int InsertUpdate( List<ProductCategory> ObjList, bool UseTransaction, SqlTransaction sqlTransaction )
		{
			int Retval = 0;
			int RowsAffectd = 0;

			try
			{	
				foreach( ProductCategory ProductCategoryObj in ObjList )
				{
					if( !ProductCategoryObj.HasChanges ) continue;
					Retval = IsExist( ProductCategoryObj.ProductCategoryID ) ? Update( ProductCategoryObj, UseTransaction , sqlTransaction ) : Insert( ProductCategoryObj, UseTransaction , sqlTransaction );
	                // Failed items are not counted. The error text is copied into an ErrorObj now,
	                // because the next Update or Insert overwrites ErrorSource and ErrorMessage.
	                if( Retval == -1 )
					{
						if( InsertUpdateErrorList == null )	InsertUpdateErrorList = new List<ErrorObj>();
						InsertUpdateErrorList.Add( new ErrorObj( ProductCategoryObj, ErrorSource, ErrorMessage )); 
					}
					else RowsAffectd += Retval;
				}
				// These are cleared even when some items failed, so per-item errors remain only in
				// InsertUpdateErrorList.
				this.ErrorSource	= null;
				this.ErrorMessage	= null;
				return RowsAffectd;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return -1; }
			finally{ Cnn.Close(); }
		}

	}
}
