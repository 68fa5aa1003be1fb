using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace ElnoZa
{
    /// <summary>
    /// Data access for EmployeeAddress rows, keyed by the pair EmployeeID and AddressID. Cmd and
    /// Cnn are shared by every method, so calls on one instance must not overlap.
    /// </summary>
    public class EmployeeAddressController
    {

    private SqlConnection Cnn;
    private SqlCommand Cmd;
    public string ErrorSource;
    public string ErrorMessage;
    /// <summary>
    /// Null until InsertUpdate records its first failed item. Nothing here clears it, so it
    /// accumulates across calls.
    /// </summary>
    public List<ErrorObj> InsertUpdateErrorList;

    public EmployeeAddressController()
    {
        Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");                
        Cmd = new SqlCommand();
        Cmd.Connection = Cnn;

    }


    /// <summary>
    /// Inserts a new record into the database EmployeeAddressObject 
    /// </summary>
    /// <param name="EmployeeAddressObject">Instance of EmployeeAddress that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int Insert(EmployeeAddress EmployeeAddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        int ReturnValue = 0;
        try
        {
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            // A command bound to a transaction must use that transaction's connection. If
            // UseTransaction is true and sqlTransaction is null, this line throws and the method
            // returns -1.
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "EmployeeAddressInsert";
            if (UseTransaction) Cmd.Transaction = sqlTransaction; 
            Cmd.Parameters.AddWithValue("@EmployeeID", EmployeeAddressObj.EmployeeID);
            Cmd.Parameters.AddWithValue("@AddressID", EmployeeAddressObj.AddressID);
            // Both rowguid and ModifiedDate are sent from the object as they are; nothing here
            // fills them in.
            Cmd.Parameters.AddWithValue("@rowguid", EmployeeAddressObj.rowguid);
            Cmd.Parameters.AddWithValue("@ModifiedDate", EmployeeAddressObj.ModifiedDate);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();

            // Insert clears HasChanges on any positive count, while Update and Delete require
            // exactly one row.
            if (ReturnValue > 0) EmployeeAddressObj.HasChanges = false;
            ErrorSource = null;
            ErrorMessage = null;
            return ReturnValue;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 return -1;
            }
        finally
            {
                Cnn.Close();      
                Cmd.Transaction = null;
                // Cmd goes back to Cnn with no transaction because the select methods and IsExist
                // reuse Cmd without setting either.
                Cmd.Connection = Cnn;
            }

    }

    /// <summary>
    /// Updates a record in the database based on the EmployeeAddressObject object 
    /// </summary>
    /// <param name="EmployeeAddressObject">Instance of EmployeeAddress that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int Update(EmployeeAddress EmployeeAddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        // Returns 0 with no database call when nothing changed. InsertUpdate skips such objects
        // before reaching here.
        if (!EmployeeAddressObj.HasChanges) return 0;
        int ReturnValue = 0 ;
        try
        {
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "EmployeeAddressUpdate";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            Cmd.Parameters.AddWithValue("@EmployeeID", EmployeeAddressObj.EmployeeID);
            Cmd.Parameters.AddWithValue("@AddressID", EmployeeAddressObj.AddressID);
            Cmd.Parameters.AddWithValue("@rowguid", EmployeeAddressObj.rowguid);
            Cmd.Parameters.AddWithValue("@ModifiedDate", EmployeeAddressObj.ModifiedDate);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();

            if (ReturnValue == 1) EmployeeAddressObj.HasChanges = false;
            ErrorSource = null;
            ErrorMessage = null;
            return ReturnValue;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 return -1;
            }
        finally
            {
                Cnn.Close();      
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }

    }

    /// <summary>
    /// Deletes a record in the database based on the EmployeeAddressObject objects
    /// </summary>
    /// <param name="EmployeeAddressObject">Instance of EmployeeAddress that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation or error</returns>
       public int Delete(EmployeeAddress EmployeeAddressObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        int ReturnValue =0;
        try
        {
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "EmployeeAddressDelete";
             if (UseTransaction) Cmd.Transaction = sqlTransaction;
           // Only the two key columns identify the row to delete.
           Cmd.Parameters.AddWithValue("@EmployeeID", EmployeeAddressObj.EmployeeID);
            Cmd.Parameters.AddWithValue("@AddressID", EmployeeAddressObj.AddressID);
            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();

            if (ReturnValue == 1) EmployeeAddressObj.HasChanges = false;
            ErrorSource = null;
            ErrorMessage = null;
            return ReturnValue;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 // Errors return 0 here, unlike the -1 from Insert and Update, so a failed delete
                 // looks like a missing row unless ErrorMessage is checked.
                 return 0;
            }
        finally
            {
                Cnn.Close();      
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }

    }
        /// <summary>
    /// Select records from the database; 
    /// </summary>
    /// <returns>A List of EmployeeAddress</returns>
    public List<EmployeeAddress> SelectAll()
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "EmployeeAddressSelectAll";

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            // CloseConnection lets closing the reader close Cnn. The finally block closes Cnn
            // directly, which also ends the reader.
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            // An empty result returns null without clearing ErrorSource or ErrorMessage. An
            // exception also returns null, so the error fields distinguish the two only if they
            // were already clear before the call.
            if (!Dr.HasRows) return null;
            List<EmployeeAddress> EmployeeAddressList = new List<EmployeeAddress>();
            while (Dr.Read())

            {
                EmployeeAddress EmployeeAddressObj;                       
                // DBNull columns become defaults: 0 for each key, Guid.Empty for rowguid and
                // DateTime.MinValue for ModifiedDate. A 0 key here can therefore mean a null
                // column.
                EmployeeAddressObj = new EmployeeAddress((Dr["EmployeeID"]==DBNull.Value)? 0:(int)Dr["EmployeeID"],
                      (Dr["AddressID"]==DBNull.Value)? 0:(int)Dr["AddressID"], 
                      (Dr["rowguid"]==DBNull.Value)? Guid.Empty:(Guid)Dr["rowguid"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                EmployeeAddressList.Add(EmployeeAddressObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return EmployeeAddressList;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 return null;
            }
        finally
            {
                Cnn.Close();      
            }


    }

                                    
        /// <summary>
    /// Selects specific records from the database
    /// </summary>
    /// <returns>List of EmployeeAddress </returns>
   /// <param name="EmployeeID">PrimaryKey:  Employee identification number. Foreign key to Employee.BusinessEntityID.</parram> 
      /// <param name="AddressID">PrimaryKey:  Identifies  the person's mailing address.Foreign key to Address.AddressID.</parram> 
  
    public List<EmployeeAddress> Select(int EmployeeID,int AddressID)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "EmployeeAddressSelect";
                    Cmd.Parameters.AddWithValue("@EmployeeID", EmployeeID);
        Cmd.Parameters.AddWithValue("@AddressID", AddressID);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            // Even a lookup by both key parts returns a list, and no match gives null rather than
            // an empty list.
            if (!Dr.HasRows) return null;
            List<EmployeeAddress> EmployeeAddressList = new List<EmployeeAddress>();
            while (Dr.Read())

            {
                EmployeeAddress EmployeeAddressObj;                       
                EmployeeAddressObj = new EmployeeAddress((Dr["EmployeeID"]==DBNull.Value)? 0:(int)Dr["EmployeeID"],
                      (Dr["AddressID"]==DBNull.Value)? 0:(int)Dr["AddressID"], 
                      (Dr["rowguid"]==DBNull.Value)? Guid.Empty:(Guid)Dr["rowguid"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                EmployeeAddressList.Add(EmployeeAddressObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return EmployeeAddressList;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 return null;
            }
        finally
            {
                Cnn.Close();      
            }
    
    }

             

         
         
            
        /// <summary>
    /// Selects records from the table that satisfy a WHERE condition
    /// </summary>
    /// <returns>List of EmployeeAddress </returns>
   /// <param name="whereExpression">string representation of a valid SELECT WHERE clause</param>    
    public List<EmployeeAddress> SelectWhere(string whereExpression)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "EmployeeAddressSelectWhere";
                    // The expression goes to the stored procedure as a single parameter value, and
                    // how it is applied is up to that procedure.
                    Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
        

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            if (!Dr.HasRows) return null;
            List<EmployeeAddress> EmployeeAddressList = new List<EmployeeAddress>();
            while (Dr.Read())

            {
                EmployeeAddress EmployeeAddressObj;                       
                EmployeeAddressObj = new EmployeeAddress((Dr["EmployeeID"]==DBNull.Value)? 0:(int)Dr["EmployeeID"],
                      (Dr["AddressID"]==DBNull.Value)? 0:(int)Dr["AddressID"], 
                      (Dr["rowguid"]==DBNull.Value)? Guid.Empty:(Guid)Dr["rowguid"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                EmployeeAddressList.Add(EmployeeAddressObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return EmployeeAddressList;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 return null;
            }
        finally
            {
                Cnn.Close();      
            }

             
    }

    
    /// <summary>
    /// Determines if a EmployeeAddress exists in the database
    /// </summary>
    /// <returns>A boolean value indicating of the entry exists in the database</returns>
   /// <param name="EmployeeID">PrimaryKey:  Employee identification number. Foreign key to Employee.BusinessEntityID.</parram>      
/// <param name="AddressID">PrimaryKey:  Identifies  the person's mailing address.Foreign key to Address.AddressID.</parram>   
    public Boolean IsExist(int EmployeeID,int AddressID)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "EmployeeAddressSelect";
                        Cmd.Parameters.AddWithValue("@EmployeeID", EmployeeID);
        Cmd.Parameters.AddWithValue("@AddressID", AddressID);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            // HasRows alone decides the answer; no row is read.
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if (!Dr.HasRows) return false;
            return true;
        }
        catch (Exception err)
            {
                // Exceptions leave this method instead of setting the error fields, so a failed
                // check inside InsertUpdate stops the loop and returns -1.
                throw err;
            }
        finally
            {
                Cnn.Close();      
            }

    }

        /// <summary>
    /// Inserts or updates records in the database based on the collection of objects
    /// </summary
    /// <param name="ObjList">Collection of EmployeeAddress objects that will be inserted or updated in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int InsertUpdate(List<EmployeeAddress> ObjList,bool UseTransaction, SqlTransaction sqlTransaction )
    {
        int ReturnValue = 0;
        int TotalReturnValue =0;
        
        try
        {
            foreach(EmployeeAddress ObjInstance in ObjList)
              { 
                if (!ObjInstance.HasChanges) continue;
                    // The existence check uses Cnn outside any transaction passed in, because
                    // Insert and Update reset Cmd.Connection to Cnn when they finish.
                    if (IsExist(ObjInstance.EmployeeID, ObjInstance.AddressID))
                    ReturnValue = Update(ObjInstance , UseTransaction, sqlTransaction);
                else
                     ReturnValue = Insert(ObjInstance, UseTransaction, sqlTransaction );  
                // Only -1 is recorded as a per-item failure. A 0 from Update adds nothing to the
                // total and logs no error.
                if (ReturnValue == -1 )
                {       
                    if (InsertUpdateErrorList == null)  InsertUpdateErrorList = new List<ErrorObj>();
                    InsertUpdateErrorList.Add(new ErrorObj(ObjInstance, ErrorSource, ErrorMessage));
                }
                else TotalReturnValue = TotalReturnValue + ReturnValue;
              }
            // Cleared even when some items failed, so their details live only in
            // InsertUpdateErrorList.
            ErrorSource = null;
            ErrorMessage = null;
            return TotalReturnValue;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 // A null ObjList or an exception from IsExist ends here. Objects already written
                 // are not undone by this method.
                 return -1;
            }
        finally
            {
                Cnn.Close();      
            }
    
    }     

    } // EmployeeAddressController
} // namespace
