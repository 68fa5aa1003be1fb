using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace ElnoZa
{
    public class VendorContactController
    {

    private SqlConnection Cnn;
    private SqlCommand Cmd;
    public string ErrorSource;
    public string ErrorMessage;
    public List<ErrorObj> InsertUpdateErrorList;

    public VendorContactController()
    {
        Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");                
        Cmd = new SqlCommand();
        Cmd.Connection = Cnn;

    }


    /// <summary>
    /// Inserts a new record into the database VendorContactObject 
    /// </summary>
    /// <param name="VendorContactObject">Instance of VendorContact that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int Insert(VendorContact VendorContactObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        string ErrorString = "";
        int ReturnValue = 0;
        try
        {
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = Cnn;
            Cmd.CommandText = "VendorContactInsert";
            if (UseTransaction) Cmd.Transaction = sqlTransaction; 
            Cmd.Parameters.AddWithValue("@VendorID", VendorContactObj.VendorID);
            Cmd.Parameters.AddWithValue("@ContactID", VendorContactObj.ContactID);
            Cmd.Parameters.AddWithValue("@ContactTypeID", VendorContactObj.ContactTypeID);
            Cmd.Parameters.AddWithValue("@ModifiedDate", VendorContactObj.ModifiedDate);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();

            if (ReturnValue > 0) VendorContactObj.HasChanges = false;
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
            }

    }

    /// <summary>
    /// Updates a record in the database based on the VendorContactObject object 
    /// </summary>
    /// <param name="VendorContactObject">Instance of VendorContact that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int Update(VendorContact VendorContactObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        if (!VendorContactObj.HasChanges) return 0;
        string ErrorString = "";
        int ReturnValue = 0 ;
        try
        {
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = Cnn;
            Cmd.CommandText = "VendorContactUpdate";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            Cmd.Parameters.AddWithValue("@VendorID", VendorContactObj.VendorID);
            Cmd.Parameters.AddWithValue("@ContactID", VendorContactObj.ContactID);
            Cmd.Parameters.AddWithValue("@ContactTypeID", VendorContactObj.ContactTypeID);
            Cmd.Parameters.AddWithValue("@ModifiedDate", VendorContactObj.ModifiedDate);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();

            if (ReturnValue == 1) VendorContactObj.HasChanges = false;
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
            }

    }

    /// <summary>
    /// Deletes a record in the database based on the VendorContactObject objects
    /// </summary>
    /// <param name="VendorContactObject">Instance of VendorContact that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation or error</returns>
       public int Delete(VendorContact VendorContactObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        string ErrorString = "";
        int ReturnValue =0;
        try
        {
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = Cnn;
            Cmd.CommandText = "VendorContactDelete";
             if (UseTransaction) Cmd.Transaction = sqlTransaction;
           Cmd.Parameters.AddWithValue("@VendorID", VendorContactObj.VendorID);
            Cmd.Parameters.AddWithValue("@ContactID", VendorContactObj.ContactID);
            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();

            if (ReturnValue == 1) VendorContactObj.HasChanges = false;
            ErrorSource = null;
            ErrorMessage = null;
            return ReturnValue;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 return 0;
            }
        finally
            {
                Cnn.Close();      
            }

    }
        /// <summary>
    /// Select records from the database; 
    /// </summary>
    /// <returns>A List of VendorContact</returns>
    public List<VendorContact> SelectAll()
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "VendorContactSelectAll";

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            if (!Dr.HasRows) return null;
            List<VendorContact> VendorContactList = new List<VendorContact>();
            while (Dr.Read())

            {
                VendorContact VendorContactObj;                       
                VendorContactObj = new VendorContact((Dr["VendorID"]==DBNull.Value)? 0:(int)Dr["VendorID"],
                      (Dr["ContactID"]==DBNull.Value)? 0:(int)Dr["ContactID"], 
                      (Dr["ContactTypeID"]==DBNull.Value)? 0:(int)Dr["ContactTypeID"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                VendorContactList.Add(VendorContactObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return VendorContactList;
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
    /// <returns>List of VendorContact </returns>
   /// <param name="VendorID">PrimaryKey:  Business entity identification number. Foreign key to Vendor.BusinessEntityID.</parram> 
      /// <param name="ContactID">PrimaryKey:  Business entity contact identification number. Foreign key to Person.BusinessEntityID.</parram> 
  
    public List<VendorContact> Select(int VendorID,int ContactID)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "VendorContactSelect";
                    Cmd.Parameters.AddWithValue("@VendorID", VendorID);
        Cmd.Parameters.AddWithValue("@ContactID", ContactID);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            if (!Dr.HasRows) return null;
            List<VendorContact> VendorContactList = new List<VendorContact>();
            while (Dr.Read())

            {
                VendorContact VendorContactObj;                       
                VendorContactObj = new VendorContact((Dr["VendorID"]==DBNull.Value)? 0:(int)Dr["VendorID"],
                      (Dr["ContactID"]==DBNull.Value)? 0:(int)Dr["ContactID"], 
                      (Dr["ContactTypeID"]==DBNull.Value)? 0:(int)Dr["ContactTypeID"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                VendorContactList.Add(VendorContactObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return VendorContactList;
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
    /// <returns>List of VendorContact </returns>
   /// <param name="whereExpression">string representation of a valid SELECT WHERE clause</param>    
    public List<VendorContact> SelectWhere(string whereExpression)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "VendorContactSelectWhere";
                    Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
        

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            if (!Dr.HasRows) return null;
            List<VendorContact> VendorContactList = new List<VendorContact>();
            while (Dr.Read())

            {
                VendorContact VendorContactObj;                       
                VendorContactObj = new VendorContact((Dr["VendorID"]==DBNull.Value)? 0:(int)Dr["VendorID"],
                      (Dr["ContactID"]==DBNull.Value)? 0:(int)Dr["ContactID"], 
                      (Dr["ContactTypeID"]==DBNull.Value)? 0:(int)Dr["ContactTypeID"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                VendorContactList.Add(VendorContactObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return VendorContactList;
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
    /// Determines if a VendorContact exists in the database
    /// </summary>
    /// <returns>A boolean value indicating of the entry exists in the database</returns>
   /// <param name="VendorID">PrimaryKey:  Business entity identification number. Foreign key to Vendor.BusinessEntityID.</parram>      
/// <param name="ContactID">PrimaryKey:  Business entity contact identification number. Foreign key to Person.BusinessEntityID.</parram>   
    public Boolean IsExist(int VendorID,int ContactID)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "VendorContactSelect";
                        Cmd.Parameters.AddWithValue("@VendorID", VendorID);
        Cmd.Parameters.AddWithValue("@ContactID", ContactID);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if (!Dr.HasRows) return false;
            return true;
        }
        catch (Exception err)
            {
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
    /// <param name="ObjList">Collection of VendorContact objects that will be inserted or updated in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int InsertUpdate(List<VendorContact> ObjList,bool UseTransaction, SqlTransaction sqlTransaction )
    {
        int ReturnValue = 0;
        int TotalReturnValue =0;
        
        try
        {
            foreach(VendorContact ObjInstance in ObjList)
              { 
                if (!ObjInstance.HasChanges) continue;
                    if (IsExist(ObjInstance.VendorID, ObjInstance.ContactID))
                    ReturnValue = Update(ObjInstance , UseTransaction, sqlTransaction);
                else
                     ReturnValue = Insert(ObjInstance, UseTransaction, sqlTransaction );  
                if (ReturnValue == -1 )
                {       
                    if (InsertUpdateErrorList == null)  InsertUpdateErrorList = new List<ErrorObj>();
                    InsertUpdateErrorList.Add(new ErrorObj(ObjInstance, ErrorSource, ErrorMessage));
                }
                else TotalReturnValue = TotalReturnValue + ReturnValue;
              }
            ErrorSource = null;
            ErrorMessage = null;
            return TotalReturnValue;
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
            }
    
    }     

    } // VendorContactController
} // namespace
