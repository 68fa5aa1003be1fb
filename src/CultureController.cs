/*
 * Reads and writes Culture records through stored procedures on one SQL Server database, reusing a
 * single connection and a single command object in every method. Each write method fills the
 * command's parameters and, if asked, enlists the command in the caller's transaction. It then
 * runs the command, clears the record's HasChanges flag on success, and in a finally block puts
 * the command back on its own connection. Most methods catch errors instead of throwing them: they
 * copy the details into ErrorSource and ErrorMessage and signal the failure by return value, and a
 * success nulls both fields. InsertUpdate ties these together by asking IsExist about each changed
 * record and then calling Update or Insert. Because this state lives in shared fields, one
 * instance serves one call at a time.
 */
using System;
using System.Collections.Generic;

namespace ElnoZa
{
    public class CultureController
    {
        /// <summary>
        /// Shared by every method. It is opened on demand just before a command runs and closed in
        /// each method's finally block, so no method leaves it open.
        /// </summary>
        System.Data.SqlClient.SqlConnection Cnn;
        /// <summary>
        /// Reused by all methods. Each one clears Parameters and sets CommandType and CommandText
        /// before use, so values left over from a previous call do not carry into the next.
        /// </summary>
        System.Data.SqlClient.SqlCommand Cmd;
        /// <summary>
        /// Set from the last caught exception and reset to null after each successful call, so it
        /// describes only the most recent operation.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failure inside InsertUpdate and only ever added to afterwards.
        /// Nothing here clears it, so entries from earlier batches stay until the caller resets it,
        /// and it stays null if no failure has occurred.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;


