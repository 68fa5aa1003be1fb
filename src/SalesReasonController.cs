/*
 * Runs the SalesReason stored procedures for insert, update, delete, select by key, select all and
 * select by expression, turning rows into SalesReason objects. All methods share one SqlConnection
 * and one SqlCommand. Each method resets the command's parameters, type and text, and the write
 * methods put the command back on its own connection in finally. Errors do not throw except from
 * IsExist. They show up as return values of -1, 0 or null, with ErrorSource and ErrorMessage
 * filled in. InsertUpdate uses IsExist to choose Update or Insert for each changed object and
 * lists the failures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class SalesReasonController
        {
            /// <summary>
            /// Shared by every method, so state set by one call, such as parameters or a
            /// transaction, stays on the command until the next method resets it.
            /// </summary>
            SqlConnection Cnn;
            SqlCommand Cmd;

            /// <summary>
            /// Filled from the last caught exception and set back to null by any successful call
            /// except IsExist, which leaves them as they were.
            /// </summary>
            public string ErrorSource;
            public string ErrorMessage;
            /// <summary>
            /// Starts as null, is created by InsertUpdate on its first failure, and is never
            /// cleared by this class.
            /// </summary>
            public List<ErrorObj> InsertUpdateErrorList;

            public SalesReasonController()
        {
            // Windows authentication against the local default server instance. The connection is
            // only created here and opened later by each method.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
 
        /// <summary>
        ///     return numbers of data that inserted
        ///     Returns -1 if there is an Exception or Error exist
        ///     <p>Insert new Data to SalesReason</p>
        /// </summary>
        
        public int Insert(SalesReason SalesReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Stored procedure version
            int Exec = 0;

            try
            {
                // Without clearing, parameters from the previous call would still be on the
                // command and would be sent with this procedure.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // When UseTransaction is true, sqlTransaction must not be null. A null one raises
                // an exception here, and Insert returns -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "SalesReasonInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                        
                // A null string becomes DBNull.Value, because AddWithValue only sends SQL NULL for
                // DBNull. A plain null would leave @Name without a value.
                Cmd.Parameters
                    .AddWithValue("@Name", (SalesReasonObj.Name == null) ? (object)System.DBNull.Value : SalesReasonObj.Name);
                        
                Cmd.Parameters
                    .AddWithValue("@ReasonType", (SalesReasonObj.ReasonType == null) ? (object)System.DBNull.Value : SalesReasonObj.ReasonType);
                        
                Cmd.Parameters
                    .AddWithValue("@ModifiedDate", (object)SalesReasonObj.ModifiedDate);
                // The new SalesReasonID is read from this output parameter after execution. The ID
                // on the object is not an input.
                Cmd.Parameters.Add("@SalesReasonID", SqlDbType.Int).Direction = ParameterDirection.Output;
                        
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Exec = Cmd.ExecuteNonQuery();
                // If the output value is not a boxed int, the cast throws and the method returns
                // -1. Setting the property sets HasChanges to true, so clearing it has to come
                // after this line.
                SalesReasonObj.SalesReasonID = (int)Cmd.Parameters["@SalesReasonID"].Value;
                       
                // Insert treats any positive row count as saved. Update and Delete need exactly 1.
                if (Exec > 0) SalesReasonObj.HasChanges = false;
                       
                ErrorSource = null;
                ErrorMessage = null;

                return Exec;
            }
            catch (Exception e)
            {
                // The -1 return holds no cause. The cause is only in these two fields until the
                // next successful call resets them.
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally
            {
                // After the finally block, Cmd has no transaction and uses Cnn again. The select
                // methods rely on this, since they do not set the connection themselves.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        /// <summary>
        ///     return numbers of data that updated
        ///     Returns -1 if there is an Exception or Error exist
        ///     <p>Update SalesReason</p>
        /// </summary>
        
        public int Update(SalesReason SalesReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An object without changes returns 0 before any database work. A matched-nothing
            // update also returns 0.
            if (SalesReasonObj.HasChanges == false) return 0;

            // Stored procedure version
            int Exec = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "SalesReasonUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;

                // The key selects the row. Name, ReasonType and ModifiedDate are written over its
                // current values.
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesReasonObj.SalesReasonID);
                        
                Cmd.Parameters
                    .AddWithValue("@Name", (SalesReasonObj.Name == null) ? (object)System.DBNull.Value : SalesReasonObj.Name);
                        
                Cmd.Parameters
                    .AddWithValue("@ReasonType", (SalesReasonObj.ReasonType == null) ? (object)System.DBNull.Value : SalesReasonObj.ReasonType);
                        
                Cmd.Parameters
                    .AddWithValue("@ModifiedDate", (object)SalesReasonObj.ModifiedDate);
                        
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Exec = Cmd.ExecuteNonQuery();
                       
                // HasChanges stays true when 0 or several rows were affected, so InsertUpdate will
                // try such an object again.
                if (Exec == 1) SalesReasonObj.HasChanges = false;
                       
                ErrorSource = null;
                ErrorMessage = null;

                return Exec;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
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
        ///     return numbers of data that Deleted
        ///     Returns 0 if there is an Exception or Error exist
        ///     <p>Delete SalesReason</p>
        /// </summary>
       
        public int Delete(SalesReason SalesReasonObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Stored procedure version
            int Exec = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "SalesReasonDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
 
                // Only SalesReasonID is used to find the row.
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesReasonObj.SalesReasonID);
          
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Exec = Cmd.ExecuteNonQuery();
          
                // A one-row delete clears HasChanges. Any other count leaves it unchanged.
                if (Exec == 1) SalesReasonObj.HasChanges = false;
          
                ErrorSource = null;
                ErrorMessage = null;

                return Exec;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                // Errors return 0 here, not -1. A 0 with ErrorMessage set means failure, and a 0
                // with it null means no row matched.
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
        ///     return List of all SalesReason
        ///     Returns null if there is no data or an Exception exist
        /// </summary>
        
        public List<SalesReason> SelectAll()
        {
            // Stored Procedure version
            try
            {
                // Cmd.Connection is not set here, so the command uses whatever connection the last
                // write method restored, which is Cnn.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();

                Cmd.CommandText = "SalesReasonSelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                // With CloseConnection, closing the reader also closes Cnn. Either way, finally
                // closes Cnn.
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // An empty table returns null, the same as an exception, so callers check
                // ErrorMessage to tell them apart.
                if (!Dr.HasRows) return null;

                List<SalesReason> ObjList = new List<SalesReason>();

                while (Dr.Read())
                {
                    // The ID column must be an int for the unboxing cast to work. A NULL ID
                    // becomes 0 and a NULL date becomes DateTime.MinValue. NULL text columns
                    // become "" through DBNull.ToString. Objects start with HasChanges false.
                    SalesReason Obj = new SalesReason(
                        Dr["SalesReasonID"] == System.DBNull.Value ? 0 : (int)Dr["SalesReasonID"], 
                        Dr["Name"].ToString(), 
                        Dr["ReasonType"].ToString(), 
                        Dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (DateTime)Dr["ModifiedDate"]
                    );
                    ObjList.Add(Obj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return ObjList;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }
        
        /// <summary>
        ///     return List type of Select by primary key
        /// </summary>
        
        public List<SalesReason> Select(int SalesReasonID)
        {
            // Stored Procedure version
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();

                Cmd.CommandText = "SalesReasonSelect";
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesReasonID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // A key with no row returns null, and a found key returns a list with the matching
                // rows.
                if (!Dr.HasRows) return null;

                List<SalesReason> ObjList = new List<SalesReason>();

                while (Dr.Read())
                {
                    SalesReason Obj = new SalesReason(
                        Dr["SalesReasonID"] == System.DBNull.Value ? 0 : (int)Dr["SalesReasonID"], 
                        Dr["Name"].ToString(), 
                        Dr["ReasonType"].ToString(), 
                        Dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (DateTime)Dr["ModifiedDate"]
                    );
                    ObjList.Add(Obj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return ObjList;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }
        
        /// <summary>
        ///     return List type of Select by specific WHERE expression(sql syntax) in parameter
        /// </summary>
       
        public List<SalesReason> SelectWhere(string whereExpression)
        {
            // Stored Procedure version
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();

                Cmd.CommandText = "SalesReasonSelectWhere";
                // The expression is passed as a single string parameter. The procedure alone
                // decides how it filters.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!Dr.HasRows) return null;

                List<SalesReason> ObjList = new List<SalesReason>();

                while (Dr.Read())
                {
                    SalesReason Obj = new SalesReason(
                        Dr["SalesReasonID"] == System.DBNull.Value ? 0 : (int)Dr["SalesReasonID"], 
                        Dr["Name"].ToString(), 
                        Dr["ReasonType"].ToString(), 
                        Dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (DateTime)Dr["ModifiedDate"]
                    );
                    ObjList.Add(Obj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return ObjList;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }
        
        /// <summary>
        ///     return true if exist
        /// </summary>
        
        public bool IsExist(int SalesReasonID)
        {
            // Stored Procedure version
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();

                // Uses the same procedure as Select, but only asks whether the reader has rows.
                Cmd.CommandText = "SalesReasonSelect";
                Cmd.Parameters.AddWithValue("@SalesReasonID", SalesReasonID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!Dr.HasRows) return false;

                return true;
            }
            catch (Exception e)
            {
                // Exceptions go on to the caller instead of being stored in the error fields.
                // InsertUpdate's outer catch then returns -1.
                throw e;
            }
            finally
            {
                Cnn.Close();
            }
        }
        
        /// <summary>
        ///     Insert or Update List Of Object If Exist in The Database
        ///     HasChange property of Table Class must be true to save the list
        /// </summary>
        public int InsertUpdate(List<SalesReason> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // LastRes is the running sum of affected rows from calls that did not fail with -1.
            int intRes = 0;
            int LastRes = 0;
            try
            {
                foreach (SalesReason Obj in ObjList)
                {
                    // Skips objects whose HasChanges is false, which includes every object just
                    // built by a select method.
                    if (Obj.HasChanges == false) continue;

                    // A new object's SalesReasonID is usually 0, so Insert runs unless a row with
                    // ID 0 exists.
                    if (IsExist(Obj.SalesReasonID)) intRes = Update(Obj, UseTransaction, sqlTransaction);
                    else intRes = Insert(Obj, UseTransaction, sqlTransaction);

                    // Example: four changed objects return 1, -1, 1 and 0 (an update that matched
                    // nothing). The result is 2, and one ErrorObj is added for the -1.
                    if (intRes == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(Obj, ErrorSource, ErrorMessage));
                    }
                    else LastRes += intRes;
                }

                // Set back to null even after per-item failures. Those failures are recorded only
                // in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;

                return LastRes;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                // Only a null list or an exception from IsExist reaches here. The loop stops, and
                // objects already handled keep their results.
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
}
