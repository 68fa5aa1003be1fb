/*
 * Saves, deletes and loads Product objects through SQL Server stored procedures, using one
 * connection and one command that every method of an instance shares. Each write method clears and
 * refills the command's parameters, optionally binds a caller's transaction and executes. In
 * finally it closes the connection and points the command back at it, and the read methods rely on
 * that restored state. Except for IsExist, methods catch every exception, record it in ErrorSource
 * and ErrorMessage and return -1, 0 or null instead. InsertUpdate drives the rest, using IsExist
 * to pick Update or Insert for each changed object and collecting failures in
 * InsertUpdateErrorList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

   namespace ElnoZa   
        {
           public class  ProductController
           {
                
               // ###### BEGIN SQL CONNECTION ######
               #region SqlConnection       
               
               SqlConnection Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
               /// <summary>
               /// Shared by every method, each of which sets its own type, text and parameters
               /// before executing; only Connection and Transaction carry over between calls, and
               /// the write methods reset those in finally.
               /// </summary>
               SqlCommand Cmd = new SqlCommand();
               /// <summary>
               /// Filled from the caught exception's Source and Message on failure and set back to
               /// null when a method reaches the end of its try block, so a later successful call
               /// erases an earlier failure's details.
               /// </summary>
               public  string ErrorSource= null;  // if the TypException is return check this proerty
               public  string ErrorMessage= null; 
              
               /// <summary>
               /// Created on the first failure inside InsertUpdate and only appended to after that;
               /// it is never cleared, so it stays null until some object fails and then holds
               /// entries from every InsertUpdate call made on this instance.
               /// </summary>
               public List<ErrorObj> InsertUpdateErrorList = null;  // if the InsertUpdate meothd is return IntError = -1 check this Property

               public ProductController()
               {
                   // The select methods and IsExist never set Connection themselves, so they
                   // depend on this binding and on the write methods restoring it in their finally
                   // blocks.
                   Cmd.Connection = Cnn;
               }

               #endregion
               // ###### END SQL CONNECTION ######
               // ###### BEGIN INSERT ######
               #region  Insert       
               public int Insert(Product ProductObj, bool UseTransaction , SqlTransaction sqlTransaction)
               {

                  // Runs ProductInsert with every Product field and returns the procedure's
                  // affected-row count, or -1 if anything throws; after execution the key from the
                  // @ProductID output is written into ProductObj.ProductID, and a positive count
                  // clears HasChanges.
                  int IntReturn = 0;

                  try
                  {

                     // Clearing first is needed because the shared command still holds the
                     // previous call's parameters, which would otherwise be sent along with these.
                     Cmd.Parameters.Clear();
                     Cmd.CommandType = CommandType.StoredProcedure;
                     // A command bound to a transaction must use that transaction's connection, so
                     // with UseTransaction the caller's connection is used; a null sqlTransaction
                     // here throws, and the catch returns -1.
                     Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                     Cmd.CommandText ="ProductInsert";

                     if (UseTransaction)
                     {
                         Cmd.Transaction = sqlTransaction;
                     }


                     // Null strings are sent as DBNull.Value, because a parameter whose value is
                     // null is treated as not supplied and the procedure call fails.
                     Cmd.Parameters.AddWithValue("@Name", ProductObj.Name ?? (object) DBNull.Value)  ;
                     Cmd.Parameters.AddWithValue("@ProductNumber", ProductObj.ProductNumber ?? (object) DBNull.Value)  ;
                     Cmd.Parameters.AddWithValue("@MakeFlag", ProductObj.MakeFlag)  ;
                     Cmd.Parameters.AddWithValue("@FinishedGoodsFlag", ProductObj.FinishedGoodsFlag)  ;
                     Cmd.Parameters.AddWithValue("@Color", ProductObj.Color ?? (object) DBNull.Value)  ;
                     Cmd.Parameters.AddWithValue("@SafetyStockLevel", ProductObj.SafetyStockLevel)  ;
                     Cmd.Parameters.AddWithValue("@ReorderPoint", ProductObj.ReorderPoint)  ;
                     Cmd.Parameters.AddWithValue("@StandardCost", ProductObj.StandardCost)  ;
                     Cmd.Parameters.AddWithValue("@ListPrice", ProductObj.ListPrice)  ;
                     Cmd.Parameters.AddWithValue("@Size", ProductObj.Size ?? (object) DBNull.Value)  ;
                     Cmd.Parameters.AddWithValue("@SizeUnitMeasureCode", ProductObj.SizeUnitMeasureCode ?? (object) DBNull.Value)  ;
                     Cmd.Parameters.AddWithValue("@WeightUnitMeasureCode", ProductObj.WeightUnitMeasureCode ?? (object) DBNull.Value)  ;
                     Cmd.Parameters.AddWithValue("@Weight", ProductObj.Weight)  ;
                     Cmd.Parameters.AddWithValue("@DaysToManufacture", ProductObj.DaysToManufacture)  ;
                     Cmd.Parameters.AddWithValue("@ProductLine", ProductObj.ProductLine ?? (object) DBNull.Value)  ;
                     Cmd.Parameters.AddWithValue("@Class", ProductObj.Class ?? (object) DBNull.Value)  ;
                     Cmd.Parameters.AddWithValue("@Style", ProductObj.Style ?? (object) DBNull.Value)  ;
                     // An id of 0 is sent as NULL, so 0 means no subcategory or model on the
                     // object: ProductSubcategoryID 0 becomes NULL while 5 is sent as 5, and the
                     // select methods turn NULL back into 0.
                     Cmd.Parameters.AddWithValue("@ProductSubcategoryID", ProductObj.ProductSubcategoryID == 0 ? (object)DBNull.Value : ProductObj.ProductSubcategoryID)  ;
                     Cmd.Parameters.AddWithValue("@ProductModelID", ProductObj.ProductModelID == 0 ? (object)DBNull.Value : ProductObj.ProductModelID)  ;
                     Cmd.Parameters.AddWithValue("@SellStartDate", ProductObj.SellStartDate)  ;
                     // DateTime.MinValue plays the same role for optional dates: a SellEndDate
                     // left at MinValue is stored as NULL and read back as MinValue. SellStartDate
                     // and ModifiedDate are sent unchanged.
                     Cmd.Parameters.AddWithValue("@SellEndDate", ProductObj.SellEndDate == DateTime.MinValue ? (object)DBNull.Value : ProductObj.SellEndDate)  ;
                     Cmd.Parameters.AddWithValue("@DiscontinuedDate", ProductObj.DiscontinuedDate == DateTime.MinValue ? (object)DBNull.Value : ProductObj.DiscontinuedDate)  ;
                     Cmd.Parameters.AddWithValue("@rowguid", ProductObj.rowguid)  ;
                     Cmd.Parameters.AddWithValue("@ModifiedDate", ProductObj.ModifiedDate)  ;
                     // Filled by ProductInsert with the new row's key and read after execution
                     // below.
                     Cmd.Parameters.Add("@ProductID", SqlDbType.Int).Direction = ParameterDirection.Output;

                     // Cnn is opened only here and closed in finally, so it is closed between
                     // calls whatever the outcome.
                     if (Cnn.State != ConnectionState.Open)
                     {
                         Cnn.Open();
                     }

                     // The count is whatever ExecuteNonQuery reports for the procedure;
                     // InsertUpdate adds it to its total.
                     IntReturn = Cmd.ExecuteNonQuery();  // IntReturn =1 if OK else Error
                     // The int cast assumes the procedure set the output; a NULL value makes the
                     // cast throw, and the catch returns -1 for the whole call.
                     ProductObj.ProductID = (int)Cmd.Parameters["@ProductID"].Value;
                     
                     // Any positive count counts as success here, while Update requires exactly 1;
                     // with HasChanges cleared, a later InsertUpdate skips this object while the
                     // flag stays false.
                     if (IntReturn > 0)
                     {
                         // For the update mode HasChanges=False for not updated duplicated 
                         ProductObj.HasChanges=false;
                     }


                     // If a duplicated record, IntReturn = 0
                     ErrorSource= null;
                     ErrorMessage = null;      
                     return IntReturn;

                  }


                  catch (Exception Ex)
                  {
                  
                      // -1 keeps a failure apart from a count of 0; InsertUpdate relies on it to
                      // log the object in InsertUpdateErrorList together with these two values.
                      ErrorSource = Ex.Source;
                      ErrorMessage= Ex.Message;
                      // Return -1 for Exception Error
                      return -1;
                      
                  }

                  finally
                  {
                     // Runs on success and failure alike: Cnn is closed and the command is
                     // detached from any caller transaction and pointed back at Cnn, the state the
                     // select methods and IsExist expect. The caller's transaction and its
                     // connection are neither committed nor closed here.
                     Cnn.Close();
                     Cmd.Transaction = null;
                     Cmd.Connection = Cnn;
                  }

               
               }// END Insert
               #endregion
               // ###### END INSERT ######


               // ###### BEGIN UPDATE ######
               #region  Update       
               public int Update(Product ProductObj, bool UseTransaction , SqlTransaction sqlTransaction)
               {
                  // If in the insert/update mode the record Not HasChanges-> NO UPDATE  
                  if (ProductObj.HasChanges == false) return 0;

                  // Reached only for objects with HasChanges set; an unchanged object returns 0
                  // above with no database call, the same value as an update that matched no row.
                  int IntReturn = 0;
               
                  try
                  {
                     Cmd.Parameters.Clear();
                     Cmd.CommandType = CommandType.StoredProcedure;
                     // Connection and transaction are bound as in Insert, with the same -1 result
                     // if UseTransaction is set but sqlTransaction is null.
                     Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                     Cmd.CommandText ="ProductUpdate";
                         if (UseTransaction)
                         {
                             Cmd.Transaction = sqlTransaction;
                         }
                         // @ProductID is an input here and picks the row to overwrite. Every other
                         // field is sent in full, with the same mapping of 0 and MinValue to NULL
                         // as Insert, so the row takes all of the object's values, not only the
                         // changed ones.
                         Cmd.Parameters.AddWithValue("@ProductID", ProductObj.ProductID)  ;
                         Cmd.Parameters.AddWithValue("@Name", ProductObj.Name ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@ProductNumber", ProductObj.ProductNumber ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@MakeFlag", ProductObj.MakeFlag)  ;
                         Cmd.Parameters.AddWithValue("@FinishedGoodsFlag", ProductObj.FinishedGoodsFlag)  ;
                         Cmd.Parameters.AddWithValue("@Color", ProductObj.Color ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@SafetyStockLevel", ProductObj.SafetyStockLevel)  ;
                         Cmd.Parameters.AddWithValue("@ReorderPoint", ProductObj.ReorderPoint)  ;
                         Cmd.Parameters.AddWithValue("@StandardCost", ProductObj.StandardCost)  ;
                         Cmd.Parameters.AddWithValue("@ListPrice", ProductObj.ListPrice)  ;
                         Cmd.Parameters.AddWithValue("@Size", ProductObj.Size ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@SizeUnitMeasureCode", ProductObj.SizeUnitMeasureCode ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@WeightUnitMeasureCode", ProductObj.WeightUnitMeasureCode ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@Weight", ProductObj.Weight)  ;
                         Cmd.Parameters.AddWithValue("@DaysToManufacture", ProductObj.DaysToManufacture)  ;
                         Cmd.Parameters.AddWithValue("@ProductLine", ProductObj.ProductLine ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@Class", ProductObj.Class ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@Style", ProductObj.Style ?? (object) DBNull.Value)  ;
                         Cmd.Parameters.AddWithValue("@ProductSubcategoryID", ProductObj.ProductSubcategoryID == 0 ? (object)DBNull.Value : ProductObj.ProductSubcategoryID)  ;
                         Cmd.Parameters.AddWithValue("@ProductModelID", ProductObj.ProductModelID == 0 ? (object)DBNull.Value : ProductObj.ProductModelID)  ;
                         Cmd.Parameters.AddWithValue("@SellStartDate", ProductObj.SellStartDate)  ;
                         Cmd.Parameters.AddWithValue("@SellEndDate", ProductObj.SellEndDate == DateTime.MinValue ? (object)DBNull.Value : ProductObj.SellEndDate)  ;
                         Cmd.Parameters.AddWithValue("@DiscontinuedDate", ProductObj.DiscontinuedDate == DateTime.MinValue ? (object)DBNull.Value : ProductObj.DiscontinuedDate)  ;
                         Cmd.Parameters.AddWithValue("@rowguid", ProductObj.rowguid)  ;
                         Cmd.Parameters.AddWithValue("@ModifiedDate", ProductObj.ModifiedDate)  ;

                     if (Cnn.State != ConnectionState.Open)
                     {
                         Cnn.Open();
                     }

                     IntReturn = Cmd.ExecuteNonQuery();  // IntReturn =1 if OK else Error

                     // Only exactly one affected row clears HasChanges; 0, such as when no row has
                     // this ProductID, leaves the object marked, so a later InsertUpdate tries it
                     // again.
                     if (IntReturn == 1)
                     {
                         // For the insert/update mode HasChanges=False for not updated duplicated 
                         ProductObj.HasChanges = false;
                     }

                     // If the table not have a Timestamp,IntReturn = 0->DBConcurrencyException (not updated)
                     // If all is OK, IntReturn = 1
                     
                     ErrorSource= null;
                     ErrorMessage = null;      
                     return IntReturn;

                  }

               
                  catch (Exception Ex)
                  {
                  
                      ErrorSource = Ex.Source;
                      ErrorMessage = Ex.Message;
                      // Same -1 failure signal as Insert, which InsertUpdate checks.
                      return -1;
                      
                  }

               
                  finally
                  {
                     // Same reset as in Insert, so the next call starts on Cnn with no
                     // transaction.
                     Cnn.Close();
                     Cmd.Transaction = null;
                     Cmd.Connection = Cnn;
                  }
               
               
               
               } // END Update
               #endregion
               // ###### END UPDATE ######

               // ###### BEGIN DELETE ######
               #region  Delete       
               public int Delete(Product ProductObj, bool UseTransaction , SqlTransaction sqlTransaction)
               {
               

                  // Runs ProductDelete keyed only by ProductID, ignoring the object's other
                  // fields, and returns the affected-row count.
                  int IntReturn = 0;
               
                  try
                  {
                     Cmd.Parameters.Clear();
                     Cmd.CommandType = CommandType.StoredProcedure;
                     // Connection and transaction binding match Insert and Update.
                     Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                     Cmd.CommandText ="ProductDelete";
                         if (UseTransaction)
                         {
                             Cmd.Transaction = sqlTransaction;
                         }
                         Cmd.Parameters.AddWithValue("@ProductID", ProductObj.ProductID)  ;             
                     
                     if (Cnn.State != ConnectionState.Open)
                     {
                       Cnn.Open();
                     }

                     IntReturn = Cmd.ExecuteNonQuery();  // IntReturn =1 if OK else Error

                     
                     // One deleted row clears HasChanges, so passing the same object to
                     // InsertUpdate afterwards skips it instead of inserting it again.
                     if (IntReturn == 1)
                     {
                         // For the insert/update mode HasChanges=False for not updated duplicated 
                         ProductObj.HasChanges = false;
                     }

                     ErrorSource = null;
                     ErrorMessage = null;
                     return IntReturn;

                  }

               
                  catch (Exception Ex)
                  {
                  
                      // Failure is reported as 0 here, with ErrorSource and ErrorMessage set; a
                      // successful call that removes no row also returns 0 but leaves both null.
                      ErrorSource = Ex.Source;
                      ErrorMessage = Ex.Message;
                     return 0;

                  }

               
                  finally
                  {
                     // Same reset as in Insert and Update.
                     Cnn.Close();
                     Cmd.Transaction = null;
                     Cmd.Connection = Cnn;
                  }
               
               
               }  //End Delete
               #endregion
               // ###### END DELETE ######

               // ###### BEGIN SELECTALL ######
               #region  SelectAll       
               public List<Product> SelectAll()
               {
                   // Reads all rows from ProductSelectAll into new Product objects and returns a
                   // list with at least one element, or null when there are no rows or anything
                   // throws.
                   try
                   {

                       // Connection and Transaction are left as they are: the command still holds
                       // Cnn and no transaction, as set by the constructor or by the last write
                       // method's finally.
                       Cmd.CommandType = CommandType.StoredProcedure;
                       Cmd.Parameters.Clear();
                       Cmd.CommandText ="ProductSelectAll";

                       if (Cnn.State != ConnectionState.Open)
                       {
                       Cnn.Open();
                       }

                       // With CommandBehavior.CloseConnection the reader is tied to Cnn; it is
                       // never returned, and closing Cnn in finally ends it.
                       SqlDataReader Rd=Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                       // An empty result gives null rather than an empty list, and this early
                       // return skips the resets below, so ErrorSource and ErrorMessage keep
                       // whatever an earlier call left.
                       if (!Rd.HasRows) return null;

                       List<Product> ProductObjList = new List<Product>();

                       while (Rd.Read())
                       {

                           // Arguments are positional, so their order must follow the Product
                           // constructor. NULL numbers, dates and the guid become 0,
                           // DateTime.MinValue or Guid.Empty, the inverse of how Insert and Update
                           // send 0 and MinValue as NULL, so a NULL ProductModelID reads as 0 and
                           // is written back as NULL. Optional text uses as string and becomes
                           // null. MakeFlag and FinishedGoodsFlag have no DBNull check, so a NULL
                           // there throws. Each unboxing cast needs the exact column type, such as
                           // smallint for the short casts.
                           Product ProductObj = new Product(

                                   (Rd["ProductID"] == DBNull.Value ? 0 : (int)Rd["ProductID"])
                                   , Rd["Name"].ToString()
                                   , Rd["ProductNumber"].ToString()
                                   , (bool)Rd["MakeFlag"]
                                   , (bool)Rd["FinishedGoodsFlag"]
                                   , Rd["Color"] as string
                                   , (Rd["SafetyStockLevel"] == DBNull.Value ? (short)0: (short)Rd["SafetyStockLevel"])
                                   , (Rd["ReorderPoint"] == DBNull.Value ? (short)0: (short)Rd["ReorderPoint"])
                                   , (Rd["StandardCost"] == DBNull.Value ? (decimal)0: (decimal)Rd["StandardCost"])
                                   , (Rd["ListPrice"] == DBNull.Value ? (decimal)0: (decimal)Rd["ListPrice"])
                                   , Rd["Size"] as string
                                   , Rd["SizeUnitMeasureCode"] as string
                                   , Rd["WeightUnitMeasureCode"] as string
                                   , (Rd["Weight"] == DBNull.Value ? (decimal)0: (decimal)Rd["Weight"])
                                   , (Rd["DaysToManufacture"] == DBNull.Value ? 0 : (int)Rd["DaysToManufacture"])
                                   , Rd["ProductLine"] as string
                                   , Rd["Class"] as string
                                   , Rd["Style"] as string
                                   , (Rd["ProductSubcategoryID"] == DBNull.Value ? 0 : (int)Rd["ProductSubcategoryID"])
                                   , (Rd["ProductModelID"] == DBNull.Value ? 0 : (int)Rd["ProductModelID"])
                                   , (Rd["SellStartDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["SellStartDate"])
                                   , (Rd["SellEndDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["SellEndDate"])
                                   , (Rd["DiscontinuedDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["DiscontinuedDate"])
                                   , (Rd["rowguid"] == DBNull.Value ? Guid.Empty: (Guid)Rd["rowguid"])
                                   , (Rd["ModifiedDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["ModifiedDate"])
                               );

                           ProductObjList.Add(ProductObj);

                       }


                       ErrorSource = null;
                       ErrorMessage = null;
                       return ProductObjList;

                   }

                   catch (Exception Ex)
                   {
                       // Any failure, including a bad cast on one row, drops the rows already read
                       // and returns null, the same value as an empty result.
                       ErrorSource = Ex.Source;
                       ErrorMessage = Ex.Message;
                       return null;
                   }

                   finally
                   {
                       // Closes Cnn on every path, which also ends the reader opened with
                       // CloseConnection.
                       Cnn.Close();
                   }

               }// END SelectAll
               #endregion
               // ###### END SELECTALL ######

                

               // ###### BEGIN SELECT ######
               #region  Select       
               public List<Product> Select(int ProductID)
               {


                   // Works like SelectAll but runs ProductSelect with the given ProductID. It
                   // still returns a list holding whatever rows the procedure yields for that id,
                   // and null when it yields none or anything fails.
                   try
                   {

                       Cmd.CommandType = CommandType.StoredProcedure;
                       Cmd.Parameters.Clear();
                       Cmd.CommandText ="ProductSelect";
                           Cmd.Parameters.AddWithValue("@ProductID", ProductID)  ;                  

                       if (Cnn.State != ConnectionState.Open)
                       {
                        Cnn.Open();
                       }

                       SqlDataReader Rd=Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                       // No match gives null, not an empty list, without clearing ErrorSource or
                       // ErrorMessage.
                       if (!Rd.HasRows) return null;

                       List<Product> ProductObjList = new List<Product>();

                       while (Rd.Read())
                       {

                           // Same column mapping, defaults and casts as in SelectAll.
                           Product ProductObj = new Product(

                                   (Rd["ProductID"] == DBNull.Value ? 0 : (int)Rd["ProductID"])
                                   , Rd["Name"].ToString()
                                   , Rd["ProductNumber"].ToString()
                                   , (bool)Rd["MakeFlag"]
                                   , (bool)Rd["FinishedGoodsFlag"]
                                   , Rd["Color"] as string
                                   , (Rd["SafetyStockLevel"] == DBNull.Value ? (short)0: (short)Rd["SafetyStockLevel"])
                                   , (Rd["ReorderPoint"] == DBNull.Value ? (short)0: (short)Rd["ReorderPoint"])
                                   , (Rd["StandardCost"] == DBNull.Value ? (decimal)0: (decimal)Rd["StandardCost"])
                                   , (Rd["ListPrice"] == DBNull.Value ? (decimal)0: (decimal)Rd["ListPrice"])
                                   , Rd["Size"] as string
                                   , Rd["SizeUnitMeasureCode"] as string
                                   , Rd["WeightUnitMeasureCode"] as string
                                   , (Rd["Weight"] == DBNull.Value ? (decimal)0: (decimal)Rd["Weight"])
                                   , (Rd["DaysToManufacture"] == DBNull.Value ? 0 : (int)Rd["DaysToManufacture"])
                                   , Rd["ProductLine"] as string
                                   , Rd["Class"] as string
                                   , Rd["Style"] as string
                                   , (Rd["ProductSubcategoryID"] == DBNull.Value ? 0 : (int)Rd["ProductSubcategoryID"])
                                   , (Rd["ProductModelID"] == DBNull.Value ? 0 : (int)Rd["ProductModelID"])
                                   , (Rd["SellStartDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["SellStartDate"])
                                   , (Rd["SellEndDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["SellEndDate"])
                                   , (Rd["DiscontinuedDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["DiscontinuedDate"])
                                   , (Rd["rowguid"] == DBNull.Value ? Guid.Empty: (Guid)Rd["rowguid"])
                                   , (Rd["ModifiedDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["ModifiedDate"])
                               );

                           ProductObjList.Add(ProductObj);

                       }


                       ErrorSource = null;
                       ErrorMessage = null;
                       return ProductObjList;

                   }

                   catch (Exception Ex)
                   {
                       ErrorSource = Ex.Source;
                       ErrorMessage = Ex.Message;
                       return null;
                   }

                   finally
                   {
                       Cnn.Close();
                   }


               }// END Select
               #endregion
               // ###### END SELECT ######
          
            
              // ###### BEGIN WHERE ######
               #region  Where       
               public List<Product> SelectWhere(string whereExpression)
               {

                   // Works like SelectAll but passes whereExpression as one string parameter to
                   // ProductSelectWhere, and what the procedure does with it decides which rows
                   // come back. A null whereExpression is not turned into DBNull here, so the
                   // parameter counts as not supplied and the call returns null.
                   try
                   {

                       Cmd.CommandType = CommandType.StoredProcedure;
                       Cmd.Parameters.Clear();
                       Cmd.CommandText ="ProductSelectWhere";
                           Cmd.Parameters.AddWithValue("@whereExpression", whereExpression)  ;                  

                       if (Cnn.State != ConnectionState.Open)
                       {
                        Cnn.Open();
                       }

                       SqlDataReader Rd=Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                       // No rows gives null without clearing the error properties, as in
                       // SelectAll.
                       if (!Rd.HasRows) return null;

                       List<Product> ProductObjList = new List<Product>();

                       while (Rd.Read())
                       {

                           // Same mapping as in SelectAll.
                           Product ProductObj = new Product(

                                   (Rd["ProductID"] == DBNull.Value ? 0 : (int)Rd["ProductID"])
                                   , Rd["Name"].ToString()
                                   , Rd["ProductNumber"].ToString()
                                   , (bool)Rd["MakeFlag"]
                                   , (bool)Rd["FinishedGoodsFlag"]
                                   , Rd["Color"] as string
                                   , (Rd["SafetyStockLevel"] == DBNull.Value ? (short)0: (short)Rd["SafetyStockLevel"])
                                   , (Rd["ReorderPoint"] == DBNull.Value ? (short)0: (short)Rd["ReorderPoint"])
                                   , (Rd["StandardCost"] == DBNull.Value ? (decimal)0: (decimal)Rd["StandardCost"])
                                   , (Rd["ListPrice"] == DBNull.Value ? (decimal)0: (decimal)Rd["ListPrice"])
                                   , Rd["Size"] as string
                                   , Rd["SizeUnitMeasureCode"] as string
                                   , Rd["WeightUnitMeasureCode"] as string
                                   , (Rd["Weight"] == DBNull.Value ? (decimal)0: (decimal)Rd["Weight"])
                                   , (Rd["DaysToManufacture"] == DBNull.Value ? 0 : (int)Rd["DaysToManufacture"])
                                   , Rd["ProductLine"] as string
                                   , Rd["Class"] as string
                                   , Rd["Style"] as string
                                   , (Rd["ProductSubcategoryID"] == DBNull.Value ? 0 : (int)Rd["ProductSubcategoryID"])
                                   , (Rd["ProductModelID"] == DBNull.Value ? 0 : (int)Rd["ProductModelID"])
                                   , (Rd["SellStartDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["SellStartDate"])
                                   , (Rd["SellEndDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["SellEndDate"])
                                   , (Rd["DiscontinuedDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["DiscontinuedDate"])
                                   , (Rd["rowguid"] == DBNull.Value ? Guid.Empty: (Guid)Rd["rowguid"])
                                   , (Rd["ModifiedDate"] == DBNull.Value ? DateTime.MinValue: (DateTime)Rd["ModifiedDate"])
                               );

                           ProductObjList.Add(ProductObj);

                       }


                       ErrorSource = null;
                       ErrorMessage = null;
                       return ProductObjList;

                   }

                   catch (Exception Ex)
                   {
                       ErrorSource = Ex.Source;
                       ErrorMessage = Ex.Message;
                       return null;
                   }

                   finally
                   {
                       Cnn.Close();
                   }

               }// END SelectWhere
               #endregion
               // ###### END WHERE ######

                // ###### BEGIN EXIST ######
               #region  Exist       
               public bool IsExist(int ProductID)
               {


                   // Runs ProductSelect only to learn whether any row comes back, reading no
                   // columns. Unlike every other method it lets exceptions escape to the caller,
                   // and InsertUpdate's catch turns them into -1.
                   try
                   {

                       // No transaction is bound: the command runs on Cnn with none, even when
                       // InsertUpdate was given a transaction for the writes.
                       Cmd.CommandType = CommandType.StoredProcedure;
                       Cmd.Parameters.Clear();
                       Cmd.CommandText ="ProductSelect";
                           Cmd.Parameters.AddWithValue("@ProductID", ProductID)  ;       
               
                       if (Cnn.State != ConnectionState.Open)
                       {
                        Cnn.Open();
                       }

                       SqlDataReader Rd=Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                       // HasRows alone gives the answer; the unread reader is ended when the
                       // finally closes Cnn.
                       if (!Rd.HasRows) return false;


                       return true;

                   }

                   catch (Exception Ex)
                   {
                       throw Ex;
                   }

                   finally
                   {
                       Cnn.Close();
                   }


               }// END EXIST
               #endregion
               // ###### END EXIST ######            

               // ###### BEGIN INSERTUPDATE ######
                #region InsertUpdate
                public int InsertUpdate(List<Product> ObjList,bool UseTransaction
                    ,SqlTransaction sqlTransaction)
                {
               
                 
               // insert/update a list of records 
               // return the count of recors updated
               // if a record returns -1 listen the InsertUpdateErrorList property    

                  int IntReturn=0;
                  // Only results other than -1 are added, so the total counts rows written by the
                  // successful Insert and Update calls.
                  int IntReturnSum = 0;

                  try
                  {
               
                   
                       // For example, with three objects: an unchanged one is skipped, a changed
                       // one that exists is updated and returns 1, and a changed new one whose
                       // Insert fails returns -1 and adds an ErrorObj. The method then returns 1.
                       foreach (var ProductObj in ObjList)
                       {
                           // Unchanged objects cause no database call at all, not even the
                           // existence check.
                           if (ProductObj.HasChanges == false)   // NOT UPDATED
                           {
                           }
                           else
                           {
                               //if the record is duplicated (exist), the Update are executed
                               if (IsExist(ProductObj.ProductID))
                               {
                                   // Existence is decided by ProductID alone, so a new object
                                   // still holding 0 is inserted unless a row with id 0 exists.
                                   IntReturn = Update(ProductObj, UseTransaction, sqlTransaction);
                               }
                               else
                               {
                                   //if the record is not duplicated (not exist), the Insert are executed
                                   IntReturn = Insert(ProductObj, UseTransaction, sqlTransaction);
                               }

                               // IntReturn = -1 on Error
                               if (IntReturn == -1)
                               {
                                   if (InsertUpdateErrorList == null)
                                       InsertUpdateErrorList = new List<ErrorObj>();
                                   // ErrorSource and ErrorMessage still hold the failing call's
                                   // values, since Insert or Update set them just before returning
                                   // -1.
                                   InsertUpdateErrorList.Add(new ErrorObj(ProductObj, ErrorSource, ErrorMessage));
                               }
                               else
                               {
                                   // A 0 result, such as an update that matched no row, adds
                                   // nothing and is not logged as an error.
                                   IntReturnSum += IntReturn;
                               }

                           }

                       }

                       // The total is returned even when some objects failed; those failures
                       // appear only in InsertUpdateErrorList, since the error properties are
                       // cleared here.
                       ErrorSource= null;
                       ErrorMessage = null;
                       return IntReturnSum;

                  }


                  catch (Exception Ex)
                  {
                  
                      // Reached when IsExist throws, when ObjList is null or when it holds a null
                      // entry; writes already made for earlier objects are not undone here, and
                      // their partial total is discarded.
                      ErrorSource = Ex.Source;
                      ErrorMessage = Ex.Message;
                      return -1;
                      
                  }

               
                  finally
                  {
                     // Insert, Update and IsExist close Cnn themselves, so this only repeats their
                     // cleanup.
                     Cnn.Close();
                  }
               
               
                }      
                #endregion
                // ###### END INSERTUPDATE ######

           }// END Class     
       } // END NameSpace
