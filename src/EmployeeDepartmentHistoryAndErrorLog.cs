/*
 * Loads employee department history rows into entities and writes them back through stored
 * procedures on a SQL Server database; it also defines an error log entity. Each entity tracks
 * edits with a HasChanges flag: property setters raise it, constructors start it false, and
 * successful controller writes clear it. One controller instance shares a single connection and
 * command across all its methods, rebuilding the command on each call, so calls on the same
 * instance must not overlap. Most failures are reported through ErrorSource and ErrorMessage plus
 * a sentinel return value; IsExist rethrows instead. InsertUpdate walks a list, uses IsExist to
 * choose Update or Insert, and collects per-row failures in InsertUpdateErrorList.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace ElnoZa{
#region [ Entity: EmployeeDepartmentHistory  ]

	/// <summary>
	/// A row is identified by four values: EmployeeID, DepartmentID, ShiftID and StartDate. Delete,
	/// Select and IsExist use exactly these to match a row, while Insert and Update also send
	/// EndDate and ModifiedDate.
	/// </summary>
	public class EmployeeDepartmentHistory{
		private int _EmployeeID;
		private short _DepartmentID;
		private byte _ShiftID;
		private System.DateTime _StartDate;
		private System.DateTime _EndDate;
		private System.DateTime _ModifiedDate;
		/// <summary>
		/// Update returns 0 without touching the database while this is false, and InsertUpdate
		/// skips the object entirely, so an edit made without a setter is never written.
		/// </summary>
		private bool _HasChanges;

		public EmployeeDepartmentHistory() {
			_HasChanges = false;
		}

		/// <summary>
		/// Used by the reader loops, so freshly loaded rows start unchanged and are not sent back
		/// by InsertUpdate unless a property is set afterwards.
		/// </summary>
		public EmployeeDepartmentHistory(int EmployeeID, short DepartmentID, byte ShiftID, System.DateTime StartDate, System.DateTime EndDate, System.DateTime ModifiedDate) {
			_EmployeeID = EmployeeID;
			_DepartmentID = DepartmentID;
			_ShiftID = ShiftID;
			_StartDate = StartDate;
			_EndDate = EndDate;
			_ModifiedDate = ModifiedDate;
			_HasChanges = false;
		}

		/// <summary>
		/// EndDate and ModifiedDate keep DateTime.MinValue here; Insert turns that EndDate into
		/// NULL but sends ModifiedDate as it is.
		/// </summary>
		public EmployeeDepartmentHistory(int EmployeeID, short DepartmentID, byte ShiftID, System.DateTime StartDate) {
			_EmployeeID = EmployeeID;
			_DepartmentID = DepartmentID;
			_ShiftID = ShiftID;
			_StartDate = StartDate;
			_HasChanges = false;
		}

		#region [	Public Properties	]

		public int EmployeeID { 
			get { return _EmployeeID; }
			set {_EmployeeID = value; _HasChanges = true; }
		}

		public short DepartmentID { 
			get { return _DepartmentID; }
			set {_DepartmentID = value; _HasChanges = true; }
		}

		public byte ShiftID { 
			get { return _ShiftID; }
			set {_ShiftID = value; _HasChanges = true; }
		}

		public System.DateTime StartDate { 
			get { return _StartDate; }
			set {_StartDate = value; _HasChanges = true; }
		}

		public System.DateTime EndDate { 
			get { return _EndDate; }
			set {_EndDate = value; _HasChanges = true; }
		}

		public System.DateTime ModifiedDate { 
			get { return _ModifiedDate; }
			set {_ModifiedDate = value; _HasChanges = true; }
		}


		/// <summary>
		/// The setter does not raise the flag itself, so callers can reset it without marking the
		/// object as edited.
		/// </summary>
		public bool HasChanges {
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
		#endregion

	}


#endregion

#region [ Controller: EmployeeDepartmentHistoryController ]

public class EmployeeDepartmentHistoryController{
	/// <summary>
	/// Cmd is reused by every method; each call clears its parameters and sets its text, so no
	/// command state carries over except what the finally blocks restore.
	/// </summary>
	SqlConnection Cnn ;
	SqlCommand Cmd;
    public string ErrorSource;
    public string ErrorMessage;
    /// <summary>
    /// Created on the first failed row and only appended to by this class, so entries accumulate
    /// across InsertUpdate calls until a caller resets it.
    /// </summary>
    public List<ErrorObj> InsertUpdateErrorList;

	#region [	Public Methods	]

	public EmployeeDepartmentHistoryController(){
		// Connects to the local default server with Windows authentication; the connection stays
		// closed between calls.
		Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
        Cmd = new SqlCommand();
        Cmd.Connection = Cnn;
	}

	/// <summary>
	/// Returns the affected row count, or -1 after an exception with ErrorSource and ErrorMessage
	/// set. When UseTransaction is true, sqlTransaction must be non-null; a null one throws inside
	/// the try and yields -1.
	/// </summary>
	public int Insert(EmployeeDepartmentHistory EmployeeDepartmentHistoryObj,Boolean UseTransaction,SqlTransaction sqlTransaction){
        int intRetVal = 0;
		try{
    	    Cmd.Parameters.Clear();
    	    Cmd.CommandType = CommandType.StoredProcedure;
            // Inside a transaction the command must run on the transaction's own connection, or
            // SqlClient rejects it.
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		    Cmd.CommandText = "EmployeeDepartmentHistoryInsert";
		    if(UseTransaction)Cmd.Transaction = sqlTransaction;
			Cmd.Parameters.AddWithValue("@EmployeeID",EmployeeDepartmentHistoryObj.EmployeeID);
			Cmd.Parameters.AddWithValue("@DepartmentID",EmployeeDepartmentHistoryObj.DepartmentID);
			Cmd.Parameters.AddWithValue("@ShiftID",EmployeeDepartmentHistoryObj.ShiftID);
			Cmd.Parameters.AddWithValue("@StartDate",EmployeeDepartmentHistoryObj.StartDate);
			// DateTime.MinValue marks "no end date". For example, an entity built with the
			// four-argument constructor sends @EndDate as NULL, while 2020-05-01 is sent
			// unchanged.
			Cmd.Parameters.AddWithValue("@EndDate",EmployeeDepartmentHistoryObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : EmployeeDepartmentHistoryObj.EndDate);
			Cmd.Parameters.AddWithValue("@ModifiedDate",EmployeeDepartmentHistoryObj.ModifiedDate);
  
		    // Only the controller's own connection is opened here; a transaction's connection is
		    // used in whatever state the caller left it.
		    if(Cnn.State!=ConnectionState.Open)Cnn.Open();
    	    intRetVal =Cmd.ExecuteNonQuery();
		    // Any positive count clears the flag, whereas Update and Delete clear it only on
		    // exactly one row.
		    if(intRetVal>0)EmployeeDepartmentHistoryObj.HasChanges = false;
            ErrorSource = null ;
            ErrorMessage = null ;
		    return intRetVal;

		  }
		  catch (Exception ex){
		      ErrorSource= ex.Source ;
		      ErrorMessage= ex.Message ;
		      return -1;
		  }
		  finally{
		      // Closing Cnn leaves a caller's transaction connection open. Detaching the
		      // transaction and restoring Cnn matters because the Select methods never set
		      // Cmd.Connection and would otherwise run on the transaction's connection.
		      Cnn.Close();
		      Cmd.Transaction = null;
		      Cmd.Connection = Cnn;
		   }
	}

	public int Update(EmployeeDepartmentHistory EmployeeDepartmentHistoryObj,Boolean UseTransaction,SqlTransaction sqlTransaction){
       // An unchanged object costs no round trip, and InsertUpdate counts it as 0 rows.
       if(!EmployeeDepartmentHistoryObj.HasChanges) return 0;
        int intRetVal = 0;
		try{
    	    Cmd.Parameters.Clear();
    	    Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		    Cmd.CommandText = "EmployeeDepartmentHistoryUpdate";
		    if(UseTransaction)Cmd.Transaction = sqlTransaction;
			Cmd.Parameters.AddWithValue("@EmployeeID",EmployeeDepartmentHistoryObj.EmployeeID);
			Cmd.Parameters.AddWithValue("@DepartmentID",EmployeeDepartmentHistoryObj.DepartmentID);
			Cmd.Parameters.AddWithValue("@ShiftID",EmployeeDepartmentHistoryObj.ShiftID);
			Cmd.Parameters.AddWithValue("@StartDate",EmployeeDepartmentHistoryObj.StartDate);
			Cmd.Parameters.AddWithValue("@EndDate",EmployeeDepartmentHistoryObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : EmployeeDepartmentHistoryObj.EndDate);
			Cmd.Parameters.AddWithValue("@ModifiedDate",EmployeeDepartmentHistoryObj.ModifiedDate);
  
		    if(Cnn.State!=ConnectionState.Open)Cnn.Open();
    	    intRetVal =Cmd.ExecuteNonQuery();
		    // A count other than 1 leaves the flag set, so InsertUpdate will try the object again
		    // next time.
		    if(intRetVal==1)EmployeeDepartmentHistoryObj.HasChanges = false;
            ErrorSource = null ;
            ErrorMessage = null ;
		    return intRetVal;

		  }
		  catch (Exception ex){
		      ErrorSource= ex.Source ;
		      ErrorMessage= ex.Message ;
		      return -1;
		  }
		  finally{
		      Cnn.Close();
		      Cmd.Transaction = null;
		      Cmd.Connection = Cnn;
		   }
	}


   /// <summary>
   /// On an exception this returns 0, not -1, so a failure differs from "no matching row" only
   /// through ErrorMessage being non-null.
   /// </summary>
   public int Delete(EmployeeDepartmentHistory EmployeeDepartmentHistoryObj,Boolean UseTransaction,SqlTransaction sqlTransaction){
        int intRetVal = 0;
		try{
    	    Cmd.Parameters.Clear();
    	    Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		    Cmd.CommandText = "EmployeeDepartmentHistoryDelete";
		    if(UseTransaction)Cmd.Transaction = sqlTransaction;
			// Only the four key values are sent; EndDate and ModifiedDate play no part in choosing
			// the row.
			Cmd.Parameters.AddWithValue("@EmployeeID",EmployeeDepartmentHistoryObj.EmployeeID);
			Cmd.Parameters.AddWithValue("@DepartmentID",EmployeeDepartmentHistoryObj.DepartmentID);
			Cmd.Parameters.AddWithValue("@ShiftID",EmployeeDepartmentHistoryObj.ShiftID);
			Cmd.Parameters.AddWithValue("@StartDate",EmployeeDepartmentHistoryObj.StartDate);
		    if(Cnn.State!=ConnectionState.Open)Cnn.Open();
    	    intRetVal =Cmd.ExecuteNonQuery();
		    if(intRetVal==1)EmployeeDepartmentHistoryObj.HasChanges = false;
            ErrorSource = null ;
            ErrorMessage = null ;
		    return intRetVal;

		  }
		  catch (Exception ex){
		      ErrorSource = ex.Source;
              ErrorMessage = ex.Message; 
		      return 0;
		  }
		  finally{
		      Cnn.Close();
		      Cmd.Transaction = null;
		      Cmd.Connection = Cnn;
		   }
	}

	/// <summary>
	/// Returns null both when the table is empty and on error. On the empty path the method returns
	/// before clearing ErrorSource and ErrorMessage, so they keep whatever the previous call left.
	/// </summary>
	public List<EmployeeDepartmentHistory> SelectAll(){
        try{
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "EmployeeDepartmentHistorySelectAll";
            if(Cnn.State!=ConnectionState.Open)Cnn.Open();
            // CloseConnection closes Cnn when the reader closes; the finally block closes Cnn as
            // well, so the connection is not left open on any path.
            SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if(!dr.HasRows) return null;
            List<EmployeeDepartmentHistory> objList = new List<EmployeeDepartmentHistory>();

			EmployeeDepartmentHistory EmployeeDepartmentHistoryObj ;
  
            while (dr.Read()){
				// NULL columns become 0 or DateTime.MinValue, so a NULL EndDate reads back as
				// MinValue and is written as NULL again. ShiftID is cast without a NULL check, so
				// a NULL there throws and the whole call returns null.
				EmployeeDepartmentHistoryObj= new EmployeeDepartmentHistory(
					(dr["EmployeeID"]== System.DBNull.Value)?0:(int)dr["EmployeeID"],
					(dr["DepartmentID"]== System.DBNull.Value)?(short)0:(short)dr["DepartmentID"],
					(byte)dr["ShiftID"],
					(dr["StartDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["StartDate"],
					(dr["EndDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["EndDate"],
					(dr["ModifiedDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["ModifiedDate"] );

                objList.Add(EmployeeDepartmentHistoryObj);
            }
            ErrorSource = null ;
            ErrorMessage = null ;
            return objList;

          }
          catch (Exception ex){
		      ErrorSource= ex.Source ;
		      ErrorMessage= ex.Message ; 
              return null;
          }
          finally{
              Cnn.Close();
           }
	}

	/// <summary>
	/// Matches on the full key but still returns a list. It returns null when nothing matches, not
	/// an empty list.
	/// </summary>
	public List<EmployeeDepartmentHistory> Select(int EmployeeID,short DepartmentID,byte ShiftID,DateTime StartDate){
        try{
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "EmployeeDepartmentHistorySelect";
            Cmd.Parameters.AddWithValue("@EmployeeID",EmployeeID);
            Cmd.Parameters.AddWithValue("@DepartmentID",DepartmentID);
            Cmd.Parameters.AddWithValue("@ShiftID",ShiftID);
            Cmd.Parameters.AddWithValue("@StartDate",StartDate);
            if(Cnn.State!=ConnectionState.Open)Cnn.Open();
            SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if(!dr.HasRows) return null;
            List<EmployeeDepartmentHistory> objList = new List<EmployeeDepartmentHistory>();

			EmployeeDepartmentHistory EmployeeDepartmentHistoryObj ;
  
            while (dr.Read()){
				EmployeeDepartmentHistoryObj= new EmployeeDepartmentHistory(
					(dr["EmployeeID"]== System.DBNull.Value)?0:(int)dr["EmployeeID"],
					(dr["DepartmentID"]== System.DBNull.Value)?(short)0:(short)dr["DepartmentID"],
					(byte)dr["ShiftID"],
					(dr["StartDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["StartDate"],
					(dr["EndDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["EndDate"],
					(dr["ModifiedDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["ModifiedDate"] );

                objList.Add(EmployeeDepartmentHistoryObj);
            }
            ErrorSource = null ;
            ErrorMessage = null ;
            return objList;

          }
          catch (Exception ex){
		      ErrorSource= ex.Source ;
		      ErrorMessage= ex.Message ; 
              return null;
          }
          finally{
              Cnn.Close();
           }
	}


	/// <summary>
	/// The expression is passed to the stored procedure as one string parameter; how it is applied
	/// happens in the procedure.
	/// </summary>
	public List<EmployeeDepartmentHistory> SelectWhere(string whereExpression){
        try{
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "EmployeeDepartmentHistorySelectWhere";
            Cmd.Parameters.AddWithValue("@whereExpression",whereExpression);
            if(Cnn.State!=ConnectionState.Open)Cnn.Open();
            SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if(!dr.HasRows) return null;
            List<EmployeeDepartmentHistory> objList = new List<EmployeeDepartmentHistory>();

			EmployeeDepartmentHistory EmployeeDepartmentHistoryObj ;
  
            while (dr.Read()){
				EmployeeDepartmentHistoryObj= new EmployeeDepartmentHistory(
					(dr["EmployeeID"]== System.DBNull.Value)?0:(int)dr["EmployeeID"],
					(dr["DepartmentID"]== System.DBNull.Value)?(short)0:(short)dr["DepartmentID"],
					(byte)dr["ShiftID"],
					(dr["StartDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["StartDate"],
					(dr["EndDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["EndDate"],
					(dr["ModifiedDate"]== System.DBNull.Value)?System.DateTime.MinValue:(DateTime)dr["ModifiedDate"] );

                objList.Add(EmployeeDepartmentHistoryObj);
            }
            ErrorSource = null ;
            ErrorMessage = null ;
            return objList;

          }
          catch (Exception ex){
		      ErrorSource= ex.Source ;
		      ErrorMessage= ex.Message ; 
              return null;
          }
          finally{
              Cnn.Close();
           }
	}

    /// <summary>
    /// Reuses the Select procedure and only checks whether any row came back. It runs on Cnn with
    /// no transaction and, unlike the other methods, lets exceptions reach the caller.
    /// </summary>
    public Boolean IsExist(int EmployeeID,short DepartmentID,byte ShiftID,DateTime StartDate)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "EmployeeDepartmentHistorySelect";
            Cmd.Parameters.AddWithValue("@EmployeeID",EmployeeID);
            Cmd.Parameters.AddWithValue("@DepartmentID",DepartmentID);
            Cmd.Parameters.AddWithValue("@ShiftID",ShiftID);
            Cmd.Parameters.AddWithValue("@StartDate",StartDate);
            if(Cnn.State!=ConnectionState.Open)Cnn.Open();
            SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if(!dr.HasRows) return false;
            else return true;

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
    /// Returns the total rows written by successful calls, or -1 if an exception escapes the loop.
    /// The caller's transaction, if any, is passed through to each Update or Insert.
    /// </summary>
    public int InsertUpdate(List<EmployeeDepartmentHistory> ObjList, Boolean UseTransaction, SqlTransaction sqlTransaction)
    {
        int intRetVal = 0;
        int updatedRows = 0;
        try
        {

            foreach (EmployeeDepartmentHistory OneObj in ObjList)
            { 
                // Unchanged objects are skipped, including rows loaded by the Select methods and
                // never edited.
                if(!OneObj.HasChanges) continue;
                // The existence check picks the operation. A row present in the database goes to
                // Update, which returns 1 on success; a missing one goes to Insert.
                if (this.IsExist(OneObj.EmployeeID,OneObj.DepartmentID,OneObj.ShiftID,OneObj.StartDate)) 
                    intRetVal = this.Update(OneObj,UseTransaction, sqlTransaction);
                else intRetVal = this.Insert(OneObj,UseTransaction, sqlTransaction);
                // Example: three edited objects where an update returns 1, an insert fails with -1
                // and another insert returns 1. The method returns 2 and adds one error entry
                // carrying the failed object and its message.
                if (intRetVal == -1)
                {
                    if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                    InsertUpdateErrorList.Add(new ErrorObj(OneObj, ErrorSource, ErrorMessage));
                }
                else
                    updatedRows += intRetVal;
            }
            // Cleared even when rows failed, so per-row failures are visible only in
            // InsertUpdateErrorList. An exception from IsExist instead ends the loop and returns
            // -1, and rows already written remain written.
            ErrorSource = null;
            ErrorMessage = null;
            return updatedRows;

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



	#endregion


}

#endregion
#region [ Entity: ErrorLog  ]

	/// <summary>
	/// Holds one error log entry using the same change-flag pattern: every setter raises HasChanges
	/// and every constructor clears it.
	/// </summary>
	public class ErrorLog{
		private int _ErrorLogID;
		private System.DateTime _ErrorTime;
		private string _UserName;
		private int _ErrorNumber;
		private int _ErrorSeverity;
		private int _ErrorState;
		private string _ErrorProcedure;
		private int _ErrorLine;
		private string _ErrorMessage;
		private bool _HasChanges;

		public ErrorLog() {
			_HasChanges = false;
		}

		public ErrorLog(int ErrorLogID, System.DateTime ErrorTime, string UserName, int ErrorNumber, int ErrorSeverity, int ErrorState, string ErrorProcedure, int ErrorLine, string ErrorMessage) {
			_ErrorLogID = ErrorLogID;
			_ErrorTime = ErrorTime;
			_UserName = UserName;
			_ErrorNumber = ErrorNumber;
			_ErrorSeverity = ErrorSeverity;
			_ErrorState = ErrorState;
			_ErrorProcedure = ErrorProcedure;
			_ErrorLine = ErrorLine;
			_ErrorMessage = ErrorMessage;
			_HasChanges = false;
		}

		/// <summary>
		/// Only the identifier is set; strings stay null, numbers 0 and ErrorTime
		/// DateTime.MinValue.
		/// </summary>
		public ErrorLog(int ErrorLogID) {
			_ErrorLogID = ErrorLogID;
			_HasChanges = false;
		}

		#region [	Public Properties	]

		public int ErrorLogID { 
			get { return _ErrorLogID; }
			set {_ErrorLogID = value; _HasChanges = true; }
		}

		public System.DateTime ErrorTime { 
			get { return _ErrorTime; }
			set {_ErrorTime = value; _HasChanges = true; }
		}

		public string UserName { 
			get { return _UserName; }
			set {_UserName = value; _HasChanges = true; }
		}

		public int ErrorNumber { 
			get { return _ErrorNumber; }
			set {_ErrorNumber = value; _HasChanges = true; }
		}

		public int ErrorSeverity { 
			get { return _ErrorSeverity; }
			set {_ErrorSeverity = value; _HasChanges = true; }
		}

		public int ErrorState { 
			get { return _ErrorState; }
			set {_ErrorState = value; _HasChanges = true; }
		}

		public string ErrorProcedure { 
			get { return _ErrorProcedure; }
			set {_ErrorProcedure = value; _HasChanges = true; }
		}

		public int ErrorLine { 
			get { return _ErrorLine; }
			set {_ErrorLine = value; _HasChanges = true; }
		}

		public string ErrorMessage { 
			get { return _ErrorMessage; }
			set {_ErrorMessage = value; _HasChanges = true; }
		}


		public bool HasChanges {
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
		#endregion

	}


#endregion
}