        public CultureController()
        {
            // The connection string names the local default instance with Windows authentication.
            // The connection is not opened here.
            Cnn = new System.Data.SqlClient.SqlConnection(@"Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new System.Data.SqlClient.SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Returns the row count reported by CultureInsert. After an exception it returns -1, and
        /// ErrorSource and ErrorMessage hold the details.
        /// </summary>
        public int Insert(Culture CultureObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int ret = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // With a transaction, the command has to run on that transaction's own connection;
                // without one, it uses the controller's connection.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CultureInsert";

                if (UseTransaction == true)
                    Cmd.Transaction = sqlTransaction;

                // Null reference values are sent as DBNull, because a parameter whose value is a
                // plain null is treated as not supplied rather than as SQL NULL.
                Cmd.Parameters.AddWithValue("@CultureID", CultureObj.CultureID != null ? CultureObj.CultureID : (object)System.DBNull.Value);
                Cmd.Parameters.AddWithValue("@Name", CultureObj.Name != null ? CultureObj.Name : (object)System.DBNull.Value);
                Cmd.Parameters.AddWithValue("@ModifiedDate", CultureObj.ModifiedDate);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                ret = Cmd.ExecuteNonQuery();

                // Any positive count marks the record as saved. For example, a procedure that
                // touches 2 rows still clears HasChanges here, whereas Update requires exactly 1.
                if (ret > 0)
                    CultureObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return ret;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                return -1;
            }
            finally
            {
                // Closes the connection and puts the command back on Cnn with no transaction.
                // SelectAll, Select, SelectWhere and IsExist never set Cmd.Connection themselves
                // and rely on this reset.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Returns 0 without touching the database when the record has no pending changes. A 0 can
        /// therefore mean either that there was nothing to do or that no row matched.
        /// </summary>
        public int Update(Culture CultureObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            if (CultureObj.HasChanges == false)
                return 0;

            int ret = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CultureUpdate";

                if (UseTransaction == true)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@CultureID", CultureObj.CultureID != null ? CultureObj.CultureID : (object)System.DBNull.Value);
                Cmd.Parameters.AddWithValue("@Name", CultureObj.Name != null ? CultureObj.Name : (object)System.DBNull.Value);
                Cmd.Parameters.AddWithValue("@ModifiedDate", CultureObj.ModifiedDate);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                ret = Cmd.ExecuteNonQuery();

                // Only a count of exactly 1 clears HasChanges. A count of 0 (no matching row) or
                // more than 1 leaves the record marked as changed.
                if (ret == 1)
                    CultureObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return ret;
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
        /// Runs CultureDelete keyed only on CultureID. On an exception it returns 0 rather than -1,
        /// so a failure and a delete that matched no row both give 0, and a non-null ErrorMessage
        /// marks the failure.
        /// </summary>
        public int Delete(Culture CultureObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int ret = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "CultureDelete";

                if (UseTransaction == true)
                    Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@CultureID", CultureObj.CultureID != null ? CultureObj.CultureID : (object)System.DBNull.Value);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                ret = Cmd.ExecuteNonQuery();

                // A deleted record has its flag cleared, so InsertUpdate skips it unless a
                // property is assigned again.
                if (ret == 1)
                    CultureObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return ret;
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
        /// Returns null both when the procedure yields no rows and when it fails. Only
        /// ErrorMessage, which is non-null after a failure, tells the two apart.
        /// </summary>
        public List<Culture> SelectAll()
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CultureSelectAll";

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                // CloseConnection ties the connection's lifetime to the reader. The finally block
                // closes Cnn as well.
                System.Data.SqlClient.SqlDataReader reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (reader.HasRows == false)
                    return null;

                List<Culture> ObjList = new List<Culture>();

                while (reader.Read())
                {
                    // A null CultureID or Name column becomes an empty string, because ToString on
                    // DBNull returns one, and a null ModifiedDate becomes DateTime.MinValue.
                    // Callers therefore cannot tell stored nulls from those values.
                    Culture item = new Culture(
                            reader["CultureID"].ToString(), //CultureID
                            reader["Name"].ToString(), //Name
                            reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"] //ModifiedDate
                    );

                    ObjList.Add(item);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return ObjList;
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
        /// Looks up by CultureID and returns a list shaped like the one from SelectAll. It returns
        /// null when nothing matches or when the call fails.
        /// </summary>
        public List<Culture> Select(string CultureID)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CultureSelect";
                Cmd.Parameters.AddWithValue("@CultureID", CultureID != null ? CultureID : (object)System.DBNull.Value);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                System.Data.SqlClient.SqlDataReader reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (reader.HasRows == false)
                    return null;

                List<Culture> ObjList = new List<Culture>();

                while (reader.Read())
                {
                    Culture item = new Culture(
                            reader["CultureID"].ToString(), //CultureID
                            reader["Name"].ToString(), //Name
                            reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"] //ModifiedDate
                    );

                    ObjList.Add(item);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return ObjList;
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
        /// Passes the expression unchanged to CultureSelectWhere; how it is applied depends on that
        /// procedure. It returns null for no rows or a failure, as SelectAll does.
        /// </summary>
        public List<Culture> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CultureSelectWhere";

                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                System.Data.SqlClient.SqlDataReader reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (reader.HasRows == false)
                    return null;

                List<Culture> ObjList = new List<Culture>();

                while (reader.Read())
                {
                    Culture item = new Culture(
                            reader["CultureID"].ToString(), //CultureID
                            reader["Name"].ToString(), //Name
                            reader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)reader["ModifiedDate"] //ModifiedDate
                    );
                    ObjList.Add(item);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return ObjList;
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
        /// Reuses CultureSelect and reports only whether it produced any row. Unlike the other
        /// methods, it lets exceptions propagate instead of setting the error fields.
        /// </summary>
        public bool IsExist(string CultureID)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "CultureSelect";
                Cmd.Parameters.AddWithValue("@CultureID", CultureID != null ? CultureID : (object)System.DBNull.Value);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                System.Data.SqlClient.SqlDataReader reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (reader.HasRows == false)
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
        /// Saves each changed record and returns the sum of rows affected by the records that
        /// succeeded. If IsExist throws partway, it returns -1 and records already written stay
        /// written. Example: three changed records, where the first inserts 1 row, the second fails
        /// with -1 and the third updates 1 row, give 2, with one entry added to
        /// InsertUpdateErrorList.
        /// </summary>
        public int InsertUpdate(List<Culture> ObjList, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
        {
            int ret = 0;
            int retTemp = 0;

            try
            {
                foreach(Culture item in ObjList)
                {
                    if (item.HasChanges == false)
                        continue;

                    // The existence check runs outside the caller's transaction, on the
                    // controller's own connection, which the previous write's finally block
                    // restored.
                    if (IsExist(item.CultureID))
                        ret = Update(item, UseTransaction, sqlTransaction);
                    else
                        ret = Insert(item, UseTransaction, sqlTransaction);

                    // A -1 from Insert or Update is logged together with the error fields as they
                    // stand right after that call. The loop then continues with the next record
                    // instead of stopping.
                    if (ret == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();

                        InsertUpdateErrorList.Add(new ErrorObj(item, ErrorSource, ErrorMessage));
                    }
                    else
                        retTemp += ret;
                }

                // Both fields are nulled even when some records failed, so per-record failures
                // show up only in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;

                return retTemp;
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
            }
        }
    }
}
