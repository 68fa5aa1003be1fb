/*
 * Moves WorkOrderRouting objects to and from the database through stored procedures, one procedure
 * per operation. All methods share one SqlCommand and one SqlConnection created in the
 * constructor, so each call first clears the parameters and sets the command type and text, and
 * calls on one instance must not overlap. Write methods accept an optional external transaction,
 * borrow its connection for the command, and in finally close the shared connection and point the
 * command back at it with no transaction, which the query methods rely on. Failures come back as
 * return values plus ErrorSource and ErrorMessage, except in IsExist; InsertUpdate combines
 * IsExist, Update and Insert into a per-object save.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
    public class WorkOrderRoutingController
    {
        #region Private Data members
        /// <summary>
        /// Shared by every method; each call opens it when needed and closes it in its finally
        /// block, so it does not stay open between calls.
        /// </summary>
        private SqlConnection Cnn;
        /// <summary>
        /// Reused for every operation; the write methods change its connection and transaction and
        /// restore both afterwards.
        /// </summary>
        private SqlCommand Cmd;
        /// <summary>
        /// Source and message of the last exception caught here; the success paths that run to
        /// their end set both back to null.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Filled only by InsertUpdate, with one ErrorObj per object whose Insert or Update
        /// returned -1. It is created on the first failure and never cleared in this class, so
        /// entries from earlier calls remain until the caller resets it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;
        #endregion

        #region Constructor
        public WorkOrderRoutingController()
        {
            Cnn = new SqlConnection();
            // Hard-coded connection string, so every instance of the controller uses the same
            // database.
            Cnn.ConnectionString = "Data Source=.;Initial Catalog=elnoza;Integrated Security=True";
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        #endregion

        #region Objects Persistent Methods and DB Operations

        /// <summary>
        /// Runs WorkOrderRoutingInsert with all twelve fields and returns the affected-row count,
        /// or -1 when any exception is caught. With UseTransaction true the command joins
        /// sqlTransaction and uses its connection; with false, sqlTransaction is never read and may
        /// be null.
        /// </summary>
        public int Insert(WorkOrderRouting WorkOrderRoutingObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int NumRAffected = 0;

            try
            {
                // Parameters left from the previous call on the shared command are removed before
                // new ones are added.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A command enlisted in a transaction must run on that transaction's connection,
                // so it is swapped in here and set back to Cnn in finally.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "WorkOrderRoutingInsert";

                if (UseTransaction == true)
                {
                    Cmd.Transaction = sqlTransaction;
                }

                                    Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderRoutingObj.WorkOrderID);                    
                    Cmd.Parameters.AddWithValue("@ProductID", WorkOrderRoutingObj.ProductID);                    
                    Cmd.Parameters.AddWithValue("@OperationSequence", WorkOrderRoutingObj.OperationSequence);                    
                    Cmd.Parameters.AddWithValue("@LocationID", WorkOrderRoutingObj.LocationID);                    
                    Cmd.Parameters.AddWithValue("@ScheduledStartDate", WorkOrderRoutingObj.ScheduledStartDate);                    
                    Cmd.Parameters.AddWithValue("@ScheduledEndDate", WorkOrderRoutingObj.ScheduledEndDate);                    
                    // An actual date equal to DateTime.MinValue is sent as NULL; the readers below
                    // turn NULL back into DateTime.MinValue, so an unset date keeps the same value
                    // across a save and reload.
                    Cmd.Parameters.AddWithValue("@ActualStartDate", WorkOrderRoutingObj.ActualStartDate == DateTime.MinValue ? (object)DBNull.Value : WorkOrderRoutingObj.ActualStartDate);                    
                    Cmd.Parameters.AddWithValue("@ActualEndDate", WorkOrderRoutingObj.ActualEndDate == DateTime.MinValue ? (object)DBNull.Value : WorkOrderRoutingObj.ActualEndDate);                    
                    Cmd.Parameters.AddWithValue("@ActualResourceHrs", WorkOrderRoutingObj.ActualResourceHrs);                    
                    Cmd.Parameters.AddWithValue("@PlannedCost", WorkOrderRoutingObj.PlannedCost);                    
                    Cmd.Parameters.AddWithValue("@ActualCost", WorkOrderRoutingObj.ActualCost);                    
                    Cmd.Parameters.AddWithValue("@ModifiedDate", WorkOrderRoutingObj.ModifiedDate);                

                // Only the shared connection is checked and opened here; the finally block closes
                // it again whether the insert succeeded or not.
                if (Cnn.State != System.Data.ConnectionState.Open)
                {
                    Cnn.Open();
                }

                NumRAffected = Cmd.ExecuteNonQuery();

                // Any positive count is taken as saved and clears the change flag, so a later
                // InsertUpdate skips the object; on 0 or an exception the flag stays raised.
                if (NumRAffected > 0)
                {
                    WorkOrderRoutingObj.HasChanges = false;
                }

                ErrorSource = null;
                // Clearing both fields lets a non-null ErrorMessage after this call mean that this
                // call failed.
                ErrorMessage = null;
                return NumRAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // -1 marks failure; InsertUpdate relies on this exact value to record the object
                // in InsertUpdateErrorList.
                return -1;
            }
            finally
            {
                Cnn.Close();
                // Putting the command back on Cnn with no transaction lets the query methods,
                // which never set Connection or Transaction themselves, run on the shared
                // connection.
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;

            }
        }

        /// <summary>
        /// Same flow as Insert, using WorkOrderRoutingUpdate, but an object whose HasChanges is
        /// false returns 0 at once without a database call and without resetting ErrorSource or
        /// ErrorMessage.
        /// </summary>
        public int Update(WorkOrderRouting WorkOrderRoutingObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (WorkOrderRoutingObj.HasChanges == false)
            {
                return 0;
            }

            int NumRAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "WorkOrderRoutingUpdate";

                if (UseTransaction == true)
                {
                    Cmd.Transaction = sqlTransaction;
                }

                                    Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderRoutingObj.WorkOrderID);                    
                    Cmd.Parameters.AddWithValue("@ProductID", WorkOrderRoutingObj.ProductID);                    
                    Cmd.Parameters.AddWithValue("@OperationSequence", WorkOrderRoutingObj.OperationSequence);                    
                    Cmd.Parameters.AddWithValue("@LocationID", WorkOrderRoutingObj.LocationID);                    
                    Cmd.Parameters.AddWithValue("@ScheduledStartDate", WorkOrderRoutingObj.ScheduledStartDate);                    
                    Cmd.Parameters.AddWithValue("@ScheduledEndDate", WorkOrderRoutingObj.ScheduledEndDate);                    
                    Cmd.Parameters.AddWithValue("@ActualStartDate", WorkOrderRoutingObj.ActualStartDate == DateTime.MinValue ? (object)DBNull.Value : WorkOrderRoutingObj.ActualStartDate);                    
                    Cmd.Parameters.AddWithValue("@ActualEndDate", WorkOrderRoutingObj.ActualEndDate == DateTime.MinValue ? (object)DBNull.Value : WorkOrderRoutingObj.ActualEndDate);                    
                    Cmd.Parameters.AddWithValue("@ActualResourceHrs", WorkOrderRoutingObj.ActualResourceHrs);                    
                    Cmd.Parameters.AddWithValue("@PlannedCost", WorkOrderRoutingObj.PlannedCost);                    
                    Cmd.Parameters.AddWithValue("@ActualCost", WorkOrderRoutingObj.ActualCost);                    
                    Cmd.Parameters.AddWithValue("@ModifiedDate", WorkOrderRoutingObj.ModifiedDate);                

                if (Cnn.State != System.Data.ConnectionState.Open)
                {
                    Cnn.Open();
                }

                NumRAffected = Cmd.ExecuteNonQuery();

                // Only exactly one affected row clears the change flag; a count of 0 (no row with
                // this key) or more than 1 leaves the object marked for another save.
                if (NumRAffected == 1)
                {
                    WorkOrderRoutingObj.HasChanges = false;
                }

                ErrorSource = null;
                ErrorMessage = null;
                return NumRAffected;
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
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;

            }
        }

        /// <summary>
        /// Sends only the three key fields to WorkOrderRoutingDelete and does not look at
        /// HasChanges. Unlike Insert and Update it returns 0 when an exception is caught, so a 0
        /// result means either no matching row or a failure, told apart by ErrorMessage being
        /// non-null.
        /// </summary>
        public int Delete(WorkOrderRouting WorkOrderRoutingObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int NumRAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "WorkOrderRoutingDelete";

                if (UseTransaction == true)
                {
                    Cmd.Transaction = sqlTransaction;
                }

                                    Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderRoutingObj.WorkOrderID);                    
                    Cmd.Parameters.AddWithValue("@ProductID", WorkOrderRoutingObj.ProductID);                    
                    Cmd.Parameters.AddWithValue("@OperationSequence", WorkOrderRoutingObj.OperationSequence);                

                if (Cnn.State != System.Data.ConnectionState.Open)
                {
                    Cnn.Open();
                }

                NumRAffected = Cmd.ExecuteNonQuery();

                // Clearing the flag after a one-row delete keeps InsertUpdate from writing the
                // deleted object back unless one of its properties is set again.
                if (NumRAffected == 1)
                {
                    WorkOrderRoutingObj.HasChanges = false;
                }

                ErrorSource = null;
                ErrorMessage = null;
                return NumRAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;

            }
        }
        #endregion
        #region Object Query methods
        /// <summary>
        /// Returns every row as a list of WorkOrderRouting objects. When the procedure yields no
        /// rows it returns null rather than an empty list, and it also returns null when an
        /// exception is caught. The command runs on whatever connection and transaction Cmd holds,
        /// which the constructor and the write methods' finally blocks leave as Cnn with none.
        /// </summary>
        public List<WorkOrderRouting> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "WorkOrderRoutingSelectAll";

                if (Cnn.State != System.Data.ConnectionState.Open)
                {
                    Cnn.Open();
                }

                // With CloseConnection, closing the reader also closes Cnn; the finally block
                // closes Cnn on every path, including the early null return below.
                SqlDataReader sqlReader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!sqlReader.HasRows)
                {
                    // ErrorSource and ErrorMessage are not reset on this path and keep whatever an
                    // earlier call left.
                    return null;
                }

                List<WorkOrderRouting> WorkOrderRoutingObjLst = new List<WorkOrderRouting>();
                WorkOrderRouting WorkOrderRoutingObj;

                while (sqlReader.Read())
                {
                    // Each column is unboxed with a cast that must match its database type exactly
                    // (int, Int16, decimal, DateTime); a mismatch throws InvalidCastException,
                    // which the catch turns into a null result. The (Int16)0 casts give both
                    // branches of the conditional the same type. NULL columns become 0 or
                    // DateTime.MinValue, and this constructor leaves HasChanges false, so a row
                    // that is read and then saved untouched is skipped by Update.
                    WorkOrderRoutingObj = new WorkOrderRouting(
                                                                            sqlReader["WorkOrderID"] == DBNull.Value ? 0 : (int)sqlReader["WorkOrderID"], 
                                            sqlReader["ProductID"] == DBNull.Value ? 0 : (int)sqlReader["ProductID"], 
                                            sqlReader["OperationSequence"] == DBNull.Value ? (Int16)0 : (Int16)sqlReader["OperationSequence"], 
                                            sqlReader["LocationID"] == DBNull.Value ? (Int16)0 : (Int16)sqlReader["LocationID"], 
                                            sqlReader["ScheduledStartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ScheduledStartDate"], 
                                            sqlReader["ScheduledEndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ScheduledEndDate"], 
                                            sqlReader["ActualStartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ActualStartDate"], 
                                            sqlReader["ActualEndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ActualEndDate"], 
                                            sqlReader["ActualResourceHrs"] == DBNull.Value ? 0 : (decimal)sqlReader["ActualResourceHrs"], 
                                            sqlReader["PlannedCost"] == DBNull.Value ? 0 : (decimal)sqlReader["PlannedCost"], 
                                            sqlReader["ActualCost"] == DBNull.Value ? 0 : (decimal)sqlReader["ActualCost"], 
                                            sqlReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ModifiedDate"]);

                    WorkOrderRoutingObjLst.Add(WorkOrderRoutingObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return WorkOrderRoutingObjLst;

            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Runs WorkOrderRoutingSelect with the three key values and returns the matching rows in a
        /// list, with the same null results for no rows and for a caught exception as SelectAll.
        /// </summary>
        public List<WorkOrderRouting> Select(int WorkOrderID, int ProductID, short OperationSequence)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "WorkOrderRoutingSelect";

                                    Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderID);                    
                    Cmd.Parameters.AddWithValue("@ProductID", ProductID);                    
                    Cmd.Parameters.AddWithValue("@OperationSequence", OperationSequence);                

                if (Cnn.State != System.Data.ConnectionState.Open)
                {
                    Cnn.Open();
                }

                SqlDataReader sqlReader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!sqlReader.HasRows)
                {
                    return null;
                }

                List<WorkOrderRouting> WorkOrderRoutingObjLst = new List<WorkOrderRouting>();
                WorkOrderRouting WorkOrderRoutingObj;

                while (sqlReader.Read())
                {
                    WorkOrderRoutingObj = new WorkOrderRouting(
                                                                            sqlReader["WorkOrderID"] == DBNull.Value ? 0 : (int)sqlReader["WorkOrderID"], 
                                            sqlReader["ProductID"] == DBNull.Value ? 0 : (int)sqlReader["ProductID"], 
                                            sqlReader["OperationSequence"] == DBNull.Value ? (Int16)0 : (Int16)sqlReader["OperationSequence"], 
                                            sqlReader["LocationID"] == DBNull.Value ? (Int16)0 : (Int16)sqlReader["LocationID"], 
                                            sqlReader["ScheduledStartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ScheduledStartDate"], 
                                            sqlReader["ScheduledEndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ScheduledEndDate"], 
                                            sqlReader["ActualStartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ActualStartDate"], 
                                            sqlReader["ActualEndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ActualEndDate"], 
                                            sqlReader["ActualResourceHrs"] == DBNull.Value ? 0 : (decimal)sqlReader["ActualResourceHrs"], 
                                            sqlReader["PlannedCost"] == DBNull.Value ? 0 : (decimal)sqlReader["PlannedCost"], 
                                            sqlReader["ActualCost"] == DBNull.Value ? 0 : (decimal)sqlReader["ActualCost"], 
                                            sqlReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ModifiedDate"]);

                    WorkOrderRoutingObjLst.Add(WorkOrderRoutingObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return WorkOrderRoutingObjLst;

            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        public List<WorkOrderRouting> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "WorkOrderRoutingSelectWhere";

                                    Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);                

                if (Cnn.State != System.Data.ConnectionState.Open)
                {
                    Cnn.Open();
                }

                SqlDataReader sqlReader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!sqlReader.HasRows)
                {
                    return null;
                }

                List<WorkOrderRouting> WorkOrderRoutingObjLst = new List<WorkOrderRouting>();
                WorkOrderRouting WorkOrderRoutingObj;

                while (sqlReader.Read())
                {
                    WorkOrderRoutingObj = new WorkOrderRouting(
                                                                            sqlReader["WorkOrderID"] == DBNull.Value ? 0 : (int)sqlReader["WorkOrderID"], 
                                            sqlReader["ProductID"] == DBNull.Value ? 0 : (int)sqlReader["ProductID"], 
                                            sqlReader["OperationSequence"] == DBNull.Value ? (Int16)0 : (Int16)sqlReader["OperationSequence"], 
                                            sqlReader["LocationID"] == DBNull.Value ? (Int16)0 : (Int16)sqlReader["LocationID"], 
                                            sqlReader["ScheduledStartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ScheduledStartDate"], 
                                            sqlReader["ScheduledEndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ScheduledEndDate"], 
                                            sqlReader["ActualStartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ActualStartDate"], 
                                            sqlReader["ActualEndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ActualEndDate"], 
                                            sqlReader["ActualResourceHrs"] == DBNull.Value ? 0 : (decimal)sqlReader["ActualResourceHrs"], 
                                            sqlReader["PlannedCost"] == DBNull.Value ? 0 : (decimal)sqlReader["PlannedCost"], 
                                            sqlReader["ActualCost"] == DBNull.Value ? 0 : (decimal)sqlReader["ActualCost"], 
                                            sqlReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)sqlReader["ModifiedDate"]);

                    WorkOrderRoutingObjLst.Add(WorkOrderRoutingObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return WorkOrderRoutingObjLst;

            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }
        #endregion

        /// <summary>
        /// Runs the same procedure as Select with the three key values and returns true when the
        /// result has any row, without reading it. Unlike the other methods it does not record
        /// ErrorSource or ErrorMessage: any exception goes back to the caller.
        /// </summary>
        public bool IsExist(int WorkOrderID, int ProductID, short OperationSequence)
        {
                try
                {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "WorkOrderRoutingSelect";
                                    Cmd.Parameters.AddWithValue("@WorkOrderID", WorkOrderID);                    
                    Cmd.Parameters.AddWithValue("@ProductID", ProductID);                    
                    Cmd.Parameters.AddWithValue("@OperationSequence", OperationSequence);                

                if (Cnn.State != System.Data.ConnectionState.Open)
                {
                    Cnn.Open();
                }

                // HasRows alone answers the question, so no row is ever read.
                SqlDataReader sqlReader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!sqlReader.HasRows)
                {
                    return false;
                }
                                return true;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Saves each changed object by calling IsExist and then Update for a key already stored or
        /// Insert for a new one, summing the counts those calls return. A per-object failure (-1)
        /// is added to InsertUpdateErrorList and the loop goes on; an exception, such as one
        /// rethrown by IsExist, ends the loop and returns -1, and objects already written stay
        /// written.
        /// </summary>
        public int InsertUpdate(List<WorkOrderRouting> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int NumRAffected = 0;
            int Rss = 0;
            try
            {
                // A null ObjList throws here and comes back as -1 through the catch.
                foreach (WorkOrderRouting Obj in ObjList)
                {
                    if (Obj.HasChanges == false)
                    {
                        continue;
                    }
                                        
                    // IsExist runs on the shared command over Cnn with no transaction, even when
                    // UseTransaction is true.
                    if (IsExist(Obj.WorkOrderID, Obj.ProductID, Obj.OperationSequence))
                    {
                        Rss = Update(Obj, UseTransaction, sqlTransaction);
                    }
                    else
                    {
                        Rss = Insert(Obj, UseTransaction, sqlTransaction);
                    }

                    // Example: with three objects, the first unchanged, the second updated with 1
                    // row and the third failing in Insert with -1, the first is skipped,
                    // NumRAffected ends at 1 and one ErrorObj for the third object is appended to
                    // the list.
                    if (Rss == -1)
                    {
                        if (InsertUpdateErrorList == null)
                        {
                            InsertUpdateErrorList = new List<ErrorObj>();
                        }

                        InsertUpdateErrorList.Add(new ErrorObj(Obj, this.ErrorSource, this.ErrorMessage));
                    }
                    else
                    {
                        NumRAffected += Rss;
                    }
                }

                // Both error fields are cleared once the loop finishes, so the messages of
                // individual failures survive only inside InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return NumRAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Cnn is closed here as well, though each Insert, Update and IsExist call already
                // closed it in its own finally block.
                Cnn.Close();
            }
        }
    }
}
