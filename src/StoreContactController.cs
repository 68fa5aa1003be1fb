/*
 * Reads and writes StoreContact rows through stored procedures, keyed by the pair CustomerID and
 * ContactID. One SqlConnection and one SqlCommand are shared by every method, so each call clears
 * the parameters, sets the procedure name and opens the connection itself, and the finally blocks
 * close it again; calls on one instance must therefore not overlap. Failures are caught and
 * reported through ErrorSource and ErrorMessage plus a sentinel return value. InsertUpdate uses
 * IsExist to choose Update or Insert for each changed object and collects failures in
 * InsertUpdateErrorList.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;

namespace ElnoZa
{  
public class StoreContactController
{
/// <summary>
/// Shared by all methods; each method opens it when it is closed and closes it in its finally
/// block.
/// </summary>
private SqlConnection Cnn;
private SqlCommand Cmd;
/// <summary>
/// ErrorSource and ErrorMessage hold the last caught exception's details and are reset to null
/// after each successful call, so read them right after the call that failed.
/// </summary>
public string ErrorSource;
public string ErrorMessage;
/// <summary>
/// Created on the first InsertUpdate failure and only appended to afterwards, so entries from
/// earlier calls stay until the caller clears the list.
/// </summary>
public List<ErrorObj> InsertUpdateErrorList;
 
public StoreContactController()
{
	 Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");	
   Cmd = new SqlCommand();
   Cmd.Connection = Cnn;
} 

public int Insert(StoreContact StoreContactObj,bool UseTransaction, SqlTransaction sqlTransaction)
{
	int result = 0;
	try 
	{		
		Cmd.Parameters.Clear();
		Cmd.CommandType = CommandType.StoredProcedure;
		// With a transaction the command runs on the transaction's connection and is enlisted in
		// it; without one it uses Cnn.
		Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		Cmd.CommandText = "StoreContactInsert";
		#region "Transaction"
		if (UseTransaction)
		   Cmd.Transaction = sqlTransaction;
	    #endregion

		Cmd.Parameters.AddWithValue("@CustomerID", StoreContactObj.CustomerID);
		Cmd.Parameters.AddWithValue("@ContactID", StoreContactObj.ContactID);
		Cmd.Parameters.AddWithValue("@ContactTypeID", StoreContactObj.ContactTypeID);
		Cmd.Parameters.AddWithValue("@rowguid", StoreContactObj.rowguid);
		Cmd.Parameters.AddWithValue("@ModifiedDate", StoreContactObj.ModifiedDate);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		// ExecuteNonQuery returns the affected row count, and any positive count marks the object
		// as saved by clearing HasChanges.
		result = Cmd.ExecuteNonQuery();
		if (result > 0)
		{
		    StoreContactObj.HasChanges = false;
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
	  // -1 marks failure, and InsertUpdate checks for exactly this value.
	  return -1;
	} finally
	{
		// Restores the shared command to Cnn with no transaction, so the next call doesn't inherit
		// this one's transaction; the select methods never set Connection and rely on this reset.
		Cnn.Close();
		Cmd.Transaction = null;
		Cmd.Connection = Cnn;
	}
}

public int Update(StoreContact StoreContactObj,bool UseTransaction, SqlTransaction sqlTransaction)
{
	// Unchanged objects are skipped without touching the database and count as 0 rows.
	if (StoreContactObj.HasChanges == false) {
      return 0;
	} else {
	int result = 0;
	try 
	{		
		Cmd.Parameters.Clear();
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		Cmd.CommandText = "StoreContactUpdate";
		#region "Transaction"
		if (UseTransaction)
		   Cmd.Transaction = sqlTransaction;
	    #endregion

		Cmd.Parameters.AddWithValue("@CustomerID", StoreContactObj.CustomerID);
		Cmd.Parameters.AddWithValue("@ContactID", StoreContactObj.ContactID);
		Cmd.Parameters.AddWithValue("@ContactTypeID", StoreContactObj.ContactTypeID);
		Cmd.Parameters.AddWithValue("@rowguid", StoreContactObj.rowguid);
		Cmd.Parameters.AddWithValue("@ModifiedDate", StoreContactObj.ModifiedDate);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		result = Cmd.ExecuteNonQuery();
		// Unlike Insert, HasChanges is cleared only when exactly one row was updated; 0 rows, as
		// when no row has this key pair, leaves it set.
		if (result == 1)
		{
		    StoreContactObj.HasChanges = false;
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

public int Delete(StoreContact StoreContactObj,bool UseTransaction, SqlTransaction sqlTransaction)
{
	int result = 0;
	try 
	{		
		Cmd.Parameters.Clear();
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
		Cmd.CommandText = "StoreContactDelete";
		#region "Transaction"
		if (UseTransaction)
		   Cmd.Transaction = sqlTransaction;
	    #endregion

		// Only the key pair is sent to the delete procedure.
		Cmd.Parameters.AddWithValue("@CustomerID", StoreContactObj.CustomerID);
		Cmd.Parameters.AddWithValue("@ContactID", StoreContactObj.ContactID);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		result = Cmd.ExecuteNonQuery();
		if (result == 1)
		{
		   StoreContactObj.HasChanges = false;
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
	  // Failure returns 0, the same value as deleting nothing, so only ErrorMessage tells the two
	  // apart.
	  return 0;
	} finally
	{
		Cnn.Close();
		Cmd.Transaction = null;
		Cmd.Connection = Cnn;
	}
}

public List<StoreContact> SelectAll()
{
	try
	{
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Parameters.Clear();	  
		Cmd.CommandText = "StoreContactSelectAll";

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		// CloseConnection ties the connection's lifetime to the reader, and the finally still
		// closes Cnn. When no rows come back the method returns null rather than an empty list, so
		// callers get null both for an empty result and for an error.
		SqlDataReader drw = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
		if(!drw.HasRows)
			return null;
		List<StoreContact> ObjList = new List<StoreContact>();
		while(drw.Read())
		{
			// DBNull columns map to defaults: 0 for the ids, Guid.Empty for rowguid and
			// DateTime.MinValue for ModifiedDate. The five-argument constructor leaves HasChanges
			// false, so freshly read objects count as unchanged.
			StoreContact Obj = new StoreContact(drw["CustomerID"]==System.DBNull.Value ? 0 : (int)drw["CustomerID"],drw["ContactID"]==System.DBNull.Value ? 0 : (int)drw["ContactID"],drw["ContactTypeID"]==System.DBNull.Value ? 0 : (int)drw["ContactTypeID"],drw["rowguid"]==System.DBNull.Value ? System.Guid.Empty : (System.Guid)drw["rowguid"],drw["ModifiedDate"]==System.DBNull.Value ? DateTime.MinValue : (DateTime)drw["ModifiedDate"]);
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
/// Returns a list even for a single key pair, or null when nothing matches.
/// </summary>
public List<StoreContact> Select(int CustomerID, int ContactID)
{
	try
	{
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Parameters.Clear();
		Cmd.CommandText = "StoreContactSelect";

		Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);
		Cmd.Parameters.AddWithValue("@ContactID", ContactID);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		SqlDataReader drw = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
		if(!drw.HasRows)
			return null;
		List<StoreContact> ObjList = new List<StoreContact>();
		while(drw.Read())
		{
			StoreContact Obj = new StoreContact(drw["CustomerID"]==System.DBNull.Value ? 0 : (int)drw["CustomerID"],drw["ContactID"]==System.DBNull.Value ? 0 : (int)drw["ContactID"],drw["ContactTypeID"]==System.DBNull.Value ? 0 : (int)drw["ContactTypeID"],drw["rowguid"]==System.DBNull.Value ? System.Guid.Empty : (System.Guid)drw["rowguid"],drw["ModifiedDate"]==System.DBNull.Value ? DateTime.MinValue : (DateTime)drw["ModifiedDate"]);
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
public List<StoreContact> SelectWhere(string whereExpression)
{
	try
	{
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Parameters.Clear();
		Cmd.CommandText = "StoreContactSelectWhere";

		// The expression travels as a parameter value; how it filters rows is decided by the
		// stored procedure.
		Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

        #region "Connection"
		if (Cnn.State == ConnectionState.Open) 
		{ } else 
		{ Cnn.Open(); }
		#endregion

		SqlDataReader drw = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
		if(!drw.HasRows)
			return null;
		List<StoreContact> ObjList = new List<StoreContact>();
		while(drw.Read())
		{
			StoreContact Obj = new StoreContact(drw["CustomerID"]==System.DBNull.Value ? 0 : (int)drw["CustomerID"],drw["ContactID"]==System.DBNull.Value ? 0 : (int)drw["ContactID"],drw["ContactTypeID"]==System.DBNull.Value ? 0 : (int)drw["ContactTypeID"],drw["rowguid"]==System.DBNull.Value ? System.Guid.Empty : (System.Guid)drw["rowguid"],drw["ModifiedDate"]==System.DBNull.Value ? DateTime.MinValue : (DateTime)drw["ModifiedDate"]);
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
/// Reuses the StoreContactSelect procedure and reports only whether any row came back. Unlike the
/// other methods it lets exceptions propagate instead of setting ErrorMessage.
/// </summary>
public bool IsExist(int CustomerID, int ContactID)
{
	try
	{
		Cmd.CommandType = CommandType.StoredProcedure;
		Cmd.Parameters.Clear();
		Cmd.CommandText = "StoreContactSelect";

		Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);
		Cmd.Parameters.AddWithValue("@ContactID", ContactID);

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
/// For each object with HasChanges set, calls Update when the key pair exists and Insert otherwise,
/// summing the row counts of successful writes. Example: with three objects, one unchanged, one
/// existing that updates 1 row and one new whose insert returns -1, the first is skipped, the error
/// list gains one ErrorObj and the method returns 1.
/// </summary>
public int InsertUpdate(List<StoreContact> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
{
	int result = 0;
	int totalresult = 0;
	try {
	foreach (StoreContact Obj  in  ObjList) 
	{
	     if (Obj.HasChanges == false)
		{
		  continue;
		}
		// IsExist runs on Cnn with no transaction attached. If it throws, the outer catch returns
		// -1 and the remaining objects are not processed, while writes already made stay unless
		// the caller rolls back its transaction.
		if (IsExist(Obj.CustomerID, Obj.ContactID)) 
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
