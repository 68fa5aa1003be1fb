/*
 * Reads and writes Store objects, identified by CustomerID alone, through stored procedures that
 * receive one parameter per property. One shared connection and command serve every method, writes
 * can join a caller's transaction, and failures are reported through ErrorSource, ErrorMessage and
 * a sentinel return value. A SalesPersonID of 0 is written as SQL NULL and read back as 0, and
 * Demographics may be null in both directions. InsertUpdate checks each changed object with
 * IsExist, then routes it to Update or Insert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace ElnoZa
{
    //****************************** StoreController Class ****************//
    public class StoreController
    {
        /// <summary>
        /// Default connection; each method closes it in its finally block, so it stays open only
        /// for one call.
        /// </summary>
        SqlConnection Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
        /// <summary>
        /// Shared by all methods, so two calls on one instance must not run at the same time.
        /// </summary>
        SqlCommand Cmd = new SqlCommand();
        public string ErrorSource; public string ErrorMessage;
        /// <summary>
        /// Created lazily by InsertUpdate and never emptied here, so failures from earlier
        /// InsertUpdate calls remain in it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;
        public StoreController()
        {
            Cmd.Connection = Cnn;
        }

        //--------------- Insert ----------------------
        public int Insert(Store StoreObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Ret = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // When UseTransaction is true, sqlTransaction must be non-null; its connection and
                // transaction are used, and a null one throws, so the call returns -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "StoreInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CustomerID", StoreObj.CustomerID);
                // A null Name or Demographics goes out as DBNull.Value, because a plain null
                // parameter value counts as not supplied.
                Cmd.Parameters.AddWithValue("@Name", StoreObj.Name != null ? StoreObj.Name : (object)DBNull.Value);
                // A SalesPersonID of 0 means no salesperson. For example, a store with
                // SalesPersonID 0 is written with NULL and read back with 0, so the value survives
                // the round trip.
                Cmd.Parameters.AddWithValue("@SalesPersonID", StoreObj.SalesPersonID == 0 ? (object)DBNull.Value : StoreObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@Demographics", StoreObj.Demographics != null ? StoreObj.Demographics : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid", StoreObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", StoreObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Ret = Cmd.ExecuteNonQuery();
                // Any positive row count clears HasChanges, while Update and Delete require
                // exactly 1.
                if (Ret > 0) StoreObj.HasChanges = false;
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
        //-----------------------Update --------------------
        public int Update(Store StoreObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unchanged object returns 0 without a database call.
            if (StoreObj.HasChanges == false) return 0;
            int Ret = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "StoreUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@CustomerID", StoreObj.CustomerID);
                Cmd.Parameters.AddWithValue("@Name", StoreObj.Name != null ? StoreObj.Name : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@SalesPersonID", StoreObj.SalesPersonID == 0 ? (object)DBNull.Value : StoreObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@Demographics", StoreObj.Demographics != null ? StoreObj.Demographics : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid", StoreObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", StoreObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Ret = Cmd.ExecuteNonQuery();
                // With 0 rows, meaning no store had this CustomerID, the object stays marked
                // changed.
                if (Ret == 1) StoreObj.HasChanges = false;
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
        public int Delete(Store StoreObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Ret = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "StoreDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                // CustomerID alone identifies the row to delete.
                Cmd.Parameters.AddWithValue("@CustomerID", StoreObj.CustomerID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Ret = Cmd.ExecuteNonQuery();
                if (Ret == 1) StoreObj.HasChanges = false;
                ErrorSource = null; ErrorMessage = null;
                return Ret;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                // Failure returns 0 here, the same as a delete that matched no row; a non-null
                // ErrorMessage tells them apart.
                return 0;
            }
            finally
            {
                // Clearing the transaction and restoring Cnn leaves the shared command ready for
                // calls without a transaction, such as the selects and IsExist.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        //-----------------------SelectAll --------------------------
        public List<Store> SelectAll()
        {
            List<Store> List;
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear(); Cmd.CommandText = "StoreSelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // null means no rows or a failure, never an empty list.
                if (!Dr.HasRows) return null;
                List = new List<Store>();
                while (Dr.Read())
                {
                    // Name goes through ToString, so a NULL name becomes an empty string and a
                    // later Insert or Update writes it back as that string, not NULL. Demographics
                    // uses as string, so NULL or any non-string value becomes null.
                    Store Obj = new Store(
Dr["CustomerID"] == DBNull.Value ? 0 : (int)Dr["CustomerID"]
, Dr["Name"].ToString()
, Dr["SalesPersonID"] == DBNull.Value ? 0 : (int)Dr["SalesPersonID"]
, Dr["Demographics"] as string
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
        public List<Store> Select(int CustomerID)
        {
            List<Store> List;
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear(); Cmd.CommandText = "StoreSelect";
                // Lookup by the single key returns every row the procedure gives, wrapped in a
                // list, or null.
                Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows) return null;
                List= new List<Store>();
                while(Dr.Read())
                {
                Store Obj = new Store(
Dr["CustomerID"] == DBNull.Value ? 0 : (int)Dr["CustomerID"]
, Dr["Name"].ToString()
, Dr["SalesPersonID"] == DBNull.Value ? 0 : (int)Dr["SalesPersonID"]
, Dr["Demographics"] as string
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
        //-----------------------SelectWhere --------------------------
        public List<Store> SelectWhere(string whereExpression)
        {
            List<Store> List;
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear(); Cmd.CommandText = "StoreSelectWhere";
                // The where expression is passed as one parameter, and the procedure decides how
                // to apply it.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows) return null;
                List = new List<Store>(); 
                while(Dr.Read())
                {
                Store Obj = new Store(
Dr["CustomerID"] == DBNull.Value ? 0 : (int)Dr["CustomerID"]
, Dr["Name"].ToString()
, Dr["SalesPersonID"] == DBNull.Value ? 0 : (int)Dr["SalesPersonID"]
, Dr["Demographics"] as string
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
        //-------------------------- IsExist ---------------------
        public bool IsExist(int CustomerID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                // The existence test reuses StoreSelect and only checks HasRows.
                Cmd.Parameters.Clear(); Cmd.CommandText = "StoreSelect";
                Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Dr.HasRows) return false;
                else return true;
            }
            catch (Exception Obj)
            {
                // The error is rethrown without setting ErrorSource or ErrorMessage;
                // InsertUpdate's catch then records it and returns -1.
                throw Obj;
            }
            finally { Cnn.Close(); }
        }//-----------------------InsertUpdate --------------------
        /// <summary>
        /// Skips objects whose HasChanges is false, sums the row counts of successful writes and
        /// lists each object whose write returned -1. Example: two writes of 1 row each plus one
        /// failed insert return 2 and add one ErrorObj.
        /// </summary>
        public int InsertUpdate(List<Store> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Ret = 0;
            int RetSum = 0;
            try
            {
                foreach (Store Obj in ObjList)
            {
                if (Obj.HasChanges == false) continue;
                // IsExist uses Cnn rather than sqlTransaction's connection, because Cmd.Connection
                // is reset to Cnn after every write.
                if (IsExist(Obj.CustomerID)) Ret = Update(Obj, UseTransaction, sqlTransaction);
                else Ret = Insert(Obj, UseTransaction, sqlTransaction);
                if (Ret == -1)
                {
                    if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                    // ErrorSource and ErrorMessage still describe the failed write at this point.
                    InsertUpdateErrorList.Add(new ErrorObj(Obj, ErrorSource, ErrorMessage));
                }
                else RetSum += Ret;
            }
                ErrorSource = null; ErrorMessage = null;
                return RetSum;
            }
            catch (Exception Obj)
            {
                ErrorSource = Obj.Source;
                ErrorMessage = Obj.Message;
                // A null ObjList or an IsExist exception lands here; the partial sum is discarded,
                // though earlier writes stay done.
                return -1;
            }
            finally{Cnn.Close();}
        }
    }
}
