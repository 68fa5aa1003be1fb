/*
 * Reads and writes UnitMeasure rows through stored procedures, keyed by the string
 * UnitMeasureCode. A single shared SqlConnection and SqlCommand are reconfigured on every call,
 * opened on demand and closed in finally blocks, so one instance must not be used by overlapping
 * calls. Errors are caught into ErrorSource and ErrorMessage with a sentinel return value.
 * InsertUpdate picks Update or Insert for each changed object through IsExist.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;

namespace ElnoZa
{  
public class UnitMeasureController
{
/// <summary>
/// Shared by all methods; each method opens it when closed and closes it in its finally block.
/// </summary>
private SqlConnection Cnn;
private SqlCommand Cmd;
/// <summary>
/// ErrorSource and ErrorMessage keep the last caught exception's details and are nulled after each
/// successful call.
/// </summary>
public string ErrorSource;
public string ErrorMessage;
/// <summary>
/// Created lazily on the first InsertUpdate failure and only appended to, so entries from earlier
/// calls remain.
/// </summary>
public List<ErrorObj> InsertUpdateErrorList;
 
public UnitMeasureController()
{
	Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");	
   Cmd = new SqlCommand();
   Cmd.Connection = Cnn;
} 

public int Insert(UnitMeasure UnitMeasureObj,bool UseTransaction, SqlTransaction sqlTransaction)
{
	int result = 0;
	try 
	{		
		Cmd.Parameters.Clear();
		Cmd.CommandType = CommandType.StoredProcedure;
		// With a transaction the command uses the transaction's connection and is enlisted in it;
		// otherwise it uses Cnn.
		Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		Cmd.CommandText = "UnitMeasureInsert";
		#region "Transaction"
		if (UseTransaction)
		   Cmd.Transaction = sqlTransaction;
	    #endregion

		// Null strings are sent as DBNull.Value so the procedure receives SQL NULL; ModifiedDate
		// is a struct and is passed as is.
		Cmd.Parameters.AddWithValue("@UnitMeasureCode", UnitMeasureObj.UnitMeasureCode ?? (object)System.DBNull.Value);
		Cmd.Parameters.AddWithValue("@Name", UnitMeasureObj.Name ?? (object)System.DBNull.Value);
		Cmd.Parameters.AddWithValue("@ModifiedDate", UnitMeasureObj.ModifiedDate);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		result = Cmd.ExecuteNonQuery();
		// Any positive affected-row count clears HasChanges.
		if (result > 0)
		{
		    UnitMeasureObj.HasChanges = false;
		}
		#region "Error Initialization"
		ErrorSource = null;
		ErrorMessage = null;
		#endregion

		return result;
	} catch (Exception ex)
   {
	  ErrorSource = ex.Source;
	  ErrorMessage = ex.Message;
	  // -1 is the failure value that InsertUpdate tests for.
	  return -1;
	} finally
	{
		// Resets the shared command to Cnn without a transaction so later calls, including the
		// select methods that never set Connection, start clean.
		Cnn.Close();
		Cmd.Transaction = null;
		Cmd.Connection = Cnn;
	}
}

public int Update(UnitMeasure UnitMeasureObj,bool UseTransaction, SqlTransaction sqlTransaction)
{
	// An unchanged object returns 0 without a database call.
	if (UnitMeasureObj.HasChanges == false) {
      return 0;
	} else {
	int result = 0;
	try 
	{		
		Cmd.Parameters.Clear();
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		Cmd.CommandText = "UnitMeasureUpdate";
		#region "Transaction"
		if (UseTransaction)
		   Cmd.Transaction = sqlTransaction;
	    #endregion

		Cmd.Parameters.AddWithValue("@UnitMeasureCode", UnitMeasureObj.UnitMeasureCode ?? (object)System.DBNull.Value);
		Cmd.Parameters.AddWithValue("@Name", UnitMeasureObj.Name ?? (object)System.DBNull.Value);
		Cmd.Parameters.AddWithValue("@ModifiedDate", UnitMeasureObj.ModifiedDate);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		result = Cmd.ExecuteNonQuery();
		// HasChanges is cleared only when exactly one row was updated, so a code with no matching
		// row stays marked as changed.
		if (result == 1)
		{
		    UnitMeasureObj.HasChanges = false;
		}
		#region "Error Initialization"
		ErrorSource = null;
		ErrorMessage = null;
		#endregion

		return result;
	} catch (Exception ex)
   {
	  ErrorSource = ex.Source;
	  ErrorMessage = ex.Message;
	  return -1;
	} finally
	{
		Cnn.Close();
		Cmd.Transaction = null;
		Cmd.Connection = Cnn;
	}
	}
}

public int Delete(UnitMeasure UnitMeasureObj,bool UseTransaction, SqlTransaction sqlTransaction)
{
	int result = 0;
	try 
	{		
		Cmd.Parameters.Clear();
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		Cmd.CommandText = "UnitMeasureDelete";
		#region "Transaction"
		if (UseTransaction)
		   Cmd.Transaction = sqlTransaction;
	    #endregion

		// Only the code identifies the row to delete.
		Cmd.Parameters.AddWithValue("@UnitMeasureCode", UnitMeasureObj.UnitMeasureCode ?? (object)System.DBNull.Value);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		result = Cmd.ExecuteNonQuery();
		if (result == 1)
		{
		   UnitMeasureObj.HasChanges = false;
		}
		#region "Error Initialization"
		ErrorSource = null;
		ErrorMessage = null;
		#endregion

		return result;
	} catch (Exception ex)
   {
	  ErrorSource = ex.Source;
	  ErrorMessage = ex.Message;
	  // Failure returns 0, indistinguishable from deleting nothing except through ErrorMessage.
	  return 0;
	} finally
	{
		Cnn.Close();
		Cmd.Transaction = null;
		Cmd.Connection = Cnn;
	}
}

public List<UnitMeasure> SelectAll()
{
	try
	{
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Parameters.Clear();	  
		Cmd.CommandText = "UnitMeasureSelectAll";

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		// With no rows the method returns null, not an empty list, so null covers both an empty
		// result and an error.
		SqlDataReader drw = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
		if(!drw.HasRows)
			return null;
		List<UnitMeasure> ObjList = new List<UnitMeasure>();
		while(drw.Read())
		{
			// ToString turns a DBNull code or Name into an empty string rather than null, so a row
			// read back and saved again sends an empty string instead of NULL; ModifiedDate falls
			// back to DateTime.MinValue.
			UnitMeasure Obj = new UnitMeasure(drw["UnitMeasureCode"].ToString(),drw["Name"].ToString(),drw["ModifiedDate"]==System.DBNull.Value ? DateTime.MinValue : (DateTime)drw["ModifiedDate"]);
			ObjList.Add(Obj);
		}
		#region "Error Initialization"
		ErrorSource = null;
		ErrorMessage = null;
		#endregion

		return ObjList;
	} catch(Exception ex)
	{
		ErrorSource = ex.Source;
		ErrorMessage = ex.Message;
		return null;
	} finally
	{
		Cnn.Close();
	}
}
/// <summary>
/// Returns a list, or null when no row has this code.
/// </summary>
public List<UnitMeasure> Select(string UnitMeasureCode)
{
	try
	{
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Parameters.Clear();
		Cmd.CommandText = "UnitMeasureSelect";

		Cmd.Parameters.AddWithValue("@UnitMeasureCode", UnitMeasureCode ?? (object)System.DBNull.Value);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		SqlDataReader drw = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
		if(!drw.HasRows)
			return null;
		List<UnitMeasure> ObjList = new List<UnitMeasure>();
		while(drw.Read())
		{
			UnitMeasure Obj = new UnitMeasure(drw["UnitMeasureCode"].ToString(),drw["Name"].ToString(),drw["ModifiedDate"]==System.DBNull.Value ? DateTime.MinValue : (DateTime)drw["ModifiedDate"]);
			ObjList.Add(Obj);
		}
		#region "Error Initialization"
		ErrorSource = null;
		ErrorMessage = null;
		#endregion

		return ObjList;
	} catch(Exception ex)
	{
		ErrorSource = ex.Source;
		ErrorMessage = ex.Message;
		return null;
	} finally
	{
		Cnn.Close();
	}
}
public List<UnitMeasure> SelectWhere(string whereExpression)
{
	try
	{
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Parameters.Clear();
		Cmd.CommandText = "UnitMeasureSelectWhere";

		Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		SqlDataReader drw = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
		if(!drw.HasRows)
			return null;
		List<UnitMeasure> ObjList = new List<UnitMeasure>();
		while(drw.Read())
		{
			UnitMeasure Obj = new UnitMeasure(drw["UnitMeasureCode"].ToString(),drw["Name"].ToString(),drw["ModifiedDate"]==System.DBNull.Value ? DateTime.MinValue : (DateTime)drw["ModifiedDate"]);
			ObjList.Add(Obj);
		}
		#region "Error Initialization"
		ErrorSource = null;
		ErrorMessage = null;
		#endregion

		return ObjList;
	} catch(Exception ex)
	{
		ErrorSource = ex.Source;
		ErrorMessage = ex.Message;
		return null;
	} finally
	{
		Cnn.Close();
	}
}
/// <summary>
/// Reuses UnitMeasureSelect and only reports whether a row came back; exceptions propagate to the
/// caller instead of setting ErrorMessage.
/// </summary>
public bool IsExist(string UnitMeasureCode)
{
	try
	{
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Parameters.Clear();
		Cmd.CommandText = "UnitMeasureSelect";

		Cmd.Parameters.AddWithValue("@UnitMeasureCode", UnitMeasureCode ?? (object)System.DBNull.Value);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		SqlDataReader drw = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
		if(!drw.HasRows)
			return false;
		return true;
	} catch(Exception ex)
	{
		 throw ex;
	} finally
	{
		Cnn.Close();
	}
}

/// <summary>
/// Writes each object with HasChanges set, updating when its code exists and inserting otherwise,
/// and sums the row counts of successful writes. Example: two changed objects, one updating 1 row
/// and one whose insert fails with -1, give a return of 1 and one ErrorObj added to
/// InsertUpdateErrorList.
/// </summary>
public int InsertUpdate(List<UnitMeasure> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
{
	int result = 0;
	int totalresult = 0;
	try {
	foreach (UnitMeasure Obj  in  ObjList) 
	{
	     if (Obj.HasChanges == false)
		{
		  continue;
		}
		// IsExist queries Cnn with no transaction attached; if it throws, the catch below returns
		// -1 and the rest of the list is skipped.
		if (IsExist(Obj.UnitMeasureCode)) 
		result = Update(Obj, UseTransaction, sqlTransaction);
		else
		result = Insert(Obj, UseTransaction, sqlTransaction); 
		if (result == -1)
		{
		if (InsertUpdateErrorList == null)
		InsertUpdateErrorList = new List<ErrorObj>();
		InsertUpdateErrorList.Add(new ErrorObj(Obj,ErrorSource, ErrorMessage));
		}
		else
		totalresult = totalresult + result;
	}
		#region "Error Initialization"
		ErrorSource = null;
		ErrorMessage = null;
		#endregion

		return totalresult;
	} catch (Exception ex)
   {
	  ErrorSource = ex.Source;
	  ErrorMessage = ex.Message;
	  return -1;
	} finally
	{
		Cnn.Close();
	}
  }

 
}
}
