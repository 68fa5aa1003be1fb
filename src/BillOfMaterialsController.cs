/*
 * Reads and writes bill-of-materials rows through stored procedures, moving values between
 * BillOfMaterials objects and command parameters or reader columns. All methods share one
 * SqlConnection and one SqlCommand. Each call clears and refills the command's parameters, opens
 * the connection if needed and closes it again in its finally block. The write methods can join a
 * caller's SqlTransaction and restore the command afterwards. Failures do not throw, except from
 * IsExist. Instead they are reported through ErrorSource and ErrorMessage together with a sentinel
 * return value. InsertUpdate chains IsExist with Update or Insert per changed row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElnoZa
{
    public class BillOfMaterialsController
    {
        /// <summary>
        /// Shared by every method. Calls on one controller must not overlap, because each call
        /// rewrites the command and closes the connection when it finishes.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;
        /// <summary>
        /// Set from the caught exception on failure and reset to null on success, so after a call a
        /// non-null ErrorMessage marks that call as failed.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failed row in InsertUpdate and never cleared here, so entries from
        /// earlier InsertUpdate calls stay until the caller resets it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList = null;

        public BillOfMaterialsController()
        {
            // Points at the default SQL Server instance on the local machine, database elnoza,
            // using Windows authentication.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Returns the affected-row count from BillOfMaterialsInsert, or -1 with ErrorSource and
        /// ErrorMessage set if anything throws.
        /// </summary>
        public int Insert(BillOfMaterials BillOfMaterialsObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result=0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // With a transaction the command runs on the transaction's connection. That
                // connection is already open, since a SqlTransaction can only be begun on an open
                // connection.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "BillOfMaterialsInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductAssemblyID", BillOfMaterialsObj.ProductAssemblyID);
                Cmd.Parameters.AddWithValue("@ComponentID", BillOfMaterialsObj.ComponentID);
                Cmd.Parameters.AddWithValue("@StartDate", BillOfMaterialsObj.StartDate);
                // Maps the MinValue sentinel to NULL, so an object whose EndDate was never set
                // stores no end date.
                Cmd.Parameters.AddWithValue("@EndDate", BillOfMaterialsObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : BillOfMaterialsObj.EndDate);
                // AddWithValue cannot take a null value, so a missing code is passed as DBNull.
                Cmd.Parameters.AddWithValue("@UnitMeasureCode", ((object)BillOfMaterialsObj.UnitMeasureCode) == null ? (object)DBNull.Value : (object)BillOfMaterialsObj.UnitMeasureCode);
                Cmd.Parameters.AddWithValue("@BOMLevel", BillOfMaterialsObj.BOMLevel);
                Cmd.Parameters.AddWithValue("@PerAssemblyQty", BillOfMaterialsObj.PerAssemblyQty);
                Cmd.Parameters.AddWithValue("@ModifiedDate", BillOfMaterialsObj.ModifiedDate);
                // The procedure returns the new key through this output parameter, which is read
                // back after execution.
                Cmd.Parameters.Add("@BillOfMaterialsID", SqlDbType.Int).Direction = ParameterDirection.Output;
                // Only the controller's own connection is checked and opened here.
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();
                result = Cmd.ExecuteNonQuery();
                // Writing the id through the property marks the object changed. The next line
                // clears the flag again when at least one row was affected; with 0 rows the object
                // stays marked for a later retry.
                BillOfMaterialsObj.BillOfMaterialsID = (int)Cmd.Parameters["@BillOfMaterialsID"].Value;
                if(result>0) BillOfMaterialsObj.HasChanges =false; 
                ErrorSource = null; ErrorMessage = null;
                return result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Restoring Transaction and Connection matters because the Select methods never
                // set them. Without this, a later read would run on a finished transaction's
                // connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// The early return gives 0 for unchanged objects without touching the database. Otherwise
        /// the method returns the affected-row count, or -1 on failure.
        /// </summary>
        public int Update(BillOfMaterials BillOfMaterialsObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (BillOfMaterialsObj.HasChanges == false) return 0;
            int result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "BillOfMaterialsUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                // BillOfMaterialsID is sent along with every other field, so the stored procedure
                // receives the full row.
                Cmd.Parameters.AddWithValue("@BillOfMaterialsID", BillOfMaterialsObj.BillOfMaterialsID);
                Cmd.Parameters.AddWithValue("@ProductAssemblyID", BillOfMaterialsObj.ProductAssemblyID);
                Cmd.Parameters.AddWithValue("@ComponentID", BillOfMaterialsObj.ComponentID);
                Cmd.Parameters.AddWithValue("@StartDate", BillOfMaterialsObj.StartDate);
                Cmd.Parameters.AddWithValue("@EndDate", BillOfMaterialsObj.EndDate == DateTime.MinValue ? (object)DBNull.Value : BillOfMaterialsObj.EndDate);
                Cmd.Parameters.AddWithValue("@UnitMeasureCode", ((object)BillOfMaterialsObj.UnitMeasureCode) == null ? (object)DBNull.Value : (object)BillOfMaterialsObj.UnitMeasureCode);
                Cmd.Parameters.AddWithValue("@BOMLevel", BillOfMaterialsObj.BOMLevel);
                Cmd.Parameters.AddWithValue("@PerAssemblyQty", BillOfMaterialsObj.PerAssemblyQty);
                Cmd.Parameters.AddWithValue("@ModifiedDate", BillOfMaterialsObj.ModifiedDate);
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();
                result = Cmd.ExecuteNonQuery();
                // The flag is cleared only when exactly one row changed; for example, a result of
                // 0 or 2 leaves the object marked changed.
                if(result==1) BillOfMaterialsObj.HasChanges =false; 
                ErrorSource = null; ErrorMessage = null;
                return result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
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
        /// Deletes by the three key values, not by BillOfMaterialsID. On failure it returns 0, the
        /// same as when no row matched; ErrorMessage being non-null is what tells the two apart.
        /// </summary>
        public int Delete(BillOfMaterials BillOfMaterialsObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "BillOfMaterialsDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ProductAssemblyID", BillOfMaterialsObj.ProductAssemblyID);
                Cmd.Parameters.AddWithValue("@ComponentID", BillOfMaterialsObj.ComponentID);
                Cmd.Parameters.AddWithValue("@StartDate", BillOfMaterialsObj.StartDate);
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();
                result = Cmd.ExecuteNonQuery();
                if(result==1) BillOfMaterialsObj.HasChanges =false; 
                ErrorSource = null; ErrorMessage = null;
                return result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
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
        /// Returns null both when the table is empty and when the call fails. A caller checks
        /// ErrorMessage to tell these apart, and must null-check before iterating.
        /// </summary>
        public List<BillOfMaterials> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "BillOfMaterialsSelectAll";

                List<BillOfMaterials> BillOfMaterialsList;
                SqlDataReader dr;
                BillOfMaterials BillOfMaterialsObj;
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();

                // CloseConnection ties the connection's lifetime to the reader; the finally block
                // closes the connection as well.
                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows) return null;
                BillOfMaterialsList = new List<BillOfMaterials>();
                while (dr.Read())
                {
                    // NULL columns become 0 or DateTime.MinValue. UnitMeasureCode goes through
                    // ToString, so NULL becomes an empty string. Objects built here start with
                    // HasChanges false.
                    BillOfMaterialsObj = new BillOfMaterials(
                    dr["BillOfMaterialsID"] == DBNull.Value ? 0 : (int)dr["BillOfMaterialsID"],
                    dr["ProductAssemblyID"] == DBNull.Value ? 0 : (int)dr["ProductAssemblyID"],
                    dr["ComponentID"] == DBNull.Value ? 0 : (int)dr["ComponentID"],
                    dr["StartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["StartDate"],
                    dr["EndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["EndDate"],
                    dr["UnitMeasureCode"].ToString(),
                    dr["BOMLevel"] == DBNull.Value ? (Int16)0 : (Int16)dr["BOMLevel"],
                    dr["PerAssemblyQty"] == DBNull.Value ? 0 : (decimal)dr["PerAssemblyQty"],
                    dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
                    );
                    BillOfMaterialsList.Add(BillOfMaterialsObj);
                }
                ErrorSource = null; ErrorMessage = null;
                return BillOfMaterialsList;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Looks up rows by the three key values and returns them as a list. The list usually holds
        /// one item; null means either no match or failure.
        /// </summary>
        public List<BillOfMaterials> Select(int ProductAssemblyID, int ComponentID, DateTime StartDate)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "BillOfMaterialsSelect";
                Cmd.Parameters.AddWithValue("@ProductAssemblyID", ProductAssemblyID);
                Cmd.Parameters.AddWithValue("@ComponentID", ComponentID);
                Cmd.Parameters.AddWithValue("@StartDate", StartDate);

                List<BillOfMaterials> BillOfMaterialsList;
                SqlDataReader dr;
                BillOfMaterials BillOfMaterialsObj;
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows) return null;
                BillOfMaterialsList = new List<BillOfMaterials>();
                while (dr.Read())
                {
                    BillOfMaterialsObj = new BillOfMaterials(
                    dr["BillOfMaterialsID"] == DBNull.Value ? 0 : (int)dr["BillOfMaterialsID"],
                    dr["ProductAssemblyID"] == DBNull.Value ? 0 : (int)dr["ProductAssemblyID"],
                    dr["ComponentID"] == DBNull.Value ? 0 : (int)dr["ComponentID"],
                    dr["StartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["StartDate"],
                    dr["EndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["EndDate"],
                    dr["UnitMeasureCode"].ToString(),
                    dr["BOMLevel"] == DBNull.Value ? (Int16)0 : (Int16)dr["BOMLevel"],
                    dr["PerAssemblyQty"] == DBNull.Value ? 0 : (decimal)dr["PerAssemblyQty"],
                    dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
                    );
                    BillOfMaterialsList.Add(BillOfMaterialsObj);
                }
                ErrorSource = null; ErrorMessage = null;
                return BillOfMaterialsList;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// The where text goes to the stored procedure as a single string parameter; how it is
        /// applied is up to the procedure. Empty results and failures both return null.
        /// </summary>
        public List<BillOfMaterials> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "BillOfMaterialsSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                List<BillOfMaterials> BillOfMaterialsList;
                SqlDataReader dr;
                BillOfMaterials BillOfMaterialsObj;
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows) return null;
                BillOfMaterialsList = new List<BillOfMaterials>();
                while (dr.Read())
                {
                    BillOfMaterialsObj = new BillOfMaterials(
                    dr["BillOfMaterialsID"] == DBNull.Value ? 0 : (int)dr["BillOfMaterialsID"],
                    dr["ProductAssemblyID"] == DBNull.Value ? 0 : (int)dr["ProductAssemblyID"],
                    dr["ComponentID"] == DBNull.Value ? 0 : (int)dr["ComponentID"],
                    dr["StartDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["StartDate"],
                    dr["EndDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["EndDate"],
                    dr["UnitMeasureCode"].ToString(),
                    dr["BOMLevel"] == DBNull.Value ? (Int16)0 : (Int16)dr["BOMLevel"],
                    dr["PerAssemblyQty"] == DBNull.Value ? 0 : (decimal)dr["PerAssemblyQty"],
                    dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
                    );
                    BillOfMaterialsList.Add(BillOfMaterialsObj);
                }
                ErrorSource = null; ErrorMessage = null;
                return BillOfMaterialsList;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Unlike the other methods, this one lets exceptions escape to the caller. Inside
        /// InsertUpdate, that aborts the whole loop.
        /// </summary>
        public bool IsExist(int ProductAssemblyID, int ComponentID, DateTime StartDate)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                // Reuses the Select procedure and only checks whether any row comes back. It runs
                // on the controller's own connection, never on the caller's transaction.
                Cmd.CommandText = "BillOfMaterialsSelect";
                Cmd.Parameters.AddWithValue("@ProductAssemblyID", ProductAssemblyID);
                Cmd.Parameters.AddWithValue("@ComponentID", ComponentID);
                Cmd.Parameters.AddWithValue("@StartDate", StartDate);
                SqlDataReader dr;
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows) return false;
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
        /// Saves only changed objects, choosing Update when the key triple already exists and
        /// Insert otherwise, and returns the sum of affected rows. For example, with three objects
        /// where one is unchanged, one updates 1 row and one insert fails, the result is 1 and one
        /// ErrorObj is added. The return is -1 only when something throws outside Update and
        /// Insert, such as IsExist. In that case rows written earlier in the loop stay written
        /// unless the caller rolls back a transaction.
        /// </summary>
        public int InsertUpdate(List<BillOfMaterials> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result=0;
            int totalResult = 0;
            try
            {
                foreach (BillOfMaterials ObjItem in ObjList)
                {
                    // Each changed row costs two round trips: one existence check, then a write.
                    if (ObjItem.HasChanges == false) continue;
                    else if (IsExist(ObjItem.ProductAssemblyID, ObjItem.ComponentID, ObjItem.StartDate))
                        result = Update(ObjItem, UseTransaction, sqlTransaction);
                    else result = Insert(ObjItem, UseTransaction, sqlTransaction);

                    // Update and Insert report failure as -1 instead of throwing, so their errors
                    // are collected here and the loop moves on to the next object.
                    if (result == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(ObjItem, ErrorSource, ErrorMessage));
                    }
                    else totalResult += result;
                }
                // This clears the last row's error fields, so after a partial failure the per-row
                // details are found only in InsertUpdateErrorList.
                ErrorSource = null; ErrorMessage = null;
                return totalResult;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source; ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
}
