/*
 * Moves StateProvince objects to and from SQL Server through stored procedures named after the
 * type, with one connection and one command reconfigured by every method. Writes can run inside a
 * caller's transaction, use and clear the object's change flag, and signal failure through return
 * codes and the ErrorSource and ErrorMessage fields. Reads map each returned row to a new object
 * and return null for an empty result or an error. InsertUpdate chains IsExist with Update or
 * Insert for each changed object and records failed saves in InsertUpdateErrorList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class StateProvinceController
    {
        /// <summary>
        /// One connection and one command per instance, rewritten by each call, so calls on the
        /// same instance must not overlap.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;
        /// <summary>
        /// Describe the most recent failure. A successful write or non-empty read sets both back to
        /// null.
        /// </summary>
        public string ErrorSource = null, ErrorMessage = null;
        /// <summary>
        /// Gains one ErrorObj per failed save across every InsertUpdate call. This class never
        /// empties it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList = null;

        /// <summary>
        /// Each instance builds its own connection from the fixed connection string and makes it
        /// the command's default.
        /// </summary>
        public StateProvinceController()
        {
            Cnn = new SqlConnection();
            Cnn.ConnectionString = "Data Source=.;Initial Catalog=elnoza;Integrated Security=True";
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Sends every field except StateProvinceID to StateProvinceInsert, and the procedure's
        /// output parameter supplies the new ID. Returns the affected-row count, or -1 on any
        /// exception, including a null sqlTransaction when UseTransaction is true.
        /// </summary>
        public int Insert(StateProvince StateProvinceObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int numRowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // Under a transaction, the transaction's connection replaces Cnn for this call
                // only. The finally block restores Cnn.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "StateProvinceInsert";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                // Only the string fields get a DBNull.Value substitute. The flag, TerritoryID,
                // rowguid and ModifiedDate are passed straight through.
                Cmd.Parameters.AddWithValue("@StateProvinceCode", StateProvinceObj.StateProvinceCode != null ? StateProvinceObj.StateProvinceCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CountryRegionCode", StateProvinceObj.CountryRegionCode != null ? StateProvinceObj.CountryRegionCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@IsOnlyStateProvinceFlag", StateProvinceObj.IsOnlyStateProvinceFlag);
                Cmd.Parameters.AddWithValue("@Name", StateProvinceObj.Name != null ? StateProvinceObj.Name : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@TerritoryID", StateProvinceObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@rowguid", StateProvinceObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", StateProvinceObj.ModifiedDate);
                Cmd.Parameters.Add("@StateProvinceID", SqlDbType.Int).Direction = ParameterDirection.Output;

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                numRowsAffected = Cmd.ExecuteNonQuery();
                // The new key is written back before the row count is checked. The change flag is
                // cleared only afterwards, when rows were affected.
                StateProvinceObj.StateProvinceID = (int)Cmd.Parameters["@StateProvinceID"].Value;

                // Any positive row count counts as saved here, whereas Update and Delete require
                // exactly one row.
                if (numRowsAffected > 0)
                    StateProvinceObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return numRowsAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Closing, dropping the transaction and rebinding to Cnn leaves the command ready
                // for the read methods, which set neither Connection nor Transaction.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Writes all fields for StateProvinceID through StateProvinceUpdate, or returns 0 at once
        /// for an unchanged object. Results: 1 means saved with the flag cleared; 0 means unchanged
        /// or no matching row; -1 means an exception, with details in the error fields.
        /// </summary>
        public int Update(StateProvince StateProvinceObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!StateProvinceObj.HasChanges)
                return 0;
            int numRowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "StateProvinceUpdate";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@StateProvinceID", StateProvinceObj.StateProvinceID);
                Cmd.Parameters.AddWithValue("@StateProvinceCode", StateProvinceObj.StateProvinceCode != null ? StateProvinceObj.StateProvinceCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CountryRegionCode", StateProvinceObj.CountryRegionCode != null ? StateProvinceObj.CountryRegionCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@IsOnlyStateProvinceFlag", StateProvinceObj.IsOnlyStateProvinceFlag);
                Cmd.Parameters.AddWithValue("@Name", StateProvinceObj.Name != null ? StateProvinceObj.Name : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@TerritoryID", StateProvinceObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@rowguid", StateProvinceObj.rowguid);
                // ModifiedDate is sent exactly as the object holds it. Nothing here refreshes it
                // before the update.
                Cmd.Parameters.AddWithValue("@ModifiedDate", StateProvinceObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                numRowsAffected = Cmd.ExecuteNonQuery();

                if (numRowsAffected == 1)
                    StateProvinceObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return numRowsAffected;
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
        /// Removes the row with this key, and a single-row delete clears the change flag. An
        /// exception gives 0, the same value as a missing row, so only ErrorMessage separates the
        /// two.
        /// </summary>
        public int Delete(StateProvince StateProvinceObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int numRowsAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "StateProvinceDelete";

                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@StateProvinceID", StateProvinceObj.StateProvinceID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                numRowsAffected = Cmd.ExecuteNonQuery();

                if (numRowsAffected == 1)
                    StateProvinceObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return numRowsAffected;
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

        /// <summary>
        /// Reads every row into a new list, or returns null if none come back or an exception
        /// occurs. The empty case returns before the error fields are reset, so they can still show
        /// an older failure.
        /// </summary>
        public List<StateProvince> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "StateProvinceSelectAll";

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                List<StateProvince> objList = null;
                StateProvince obj = null;
                SqlDataReader objRdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!objRdr.HasRows)
                    return null;
                else
                {
                    objList = new List<StateProvince>();
                    while (objRdr.Read())
                    {
                        // Null rules per column: a NULL ID or TerritoryID becomes 0, rowguid
                        // becomes Guid.Empty, ModifiedDate becomes DateTime.MinValue, and string
                        // columns become empty strings via ToString. IsOnlyStateProvinceFlag is
                        // cast directly, so a NULL there throws InvalidCastException and the whole
                        // call returns null.
                        obj = new StateProvince(
                            objRdr["StateProvinceID"] == DBNull.Value ? 0 : (System.Int32)objRdr["StateProvinceID"],
                            objRdr["StateProvinceCode"].ToString(),
                            objRdr["CountryRegionCode"].ToString(),
                            (System.Boolean)objRdr["IsOnlyStateProvinceFlag"],
                            objRdr["Name"].ToString(),
                            objRdr["TerritoryID"] == DBNull.Value ? 0 : (System.Int32)objRdr["TerritoryID"],
                            objRdr["rowguid"] == DBNull.Value ? Guid.Empty : (System.Guid)objRdr["rowguid"],
                            objRdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)objRdr["ModifiedDate"]
                            );
                        objList.Add(obj);
                    }

                    ErrorSource = null;
                    ErrorMessage = null;

                    return objList;
                }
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
        /// Same row mapping as SelectAll for one key, returned as a list, or null when the key
        /// matches nothing.
        /// </summary>
        public List<StateProvince> Select(int StateProvinceID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "StateProvinceSelect";
                Cmd.Parameters.AddWithValue("@StateProvinceID", StateProvinceID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                List<StateProvince> objList = null;
                StateProvince obj = null;
                SqlDataReader objRdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!objRdr.HasRows)
                    return null;
                else
                {
                    objList = new List<StateProvince>();
                    while (objRdr.Read())
                    {
                        obj = new StateProvince(
                            objRdr["StateProvinceID"] == DBNull.Value ? 0 : (System.Int32)objRdr["StateProvinceID"],
                            objRdr["StateProvinceCode"].ToString(),
                            objRdr["CountryRegionCode"].ToString(),
                            (System.Boolean)objRdr["IsOnlyStateProvinceFlag"],
                            objRdr["Name"].ToString(),
                            objRdr["TerritoryID"] == DBNull.Value ? 0 : (System.Int32)objRdr["TerritoryID"],
                            objRdr["rowguid"] == DBNull.Value ? Guid.Empty : (System.Guid)objRdr["rowguid"],
                            objRdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)objRdr["ModifiedDate"]
                            );
                        objList.Add(obj);
                    }

                    ErrorSource = null;
                    ErrorMessage = null;

                    return objList;
                }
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
        /// The filter text goes to StateProvinceSelectWhere as one string parameter, and the
        /// procedure decides how to apply it. Null results mean no rows or an error, as in
        /// SelectAll.
        /// </summary>
        public List<StateProvince> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "StateProvinceSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                List<StateProvince> objList = null;
                StateProvince obj = null;
                SqlDataReader objRdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!objRdr.HasRows)
                    return null;
                else
                {
                    objList = new List<StateProvince>();
                    while (objRdr.Read())
                    {
                        obj = new StateProvince(
                            objRdr["StateProvinceID"] == DBNull.Value ? 0 : (System.Int32)objRdr["StateProvinceID"],
                            objRdr["StateProvinceCode"].ToString(),
                            objRdr["CountryRegionCode"].ToString(),
                            (System.Boolean)objRdr["IsOnlyStateProvinceFlag"],
                            objRdr["Name"].ToString(),
                            objRdr["TerritoryID"] == DBNull.Value ? 0 : (System.Int32)objRdr["TerritoryID"],
                            objRdr["rowguid"] == DBNull.Value ? Guid.Empty : (System.Guid)objRdr["rowguid"],
                            objRdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)objRdr["ModifiedDate"]
                            );
                        objList.Add(obj);
                    }

                    ErrorSource = null;
                    ErrorMessage = null;

                    return objList;
                }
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
        /// Uses StateProvinceSelect purely as an existence test on HasRows. It runs on Cnn without
        /// a transaction and rethrows exceptions instead of recording them, so the error fields
        /// keep whatever the previous call left.
        /// </summary>
        public Boolean IsExist(int StateProvinceID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "StateProvinceSelect";
                Cmd.Parameters.AddWithValue("@StateProvinceID", StateProvinceID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader objRdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!objRdr.HasRows)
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
        /// Walks the list once, skipping objects whose HasChanges is false; an existing key means
        /// Update, otherwise Insert. The result adds up rows from successful saves. Example: two
        /// changed objects, updated and inserted with 1 row each, give 2. If the Insert fails
        /// instead, the result is 1, plus one ErrorObj built from that object and the error fields.
        /// </summary>
        public int InsertUpdate(List<StateProvince> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int numRowsAffected = 0, i = 0;
            try
            {
                foreach (StateProvince obj in ObjList)
                {
                    if (!obj.HasChanges)
                        continue;

                    // Each changed object costs an extra lookup round trip before its write. An
                    // exception from the lookup jumps straight to the catch below.
                    if (IsExist(obj.StateProvinceID))
                        numRowsAffected = Update(obj, UseTransaction, sqlTransaction);
                    else
                        numRowsAffected = Insert(obj, UseTransaction, sqlTransaction);

                    // Failures are recorded per object so later objects are still attempted. The
                    // error fields here come from the failed Insert or Update.
                    if (numRowsAffected == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();

                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else
                        i += numRowsAffected;

                }

                // Cleared even when this batch added entries to InsertUpdateErrorList, so
                // per-object failures are found only in that list.
                ErrorSource = null;
                ErrorMessage = null;

                return i;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Reached when IsExist throws. Saves made earlier in the batch are not undone
                // here.
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
}
