/*
 * Reads and writes contact type rows through stored procedures, using one SqlConnection and one
 * SqlCommand that every method reconfigures in turn, so calls on one instance have to be made one
 * after another. Write methods return a row count or a failure code and copy the exception's
 * Source and Message into ErrorSource and ErrorMessage, clearing both on success. Select methods
 * return null both on failure and when no rows come back. InsertUpdate ties these together: it
 * asks IsExist whether each changed object's key is present, calls Update or Insert accordingly,
 * and collects per-object failures in InsertUpdateErrorList.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ElnoZa
{
	public class ContactTypeController
	{

		SqlConnection	Cnn;
		SqlCommand		Cmd;

		public String		ErrorSource;
        public String		ErrorMessage;
		/// <summary>
		/// Created by InsertUpdate on its first failed item and never cleared by this class, so it
		/// keeps gathering failures across successive InsertUpdate calls.
		/// </summary>
		public List<ErrorObj> InsertUpdateErrorList;

		public ContactTypeController()
		{
			// Connects to the local default SQL Server instance and the elnoza database with
			// Windows authentication. Every call that does not use a caller's transaction runs on
			// this connection.
			Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            
			Cmd = new SqlCommand();
			Cmd.Connection		= Cnn;
		}

		public int Insert( ContactType ContactTypeObj , bool UseTransaction , SqlTransaction sqlTransaction )
		{
			int		Retval = 0;

			// The finally block closes Cnn and points Cmd back at Cnn with no transaction. The
			// Select methods depend on this because they never set Cmd.Connection or
			// Cmd.Transaction themselves.
			try
			{	
				Cmd.Parameters.Clear();

				Cmd.CommandType		= CommandType.StoredProcedure;
				// When UseTransaction is true, sqlTransaction must be non-null; otherwise this
				// line throws, the catch records the error and the call returns -1.
				Cmd.Connection		= UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText		= "ContactTypeInsert";

				if( UseTransaction ) Cmd.Transaction = sqlTransaction;

				// A null Name fails the is string test and is sent as DBNull.Value. Any string,
				// including an empty one, is sent as is.
				Cmd.Parameters.AddWithValue( "@Name"		, ( ContactTypeObj.Name is string ) ? ContactTypeObj.Name : (Object)DBNull.Value );
				Cmd.Parameters.AddWithValue( "@ModifiedDate", ContactTypeObj.ModifiedDate		);
				Cmd.Parameters.Add("@ContactTypeID", SqlDbType.Int).Direction = ParameterDirection.Output;

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				Retval = Cmd.ExecuteNonQuery();
				// The output value is read only after execution, when the parameter has been
				// filled. If the procedure leaves it as DBNull, the int cast throws and the call
				// returns -1.
				ContactTypeObj.ContactTypeID = (int)Cmd.Parameters["@ContactTypeID"].Value;

				// Any positive count clears the flag, so an insert that reports two affected rows
				// still marks the object saved.
				if( Retval > 0 ) ContactTypeObj.HasChanges = false;

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return Retval;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return -1; }
			finally{ Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
		}




		/// <summary>
		/// Returns 0 at once for an object without changes, without touching the database.
		/// Otherwise it runs ContactTypeUpdate keyed by ContactTypeID and returns the rows
		/// affected, or -1 on error.
		/// </summary>
		public int Update( ContactType ContactTypeObj , bool UseTransaction , SqlTransaction sqlTransaction )
		{
			if( !ContactTypeObj.HasChanges ) return 0;

			int		Retval = 0;

			try
			{	
				Cmd.Parameters.Clear();

				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Connection		= UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText		= "ContactTypeUpdate";

				if( UseTransaction ) Cmd.Transaction = sqlTransaction;

				Cmd.Parameters.AddWithValue( "@ContactTypeID"	, ContactTypeObj.ContactTypeID	);
				Cmd.Parameters.AddWithValue( "@Name"				, ( ContactTypeObj.Name is string ) ? ContactTypeObj.Name : (Object)DBNull.Value );
				Cmd.Parameters.AddWithValue( "@ModifiedDate"		, ContactTypeObj.ModifiedDate		);

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				Retval = Cmd.ExecuteNonQuery();

				// Only an update of exactly one row clears the flag. A result of 0, for example
				// when no row has that key, leaves the object marked as changed.
				if( Retval == 1 ) ContactTypeObj.HasChanges = false;

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return Retval;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return -1; }
			finally{ Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
		}




		/// <summary>
		/// Runs ContactTypeDelete for the object's key. Unlike Insert and Update, it returns 0 on
		/// error, so a failure looks like a delete that matched no row unless ErrorMessage is
		/// checked.
		/// </summary>
		public int Delete( ContactType ContactTypeObj , bool UseTransaction , SqlTransaction sqlTransaction )
		{
			int		Retval = 0;

			try
			{	
				Cmd.Parameters.Clear();

				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Connection		= UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText		= "ContactTypeDelete";

				if( UseTransaction ) Cmd.Transaction = sqlTransaction;

				Cmd.Parameters.AddWithValue( "@ContactTypeID",	ContactTypeObj.ContactTypeID	);

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				Retval = Cmd.ExecuteNonQuery();

				if( Retval == 1 ) ContactTypeObj.HasChanges = false;

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return Retval;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return 0; }
			finally{ Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
		}




		/// <summary>
		/// Returns every row as a new object. It returns null both for an empty result and after an
		/// error, so callers must read ErrorMessage to tell the two cases apart.
		/// </summary>
		public List<ContactType> SelectAll()
		{
			try
			{	
				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText		= "ContactTypeSelectAll";

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				// CloseConnection closes the connection when the reader closes. The finally block
				// still closes Cnn on the early-return and error paths.
				SqlDataReader sqlDataReader	= Cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( !sqlDataReader.HasRows ) return null;

				List<ContactType> ContactTypeObjList = new List<ContactType>();

				while( sqlDataReader.Read() )
				{
					// Database nulls become 0, an empty string and DateTime.MinValue. The
					// constructor leaves each object unchanged, so InsertUpdate skips results that
					// have not been edited.
					ContactType ContactTypeObj = new ContactType(
						( sqlDataReader["ContactTypeID"]	== DBNull.Value	? 0			: (int)		sqlDataReader["ContactTypeID"] )	,
						( sqlDataReader["Name"]					== DBNull.Value	? ""		: (string)	sqlDataReader["Name"] )					,
						( sqlDataReader["ModifiedDate"]			== DBNull.Value	? DateTime.MinValue: (DateTime)sqlDataReader["ModifiedDate"] )
					);	
					ContactTypeObjList.Add( ContactTypeObj );
				}

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return ContactTypeObjList;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return null; }
			finally{ Cnn.Close(); }
		}




		/// <summary>
		/// Returns a list of whatever rows ContactTypeSelect yields for the key, or null when none
		/// come back or an error is recorded.
		/// </summary>
		public List<ContactType> Select( int ContactTypeID )
		{
			try
			{	
				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText		= "ContactTypeSelect";
				
				Cmd.Parameters.AddWithValue( "@ContactTypeID", ContactTypeID );

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				SqlDataReader sqlDataReader	= Cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( !sqlDataReader.HasRows ) return null;

				List<ContactType> ContactTypeObjList = new List<ContactType>();

				while( sqlDataReader.Read() )
				{
					ContactType ContactTypeObj = new ContactType(
						( sqlDataReader["ContactTypeID"]	== DBNull.Value	? 0			: (int)		sqlDataReader["ContactTypeID"] )	,
						( sqlDataReader["Name"]					== DBNull.Value	? ""		: (string)	sqlDataReader["Name"] )					,
						( sqlDataReader["ModifiedDate"]			== DBNull.Value	? DateTime.MinValue: (DateTime)sqlDataReader["ModifiedDate"] )
					);	
					ContactTypeObjList.Add( ContactTypeObj );
				}

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return ContactTypeObjList;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return null; }
			finally{ Cnn.Close(); }
		}




		/// <summary>
		/// Passes whereExpression unchanged as a parameter to ContactTypeSelectWhere. How rows are
		/// filtered is decided inside that procedure.
		/// </summary>
		public List<ContactType> SelectWhere(String whereExpression)
		{
			try
			{	
				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText		= "ContactTypeSelectWhere";

				Cmd.Parameters.AddWithValue( "@whereExpression", whereExpression);

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				SqlDataReader sqlDataReader	= Cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( !sqlDataReader.HasRows ) return null;

				List<ContactType> ContactTypeObjList = new List<ContactType>();

				while( sqlDataReader.Read() )
				{
					ContactType ContactTypeObj = new ContactType(
						( sqlDataReader["ContactTypeID"]	== DBNull.Value	? 0			: (int)		sqlDataReader["ContactTypeID"] )	,
						( sqlDataReader["Name"]					== DBNull.Value	? ""		: (string)	sqlDataReader["Name"] )					,
						( sqlDataReader["ModifiedDate"]			== DBNull.Value	? DateTime.MinValue: (DateTime)sqlDataReader["ModifiedDate"] )
					);	
					ContactTypeObjList.Add( ContactTypeObj );
				}

				this.ErrorSource	= null;
				this.ErrorMessage	= null;

				return ContactTypeObjList;
			}
			catch(Exception ex){ this.ErrorSource	= ex.Source; this.ErrorMessage	= ex.Message; return null; }
			finally{ Cnn.Close(); }
		}




		/// <summary>
		/// Reports whether ContactTypeSelect returns any row for the key. Unlike the other methods,
		/// it leaves ErrorSource and ErrorMessage untouched and rethrows, so InsertUpdate's outer
		/// catch handles the failure. It never sets Cmd.Transaction.
		/// </summary>
		public bool IsExist( int ContactTypeID )
		{
			try
			{	
				Cmd.CommandType		= CommandType.StoredProcedure;
				Cmd.Parameters.Clear();
				Cmd.CommandText		= "ContactTypeSelect";

				Cmd.Parameters.AddWithValue( "@ContactTypeID", ContactTypeID);

				if( Cnn.State != ConnectionState.Open)		Cnn.Open();
				SqlDataReader sqlDataReader	= Cmd.ExecuteReader( CommandBehavior.CloseConnection );

				if( !sqlDataReader.HasRows ) return false;
				return true; 
			}
			catch(Exception ex){ throw ex; }
			finally{ Cnn.Close(); }
		}




		/// <summary>
		/// Saves each object whose HasChanges is true and returns the sum of rows affected by the
		/// successful calls. For example, three objects where one is unchanged, one updates 1 row
		/// and one insert fails give 1, and one ErrorObj is appended. An exception from IsExist
		/// ends the loop and returns -1.
		/// </summary>
		public int InsertUpdate( List<ContactType> ObjList, bool UseTransaction, SqlTransaction sqlTransaction )
		{
			int Retval = 0;
			int RowsAffectd = 0;

			try
			{	
				foreach( ContactType ContactTypeObj in ObjList )
				{
					if( !ContactTypeObj.HasChanges ) continue;
					Retval = IsExist( ContactTypeObj.ContactTypeID ) ? Update( ContactTypeObj, UseTransaction , sqlTransaction ) : Insert( ContactTypeObj, UseTransaction , sqlTransaction );
	                // A -1 from Update or Insert marks a failed item. Its error text is copied
	                // into an ErrorObj before the next item overwrites ErrorSource and
	                // ErrorMessage.
	                if( Retval == -1 )
					{
						if( InsertUpdateErrorList == null )	InsertUpdateErrorList = new List<ErrorObj>();
						InsertUpdateErrorList.Add( new ErrorObj( ContactTypeObj, ErrorSource, ErrorMessage )); 
					}
					else RowsAffectd += Retval;
				}
				// These are cleared even when items failed, so per-item details survive only in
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
