/*
 * Saves the territory history of sales people through stored procedures and turns result rows into
 * SalesTerritoryHistory objects, keyed by SalesPersonID, TerritoryID and StartDate. One
 * SqlConnection and one SqlCommand per instance serve every method, with parameters cleared and
 * command text replaced on each call, so one instance must not be used from overlapping calls.
 * Errors surface through ErrorSource, ErrorMessage and a sentinel return value, not exceptions,
 * except in IsExist. A NULL EndDate is represented in memory as DateTime.MinValue, both when
 * reading and when writing. InsertUpdate walks a list, uses IsExist to choose between Update and
 * Insert, and collects failed rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class SalesTerritoryHistoryController
    {
        /// <summary>
        /// Targets the default local SQL Server instance, database elnoza, with Windows
        /// authentication; each controller instance opens its own connection from it.
        /// </summary>
        const String connectionString = @"Data Source=.;Initial Catalog=elnoza;Integrated Security=True";

        
        /// <summary>
        /// The connection every method opens on demand and closes in its finally block.
        /// </summary>
        private SqlConnection Cnn;
        /// <summary>
        /// One command object whose type, text, parameters, connection and transaction are
        /// rewritten by each method before it executes.
        /// </summary>
        private SqlCommand Cmd;


        
        /// <summary>
        /// Describe the latest caught exception, or are null once the latest call completed its try
        /// body; check them after a result of -1, 0 or null.
        /// </summary>
        public String ErrorSource;
        public String ErrorMessage;
        /// <summary>
        /// Created lazily by InsertUpdate on the first failed row and only appended to afterwards,
        /// so it keeps failures from earlier InsertUpdate calls.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public SalesTerritoryHistoryController()
        {
           
            Cnn = new SqlConnection(connectionString);
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Runs SalesTerritoryHistoryInsert with all six fields and returns the affected row count,
        /// or -1 on an exception. With UseTransaction true, sqlTransaction must be non-null, or
        /// reading its Connection throws and -1 is returned.
        /// </summary>
        public Int32 Insert(SalesTerritoryHistory SalesTerritoryHistoryObj, Boolean UseTransaction, SqlTransaction sqlTransaction)
        {
            Int32 count = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // SqlClient requires the command's connection to be the transaction's connection
                // before it runs with that transaction.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesTerritoryHistoryInsert";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesPersonID", SalesTerritoryHistoryObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@TerritoryID", SalesTerritoryHistoryObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@StartDate", SalesTerritoryHistoryObj.StartDate);
                // An EndDate of DateTime.MinValue is sent as DBNull, which mirrors the readers
                // turning a NULL EndDate into DateTime.MinValue, so an open-ended period survives
                // a read and a write. The (object) cast gives both branches of the conditional one
                // type.
                Cmd.Parameters.AddWithValue("@EndDate", SalesTerritoryHistoryObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : SalesTerritoryHistoryObj.EndDate);
                Cmd.Parameters.AddWithValue("@rowguid", SalesTerritoryHistoryObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesTerritoryHistoryObj.ModifiedDate);


                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                count = Cmd.ExecuteNonQuery();

                // Any positive count clears HasChanges, so InsertUpdate skips the object
                // afterwards.
                if (count > 0)
                    SalesTerritoryHistoryObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return count;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                return -1;
            }
            finally
            {
                // Resetting Transaction and Connection to Cnn matters because SelectAll, Select,
                // SelectWhere and IsExist execute the shared command without setting either
                // property.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        /// <summary>
        /// Sends the same six parameters to SalesTerritoryHistoryUpdate. Returns the affected row
        /// count, or 0 when HasChanges is false, or -1 on an exception.
        /// </summary>
        public Int32 Update(SalesTerritoryHistory SalesTerritoryHistoryObj, Boolean UseTransaction, SqlTransaction sqlTransaction)
        {
            // No database work and no change to ErrorSource or ErrorMessage happen for an
            // unchanged object.
            if (!SalesTerritoryHistoryObj.HasChanges)
                return 0;

            Int32 count = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesTerritoryHistoryUpdate";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesPersonID", SalesTerritoryHistoryObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@TerritoryID", SalesTerritoryHistoryObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@StartDate", SalesTerritoryHistoryObj.StartDate);
                Cmd.Parameters.AddWithValue("@EndDate", SalesTerritoryHistoryObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : SalesTerritoryHistoryObj.EndDate);
                Cmd.Parameters.AddWithValue("@rowguid", SalesTerritoryHistoryObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesTerritoryHistoryObj.ModifiedDate);


                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                count = Cmd.ExecuteNonQuery();

                // HasChanges is cleared only when exactly one row was affected; no match leaves
                // the object marked as changed.
                if (count == 1)
                    SalesTerritoryHistoryObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return count;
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
        /// Deletes by the three key columns only; EndDate and the other fields are not sent.
        /// </summary>
        public Int32 Delete(SalesTerritoryHistory SalesTerritoryHistoryObj, Boolean UseTransaction, SqlTransaction sqlTransaction)
        {
            Int32 count = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesTerritoryHistoryDelete";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesPersonID", SalesTerritoryHistoryObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@TerritoryID", SalesTerritoryHistoryObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@StartDate", SalesTerritoryHistoryObj.StartDate);


                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                count = Cmd.ExecuteNonQuery();

                if (count == 1)
                    SalesTerritoryHistoryObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return count;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                // Failure returns 0, the same as deleting a key that matched nothing; a non-null
                // ErrorMessage is what marks the failure.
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
        /// Reads every row from SalesTerritoryHistorySelectAll into objects. Gives null both for an
        /// empty result and on an exception, never an empty list.
        /// </summary>
        public List<SalesTerritoryHistory> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTerritoryHistorySelectAll";

              
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                // With CloseConnection, closing the reader also closes Cnn; the finally block
                // closes Cnn regardless.
                SqlDataReader SalesTerritoryHistoryReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // Returns before the error fields are reset, so after an empty result they keep
                // whatever the previous call stored.
                if (!SalesTerritoryHistoryReader.HasRows)
                    return null;

                List<SalesTerritoryHistory> SalesTerritoryHistoryObjList = new List<SalesTerritoryHistory>();

                while (SalesTerritoryHistoryReader.Read())
                {
                    // DBNull columns become defaults: 0 for both IDs, DateTime.MinValue for
                    // StartDate, EndDate and ModifiedDate, and Guid.Empty for rowguid. Other
                    // values are unboxed by direct casts, so each column must hold exactly the
                    // cast type; a NULL EndDate, for instance, arrives as DateTime.MinValue and
                    // Insert or Update writes it back as NULL.
                    SalesTerritoryHistory SalesTerritoryHistoryObj =   

new SalesTerritoryHistory(
                               

 (Convert.IsDBNull(SalesTerritoryHistoryReader["SalesPersonID"]))  ? 0    :  (Int32) SalesTerritoryHistoryReader["SalesPersonID"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["TerritoryID"]))  ? 0    :  (Int32) SalesTerritoryHistoryReader["TerritoryID"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["StartDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["StartDate"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["EndDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["EndDate"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["rowguid"]))  ? Guid.Empty    :  (Guid) SalesTerritoryHistoryReader["rowguid"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["ModifiedDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["ModifiedDate"] 





);


                    SalesTerritoryHistoryObjList.Add(SalesTerritoryHistoryObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesTerritoryHistoryObjList;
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
        /// Fetches rows for one SalesPersonID, TerritoryID and StartDate through
        /// SalesTerritoryHistorySelect; returns null when none match or on an exception.
        /// </summary>
        public List<SalesTerritoryHistory> Select(int SalesPersonID,int TerritoryID,DateTime StartDate)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTerritoryHistorySelect";

Cmd.Parameters.AddWithValue("@SalesPersonID", SalesPersonID);
Cmd.Parameters.AddWithValue("@TerritoryID", TerritoryID);
Cmd.Parameters.AddWithValue("@StartDate", StartDate);
              
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader SalesTerritoryHistoryReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!SalesTerritoryHistoryReader.HasRows)
                    return null;

                List<SalesTerritoryHistory> SalesTerritoryHistoryObjList = new List<SalesTerritoryHistory>();

                while (SalesTerritoryHistoryReader.Read())
                {
                    SalesTerritoryHistory SalesTerritoryHistoryObj =   

new SalesTerritoryHistory(
                               

 (Convert.IsDBNull(SalesTerritoryHistoryReader["SalesPersonID"]))  ? 0    :  (Int32) SalesTerritoryHistoryReader["SalesPersonID"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["TerritoryID"]))  ? 0    :  (Int32) SalesTerritoryHistoryReader["TerritoryID"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["StartDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["StartDate"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["EndDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["EndDate"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["rowguid"]))  ? Guid.Empty    :  (Guid) SalesTerritoryHistoryReader["rowguid"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["ModifiedDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["ModifiedDate"] 





);


                    SalesTerritoryHistoryObjList.Add(SalesTerritoryHistoryObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesTerritoryHistoryObjList;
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
        public List<SalesTerritoryHistory> SelectWhere(String whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTerritoryHistorySelectWhere";

                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader SalesTerritoryHistoryReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!SalesTerritoryHistoryReader.HasRows)
                    return null;

                List<SalesTerritoryHistory> SalesTerritoryHistoryObjList = new List<SalesTerritoryHistory>();

                while (SalesTerritoryHistoryReader.Read())
                {
                    SalesTerritoryHistory SalesTerritoryHistoryObj =   

new SalesTerritoryHistory(
                               

 (Convert.IsDBNull(SalesTerritoryHistoryReader["SalesPersonID"]))  ? 0    :  (Int32) SalesTerritoryHistoryReader["SalesPersonID"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["TerritoryID"]))  ? 0    :  (Int32) SalesTerritoryHistoryReader["TerritoryID"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["StartDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["StartDate"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["EndDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["EndDate"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["rowguid"]))  ? Guid.Empty    :  (Guid) SalesTerritoryHistoryReader["rowguid"] 




,

 (Convert.IsDBNull(SalesTerritoryHistoryReader["ModifiedDate"]))  ? DateTime.MinValue    :  (DateTime) SalesTerritoryHistoryReader["ModifiedDate"] 





);


                    SalesTerritoryHistoryObjList.Add(SalesTerritoryHistoryObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return SalesTerritoryHistoryObjList;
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
        /// Tells whether SalesTerritoryHistorySelect yields any row for the three key values.
        /// Exceptions are passed to the caller instead of being stored in the error fields.
        /// </summary>
        public Boolean IsExist(int SalesPersonID,int TerritoryID,DateTime StartDate)
        {
            try
            {
                // No connection or transaction is assigned here, so the query runs on Cnn, where
                // Insert, Update and Delete leave the command, and not inside a caller
                // transaction.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTerritoryHistorySelect";

Cmd.Parameters.AddWithValue("@SalesPersonID", SalesPersonID);
Cmd.Parameters.AddWithValue("@TerritoryID", TerritoryID);
Cmd.Parameters.AddWithValue("@StartDate", StartDate);
              
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader SalesTerritoryHistoryReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // HasRows alone decides the result; no row is read.
                if (!SalesTerritoryHistoryReader.HasRows)
                    return false;

                return true;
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
        /// Saves every changed object in ObjList, calling Update when IsExist finds its key and
        /// Insert otherwise. Sums the row counts of the calls that did not fail. A call returning
        /// -1 adds an ErrorObj with that call's error text and the loop continues. For example, if
        /// two changed objects are new and the second insert fails, the first adds 1, the second is
        /// recorded, and 1 is returned.
        /// </summary>
        public int InsertUpdate(List<SalesTerritoryHistory> ObjList, Boolean UseTransaction, SqlTransaction sqlTransaction)
        {
            int retval = 0;
            int Sum = 0;

            try
            {
                foreach (SalesTerritoryHistory SalesTerritoryHistoryObj in ObjList)
                {
                    // Unchanged objects are skipped before IsExist, saving a query.
                    if (!SalesTerritoryHistoryObj.HasChanges)
                        continue;

                    // Each object costs two round trips, the existence check and then the write,
                    // and each one opens and closes Cnn.
                    if (IsExist(SalesTerritoryHistoryObj.SalesPersonID, SalesTerritoryHistoryObj.TerritoryID, SalesTerritoryHistoryObj.StartDate))
                        retval = Update(SalesTerritoryHistoryObj, UseTransaction,sqlTransaction );
                    else
                        retval = Insert(SalesTerritoryHistoryObj, UseTransaction, sqlTransaction);

                    if (retval == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();

                        // The error fields are captured immediately, because the next object's
                        // call overwrites them.
                        InsertUpdateErrorList.Add(new ErrorObj(SalesTerritoryHistoryObj, ErrorSource, ErrorMessage));
                    }
                    else
                        Sum += retval;

                }
                ErrorSource = null;
                ErrorMessage = null;

                // A positive total can coexist with failures; InsertUpdateErrorList holds those.
                return Sum;
            }
            catch (Exception ex)
            {
                // Reached when IsExist throws or ObjList is null. Objects already processed stay
                // saved, later ones are not tried, and -1 is returned.
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }

}
