/*
 * Reads and writes sales order lines through stored procedures, turning each result row into a
 * SalesOrderDetail and each object back into procedure parameters. One connection and one command
 * are created per instance and shared by every method, so each call clears the parameters, sets
 * the command text and closes the connection when it finishes. Writes can join a caller's
 * transaction; their finally blocks put the command back on the instance connection with no
 * transaction, because the selects never set the connection themselves. Failures are mostly caught
 * and reported through ErrorSource and ErrorMessage plus a return value, and InsertUpdate picks
 * insert or update for each dirty object by first checking whether its key exists.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace ElnoZa
{
    public class SalesOrderDetailController
    {

    private SqlConnection Cnn;
    private SqlCommand Cmd;
    /// <summary>
    /// Set from the last caught exception and reset to null by each method that completes; read it
    /// right after the call, since the next call overwrites it.
    /// </summary>
    public string ErrorSource;
    public string ErrorMessage;
    /// <summary>
    /// Created on the first failed item in InsertUpdate and only appended to by this class, so
    /// entries from earlier batches remain until a caller resets it.
    /// </summary>
    public List<ErrorObj> InsertUpdateErrorList;

    public SalesOrderDetailController()
    {
        // Sharing one command across methods means two calls on the same instance at once would
        // overwrite each other's parameters and connection state.
        Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");                
        Cmd = new SqlCommand();
        Cmd.Connection = Cnn;

    }


    /// <summary>
    /// Inserts a new record into the database SalesOrderDetailObject 
    /// </summary>
    /// <param name="SalesOrderDetailObject">Instance of SalesOrderDetail that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int Insert(SalesOrderDetail SalesOrderDetailObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        int ReturnValue = 0;
        try
        {
            // Clearing first is required because the shared command would otherwise still hold the
            // previous call's parameters.
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            // With a transaction the command must run on the connection that owns it; without one
            // it uses the instance connection.
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "SalesOrderDetailInsert";
            if (UseTransaction) Cmd.Transaction = sqlTransaction; 
            Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderDetailObj.SalesOrderID);
            Cmd.Parameters.AddWithValue("@CarrierTrackingNumber",(SalesOrderDetailObj.CarrierTrackingNumber != null)? (object)SalesOrderDetailObj.CarrierTrackingNumber:DBNull.Value);
            Cmd.Parameters.AddWithValue("@OrderQty", SalesOrderDetailObj.OrderQty);
            Cmd.Parameters.AddWithValue("@ProductID", SalesOrderDetailObj.ProductID);
            Cmd.Parameters.AddWithValue("@SpecialOfferID", SalesOrderDetailObj.SpecialOfferID);
            Cmd.Parameters.AddWithValue("@UnitPrice", SalesOrderDetailObj.UnitPrice);
            Cmd.Parameters.AddWithValue("@UnitPriceDiscount", SalesOrderDetailObj.UnitPriceDiscount);
            Cmd.Parameters.AddWithValue("@rowguid", SalesOrderDetailObj.rowguid);
            Cmd.Parameters.AddWithValue("@ModifiedDate", SalesOrderDetailObj.ModifiedDate);
            // The procedure fills this with the new line's number; the key value already on the
            // object is not sent.
            Cmd.Parameters.Add("@SalesOrderDetailID", SqlDbType.Int).Direction = ParameterDirection.Output;

            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();
            // Assigning through the property marks the object dirty, which is why clearing
            // HasChanges has to come after this line. If the output comes back as DBNull the unbox
            // cast throws and the method returns -1.
            SalesOrderDetailObj.SalesOrderDetailID = (int)Cmd.Parameters["@SalesOrderDetailID"].Value;

            // Any positive row count counts as saved: a count of 1 clears the flag, while 0 leaves
            // the object dirty so a later InsertUpdate tries it again.
            if (ReturnValue > 0) SalesOrderDetailObj.HasChanges = false;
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
                // Later calls reuse the same command, so without this reset a select would run on
                // the caller's transaction connection with that transaction attached.
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }

    }

    /// <summary>
    /// Updates a record in the database based on the SalesOrderDetailObject object 
    /// </summary>
    /// <param name="SalesOrderDetailObject">Instance of SalesOrderDetail that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int Update(SalesOrderDetail SalesOrderDetailObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        // Unchanged objects return 0 without contacting the database, and the error fields keep
        // their previous values.
        if (!SalesOrderDetailObj.HasChanges) return 0;
        int ReturnValue = 0 ;
        try
        {
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "SalesOrderDetailUpdate";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderDetailObj.SalesOrderID);
            Cmd.Parameters.AddWithValue("@SalesOrderDetailID", SalesOrderDetailObj.SalesOrderDetailID);
            Cmd.Parameters.AddWithValue("@CarrierTrackingNumber",(SalesOrderDetailObj.CarrierTrackingNumber != null)? (object)SalesOrderDetailObj.CarrierTrackingNumber:DBNull.Value);
            Cmd.Parameters.AddWithValue("@OrderQty", SalesOrderDetailObj.OrderQty);
            Cmd.Parameters.AddWithValue("@ProductID", SalesOrderDetailObj.ProductID);
            Cmd.Parameters.AddWithValue("@SpecialOfferID", SalesOrderDetailObj.SpecialOfferID);
            Cmd.Parameters.AddWithValue("@UnitPrice", SalesOrderDetailObj.UnitPrice);
            Cmd.Parameters.AddWithValue("@UnitPriceDiscount", SalesOrderDetailObj.UnitPriceDiscount);
            Cmd.Parameters.AddWithValue("@LineTotal", SalesOrderDetailObj.LineTotal);
            Cmd.Parameters.AddWithValue("@rowguid", SalesOrderDetailObj.rowguid);
            Cmd.Parameters.AddWithValue("@ModifiedDate", SalesOrderDetailObj.ModifiedDate);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();

            // Only exactly one affected row clears the flag; 0 or more than 1 leaves the object
            // dirty.
            if (ReturnValue == 1) SalesOrderDetailObj.HasChanges = false;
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
    /// Deletes a record in the database based on the SalesOrderDetailObject objects
    /// </summary>
    /// <param name="SalesOrderDetailObject">Instance of SalesOrderDetail that will be inserted in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation or error</returns>
       public int Delete(SalesOrderDetail SalesOrderDetailObj, bool UseTransaction, SqlTransaction sqlTransaction)
    {
        int ReturnValue =0;
        try
        {
            Cmd.Parameters.Clear();
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "SalesOrderDetailDelete";
             if (UseTransaction) Cmd.Transaction = sqlTransaction;
           Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderDetailObj.SalesOrderID);
            // Only the two key values identify the line to delete; the other properties are not
            // sent.
            Cmd.Parameters.AddWithValue("@SalesOrderDetailID", SalesOrderDetailObj.SalesOrderDetailID);
            if(Cnn.State != ConnectionState.Open) Cnn.Open();

            ReturnValue = Cmd.ExecuteNonQuery();

            if (ReturnValue == 1) SalesOrderDetailObj.HasChanges = false;
            ErrorSource = null;
            ErrorMessage = null;
            return ReturnValue;
        }
            catch (Exception err)
            {
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 // Unlike Insert and Update, an error returns 0, the same value as when no row was
                 // deleted, so a caller tells the two apart by checking whether ErrorMessage is
                 // null.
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
    /// <returns>A List of SalesOrderDetail</returns>
    public List<SalesOrderDetail> SelectAll()
    {
        try
        {
            // The connection and transaction are not set here; this depends on the write methods
            // having reset them in their finally blocks.
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "SalesOrderDetailSelectAll";

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            // CloseConnection ties the connection to the reader, and the finally block closes it
            // too, so the whole list is built before the method returns.
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            // An empty result gives null rather than an empty list, so callers must check for null
            // both here and on error.
            if (!Dr.HasRows) return null;
            List<SalesOrderDetail> SalesOrderDetailList = new List<SalesOrderDetail>();
            while (Dr.Read())

            {
                SalesOrderDetail SalesOrderDetailObj;                       
                // Null columns fall back to 0, Guid.Empty or DateTime.MinValue, and the tracking
                // number uses as string so a database NULL becomes null. The unbox casts need
                // exact column types, for example OrderQty must arrive as a 16-bit integer or the
                // cast throws and the method returns null.
                SalesOrderDetailObj = new SalesOrderDetail((Dr["SalesOrderID"]==DBNull.Value)? 0:(int)Dr["SalesOrderID"],
                      (Dr["SalesOrderDetailID"]==DBNull.Value)? 0:(int)Dr["SalesOrderDetailID"], 
                      Dr["CarrierTrackingNumber"] as string, 
                      (Dr["OrderQty"]==DBNull.Value)? (short)0:(short)Dr["OrderQty"], 
                      (Dr["ProductID"]==DBNull.Value)? 0:(int)Dr["ProductID"], 
                      (Dr["SpecialOfferID"]==DBNull.Value)? 0:(int)Dr["SpecialOfferID"], 
                      (Dr["UnitPrice"]==DBNull.Value)? 0:(decimal)Dr["UnitPrice"], 
                      (Dr["UnitPriceDiscount"]==DBNull.Value)? 0:(decimal)Dr["UnitPriceDiscount"], 
                      (Dr["LineTotal"]==DBNull.Value)? 0:(decimal)Dr["LineTotal"], 
                      (Dr["rowguid"]==DBNull.Value)? Guid.Empty:(Guid)Dr["rowguid"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                SalesOrderDetailList.Add(SalesOrderDetailObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return SalesOrderDetailList;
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
    /// <returns>List of SalesOrderDetail </returns>
   /// <param name="SalesOrderID">PrimaryKey:  Primary key. Foreign key to SalesOrderHeader.SalesOrderID.</parram> 
      /// <param name="SalesOrderDetailID">PrimaryKey:  Primary key. One incremental unique number per product sold.</parram> 
  
    public List<SalesOrderDetail> Select(int SalesOrderID,int SalesOrderDetailID)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "SalesOrderDetailSelect";
                    // Both key parts are sent, and the result is still a list, or null when
                    // nothing matches.
                    Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderID);
        Cmd.Parameters.AddWithValue("@SalesOrderDetailID", SalesOrderDetailID);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            if (!Dr.HasRows) return null;
            List<SalesOrderDetail> SalesOrderDetailList = new List<SalesOrderDetail>();
            while (Dr.Read())

            {
                SalesOrderDetail SalesOrderDetailObj;                       
                SalesOrderDetailObj = new SalesOrderDetail((Dr["SalesOrderID"]==DBNull.Value)? 0:(int)Dr["SalesOrderID"],
                      (Dr["SalesOrderDetailID"]==DBNull.Value)? 0:(int)Dr["SalesOrderDetailID"], 
                      Dr["CarrierTrackingNumber"] as string, 
                      (Dr["OrderQty"]==DBNull.Value)? (short)0:(short)Dr["OrderQty"], 
                      (Dr["ProductID"]==DBNull.Value)? 0:(int)Dr["ProductID"], 
                      (Dr["SpecialOfferID"]==DBNull.Value)? 0:(int)Dr["SpecialOfferID"], 
                      (Dr["UnitPrice"]==DBNull.Value)? 0:(decimal)Dr["UnitPrice"], 
                      (Dr["UnitPriceDiscount"]==DBNull.Value)? 0:(decimal)Dr["UnitPriceDiscount"], 
                      (Dr["LineTotal"]==DBNull.Value)? 0:(decimal)Dr["LineTotal"], 
                      (Dr["rowguid"]==DBNull.Value)? Guid.Empty:(Guid)Dr["rowguid"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                SalesOrderDetailList.Add(SalesOrderDetailObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return SalesOrderDetailList;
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
    /// <returns>List of SalesOrderDetail </returns>
   /// <param name="whereExpression">string representation of a valid SELECT WHERE clause</param>    
    public List<SalesOrderDetail> SelectWhere(string whereExpression)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "SalesOrderDetailSelectWhere";
                    // The expression travels as a single string parameter; how it is applied is
                    // decided inside the procedure.
                    Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
        

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

            if (!Dr.HasRows) return null;
            List<SalesOrderDetail> SalesOrderDetailList = new List<SalesOrderDetail>();
            while (Dr.Read())

            {
                SalesOrderDetail SalesOrderDetailObj;                       
                SalesOrderDetailObj = new SalesOrderDetail((Dr["SalesOrderID"]==DBNull.Value)? 0:(int)Dr["SalesOrderID"],
                      (Dr["SalesOrderDetailID"]==DBNull.Value)? 0:(int)Dr["SalesOrderDetailID"], 
                      Dr["CarrierTrackingNumber"] as string, 
                      (Dr["OrderQty"]==DBNull.Value)? (short)0:(short)Dr["OrderQty"], 
                      (Dr["ProductID"]==DBNull.Value)? 0:(int)Dr["ProductID"], 
                      (Dr["SpecialOfferID"]==DBNull.Value)? 0:(int)Dr["SpecialOfferID"], 
                      (Dr["UnitPrice"]==DBNull.Value)? 0:(decimal)Dr["UnitPrice"], 
                      (Dr["UnitPriceDiscount"]==DBNull.Value)? 0:(decimal)Dr["UnitPriceDiscount"], 
                      (Dr["LineTotal"]==DBNull.Value)? 0:(decimal)Dr["LineTotal"], 
                      (Dr["rowguid"]==DBNull.Value)? Guid.Empty:(Guid)Dr["rowguid"], 
                      (Dr["ModifiedDate"]==DBNull.Value)? DateTime.MinValue:(DateTime)Dr["ModifiedDate"]);

                SalesOrderDetailList.Add(SalesOrderDetailObj);
            };
            ErrorSource = null;
            ErrorMessage = null;

            return SalesOrderDetailList;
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
    /// Determines if a SalesOrderDetail exists in the database
    /// </summary>
    /// <returns>A boolean value indicating of the entry exists in the database</returns>
   /// <param name="SalesOrderID">PrimaryKey:  Primary key. Foreign key to SalesOrderHeader.SalesOrderID.</parram>      
/// <param name="SalesOrderDetailID">PrimaryKey:  Primary key. One incremental unique number per product sold.</parram>   
    public Boolean IsExist(int SalesOrderID,int SalesOrderDetailID)
    {
        try
        {
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            // Reuses the select procedure and only checks whether any row came back; the rows
            // themselves are not read.
            Cmd.CommandText = "SalesOrderDetailSelect";
                        Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderID);
        Cmd.Parameters.AddWithValue("@SalesOrderDetailID", SalesOrderDetailID);

            if(Cnn.State != ConnectionState.Open) Cnn.Open();
            SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if (!Dr.HasRows) return false;
            return true;
        }
        catch (Exception err)
            {
                // Exceptions are rethrown rather than stored in the error fields, so a failure
                // here reaches the caller, and inside InsertUpdate it lands in that method's
                // catch.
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
    /// <param name="ObjList">Collection of SalesOrderDetail objects that will be inserted or updated in the database</parram>
    /// <returns>Positive number of the number of records affected by this operation. 0 for failed operation. -1 for error</returns>
    public int InsertUpdate(List<SalesOrderDetail> ObjList,bool UseTransaction, SqlTransaction sqlTransaction )
    {
        int ReturnValue = 0;
        int TotalReturnValue =0;
        
        try
        {
            foreach(SalesOrderDetail ObjInstance in ObjList)
              { 
                // Objects without changes are skipped, so they count neither toward the total nor
                // as errors.
                if (!ObjInstance.HasChanges) continue;
                    // The existence check runs on the instance connection without the caller's
                    // transaction; Update or Insert then runs on whichever connection
                    // UseTransaction selects.
                    if (IsExist(ObjInstance.SalesOrderID, ObjInstance.SalesOrderDetailID))
                    ReturnValue = Update(ObjInstance , UseTransaction, sqlTransaction);
                else
                     ReturnValue = Insert(ObjInstance, UseTransaction, sqlTransaction );  
                // Example: three objects where one is unchanged, one updates 1 row and one insert
                // fails give a total of 1 and one new error entry; a failed item does not stop the
                // loop.
                if (ReturnValue == -1 )
                {       
                    if (InsertUpdateErrorList == null)  InsertUpdateErrorList = new List<ErrorObj>();
                    InsertUpdateErrorList.Add(new ErrorObj(ObjInstance, ErrorSource, ErrorMessage));
                }
                else TotalReturnValue = TotalReturnValue + ReturnValue;
              }
            ErrorSource = null;
            ErrorMessage = null;
            // The total counts only successful writes, so a caller must also inspect
            // InsertUpdateErrorList to learn about failures.
            return TotalReturnValue;
        }
            catch (Exception err)
            {
                 // Reached when IsExist throws or the list is null; items handled before that
                 // point have already been sent, and with a transaction the caller decides whether
                 // to roll them back.
                 ErrorSource = err.Source;
                 ErrorMessage = err.Message;
                 return -1;
            }
        finally
            {
                Cnn.Close();      
            }
    
    }     

    } // SalesOrderDetailController
} // namespace
