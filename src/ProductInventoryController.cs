/*
 * Reads and writes ProductInventory objects through stored procedures, mapping each property to a
 * same-named parameter and each result column back to a constructor argument. All methods share
 * one connection and one command, resetting the command's parameters and text on each call, so
 * calls on one instance must not overlap. Write methods can join a caller's transaction and
 * restore the command afterwards. Failures are caught and reported through ErrorSource,
 * ErrorMessage and a sentinel return value, and success sets both to null. InsertUpdate calls
 * IsExist for each changed object and then Update or Insert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace ElnoZa
{
    //****************************** ProductInventoryController Class ****************//
    public class ProductInventoryController
    {
        /// <summary>
        /// Used whenever no transaction is given; every method closes it in its finally block, so
        /// it is open only during a single call.
        /// </summary>
        SqlConnection Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
        /// <summary>
        /// Reused by every method; each call sets CommandType, CommandText and parameters afresh
        /// before executing.
        /// </summary>
        SqlCommand Cmd = new SqlCommand();
        /// <summary>
        /// Last failure details: every catch block except IsExist's fills both, and every
        /// successful call sets both to null, so they describe only the most recent call.
        /// </summary>
        public string ErrorSource; public string ErrorMessage;
        /// <summary>
        /// Created on the first failure inside InsertUpdate and never cleared in this class, so it
        /// keeps failed objects from every InsertUpdate call on this instance.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;
        public ProductInventoryController()
        {
            Cmd.Connection = Cnn;
        }

        //--------------- Insert ----------------------
        public int Insert(ProductInventory ProductInventoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Ret = 0;
            try
            {
                // Clearing first matters because the command is shared, and parameters from a
                // previous call would otherwise stay attached.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // When UseTransaction is true, both connection and transaction come from
                // sqlTransaction; a null sqlTransaction throws here and the call returns -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductInventoryInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductID", ProductInventoryObj.ProductID);
                Cmd.Parameters.AddWithValue("@LocationID", ProductInventoryObj.LocationID);
                // A null Shelf is sent as DBNull.Value so the procedure receives SQL NULL, because
                // a plain null parameter value counts as not supplied.
                Cmd.Parameters.AddWithValue("@Shelf", ProductInventoryObj.Shelf != null ? ProductInventoryObj.Shelf : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Bin", ProductInventoryObj.Bin);
                Cmd.Parameters.AddWithValue("@Quantity", ProductInventoryObj.Quantity);
                Cmd.Parameters.AddWithValue("@rowguid", ProductInventoryObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductInventoryObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Ret = Cmd.ExecuteNonQuery();
                // Any positive affected-row count marks the object saved; with 0, HasChanges stays
                // set, so a later InsertUpdate tries it again.
                if (Ret > 0) ProductInventoryObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return Ret;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                // -1 marks failure, distinct from the zero or more rows that a successful call
                // reports.
                return -1;
            }
            finally { Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
        }
        //-----------------------Update --------------------
        public int Update(ProductInventory ProductInventoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unchanged object returns 0 without a database call, the same value as a
            // successful update that matched no row.
            if (ProductInventoryObj.HasChanges == false) return 0;
            int Ret = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductInventoryUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductID", ProductInventoryObj.ProductID);
                Cmd.Parameters.AddWithValue("@LocationID", ProductInventoryObj.LocationID);
                Cmd.Parameters.AddWithValue("@Shelf", ProductInventoryObj.Shelf != null ? ProductInventoryObj.Shelf : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Bin", ProductInventoryObj.Bin);
                Cmd.Parameters.AddWithValue("@Quantity", ProductInventoryObj.Quantity);
                Cmd.Parameters.AddWithValue("@rowguid", ProductInventoryObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductInventoryObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Ret = Cmd.ExecuteNonQuery();
                // Only a count of exactly 1 clears the flag; 0, meaning no row had this key, or
                // more than 1 leaves the object marked changed.
                if (Ret == 1) ProductInventoryObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return Ret;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                return -1;
            }
            finally { Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
        }
        //-----------------------Delete --------------------
        public int Delete(ProductInventory ProductInventoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Ret = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductInventoryDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                // Only the two key parts are sent; the object's other fields play no part in the
                // delete.
                Cmd.Parameters.AddWithValue("@ProductID", ProductInventoryObj.ProductID);
                Cmd.Parameters.AddWithValue("@LocationID", ProductInventoryObj.LocationID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Ret = Cmd.ExecuteNonQuery();
                // A single-row delete clears HasChanges, so InsertUpdate will skip the deleted
                // object afterwards.
                if (Ret == 1) ProductInventoryObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return Ret;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                // Unlike Insert and Update, failure returns 0, the same as deleting nothing, so
                // only a non-null ErrorMessage tells the two apart.
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        //-----------------------SelectAll --------------------------
        public List<ProductInventory> SelectAll()
        {
            List<ProductInventory> List;
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear(); Cmd.CommandText = "ProductInventorySelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // With no rows the method returns null rather than an empty list, so callers must
                // null-check for both an empty result and a failure.
                if (!Dr.HasRows) return null;
                List = new List<ProductInventory>();
                while (Dr.Read())
                {
                    // The full constructor leaves each object unchanged. DBNull keys and quantity
                    // become 0, a missing GUID becomes Guid.Empty, a missing date becomes
                    // DateTime.MinValue, and a NULL Shelf becomes an empty string through DBNull's
                    // ToString. Bin has no DBNull check, so a NULL Bin makes the cast throw and
                    // the call return null.
                    ProductInventory Obj = new ProductInventory(
Dr["ProductID"] == DBNull.Value ? 0 : (int)Dr["ProductID"]
, Dr["LocationID"] == DBNull.Value ? (short)0 : (short)Dr["LocationID"]
, Dr["Shelf"].ToString()
, (byte)Dr["Bin"]
, Dr["Quantity"] == DBNull.Value ? (short)0 : (short)Dr["Quantity"]
, Dr["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)Dr["rowguid"]
, Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]
);
List.Add(Obj);
                }
                ErrorSource = null; ErrorMessage = null;
                return List;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                return null;
            }
            finally { Cnn.Close(); }
        }
        //--------------------- Select  ------------------------
        public List<ProductInventory> Select(int ProductID, short LocationID)
        {
            List<ProductInventory> List;
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear(); Cmd.CommandText = "ProductInventorySelect";
                // Both key parts are required; the result is every row the procedure returns,
                // wrapped in a list, or null when there are none.
                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                Cmd.Parameters.AddWithValue("@LocationID", LocationID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows) return null;
                List= new List<ProductInventory>();
                while(Dr.Read())
                {
                // The column mapping matches SelectAll, so a column change must be made in all
                // three readers.
                ProductInventory Obj = new ProductInventory(
Dr["ProductID"] == DBNull.Value ? 0 : (int)Dr["ProductID"]
, Dr["LocationID"] == DBNull.Value ? (short)0 : (short)Dr["LocationID"]
, Dr["Shelf"].ToString()
, (byte)Dr["Bin"]
, Dr["Quantity"] == DBNull.Value ? (short)0 : (short)Dr["Quantity"]
, Dr["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)Dr["rowguid"]
, Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]
);
List.Add(Obj);}
                ErrorSource = null; ErrorMessage = null;
                return List;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                return null;
            }
            finally { Cnn.Close(); }
        }
        //-----------------------SelectWhere --------------------------
        public List<ProductInventory> SelectWhere(string whereExpression)
        {
            List<ProductInventory> List;
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear(); Cmd.CommandText = "ProductInventorySelectWhere";
                // The expression travels as one string parameter, and the stored procedure decides
                // how it filters rows.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows) return null;
                List = new List<ProductInventory>(); 
                while(Dr.Read())
                {
                ProductInventory Obj = new ProductInventory(
Dr["ProductID"] == DBNull.Value ? 0 : (int)Dr["ProductID"]
, Dr["LocationID"] == DBNull.Value ? (short)0 : (short)Dr["LocationID"]
, Dr["Shelf"].ToString()
, (byte)Dr["Bin"]
, Dr["Quantity"] == DBNull.Value ? (short)0 : (short)Dr["Quantity"]
, Dr["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)Dr["rowguid"]
, Dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)Dr["ModifiedDate"]
);
List.Add(Obj);}
                ErrorSource = null; ErrorMessage = null;
                return List;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                return null;
            }
            finally { Cnn.Close(); }
        }
        //-------------------------- IsExist ---------------------
        public bool IsExist(int ProductID, short LocationID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                // Reuses the keyed select procedure and only asks whether any row comes back; row
                // values are never read.
                Cmd.Parameters.Clear(); Cmd.CommandText = "ProductInventorySelect";
                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                Cmd.Parameters.AddWithValue("@LocationID", LocationID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows) return false;
                else return true;
            }
            catch (Exception Obj)
            {
                // The error is rethrown instead of being stored in ErrorSource or ErrorMessage, so
                // inside InsertUpdate it reaches that method's catch block.
                throw Obj;
            }
            finally { Cnn.Close(); }
        }//-----------------------InsertUpdate --------------------
        /// <summary>
        /// Returns the summed row counts of successful writes and collects each object whose write
        /// returned -1 in InsertUpdateErrorList instead of stopping. Example: one unchanged object,
        /// one update of 1 row and one failed insert give a result of 1 and one new ErrorObj.
        /// </summary>
        public int InsertUpdate(List<ProductInventory> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Ret = 0;
            int RetSum = 0;
            try
            {
                foreach (ProductInventory Obj in ObjList)
            {
                if (Obj.HasChanges == false) continue;
                // IsExist runs on Cnn, not on sqlTransaction's connection, because every write
                // restores Cmd.Connection to Cnn; an IsExist exception ends the loop, and writes
                // already made stay done.
                if (IsExist(Obj.ProductID, Obj.LocationID)) Ret = Update(Obj, UseTransaction, sqlTransaction);
                else Ret = Insert(Obj, UseTransaction, sqlTransaction);
                if (Ret == -1)
                {
                    if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                    // ErrorSource and ErrorMessage still hold the failed write's details here, so
                    // each ErrorObj captures them.
                    InsertUpdateErrorList.Add(new ErrorObj(Obj, ErrorSource, ErrorMessage));
                }
                else RetSum += Ret;
            }
                // These are set to null after the loop, so per-object failures show up only in
                // InsertUpdateErrorList.
                ErrorSource = null; ErrorMessage = null;
                return RetSum;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                // Reached for a null ObjList or an exception from IsExist; returning -1 here
                // discards the partial sum.
                return -1;
            }
            finally{Cnn.Close();}
        }
    }
}
