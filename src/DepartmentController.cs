/*
 * Each method maps a Department object to a stored procedure call and back. The methods share one
 * connection and one command object, so each one clears the parameters and sets the command type
 * and text before it runs. Insert, Update and Delete can run on a caller's transaction connection;
 * their finally blocks set the command back to its own connection. Failures are not thrown. They
 * come back as -1, 0 or null, with the exception's source and message in two public fields.
 * InsertUpdate picks Insert or Update for each changed item and collects failures in a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class DepartmentController
        {
            /// <summary>
            /// Every method below reuses this connection and command. The command keeps the
            /// connection, transaction, parameters and text from the previous call until a method
            /// resets them.
            /// </summary>
            SqlConnection Cnn;
            SqlCommand Cmd;

            /// <summary>
            /// These hold the last caught exception's details. A successful Insert, Update, Delete,
            /// select or InsertUpdate sets them back to null. IsExist never touches them.
            /// </summary>
            public string ErrorSource;
            public string ErrorMessage;
            /// <summary>
            /// Created on the first failure in InsertUpdate and only ever added to here, so entries
            /// from earlier InsertUpdate calls on the same controller stay in it.
            /// </summary>
            public List<ErrorObj> InsertUpdateErrorList;

            public DepartmentController()
        {
            // Connects to the local default SQL Server instance with Windows authentication. The
            // connection is not opened until a method needs it.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
 
        /// <summary>
        ///     return numbers of data that inserted
        ///     Returns -1 if there is an Exception or Error exist
        ///     <p>Insert new Data to Department</p>
        /// </summary>
        
        public int Insert(Department DepartmentObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Stored procedure version
            int Exec = 0;

            try
            {
                // Clearing first drops the parameters left from the previous call, so the
                // procedure gets only the ones added below.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A non-null sqlTransaction is needed when UseTransaction is true. A null one
                // throws here, and the catch returns -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "DepartmentInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                        
                // AddWithValue sends SQL NULL only for DBNull.Value. A C# null would leave the
                // parameter without a value, so null strings are mapped first.
                Cmd.Parameters
                    .AddWithValue("@Name", (DepartmentObj.Name == null) ? (object)System.DBNull.Value : DepartmentObj.Name);
                        
                Cmd.Parameters
                    .AddWithValue("@GroupName", (DepartmentObj.GroupName == null) ? (object)System.DBNull.Value : DepartmentObj.GroupName);
                        
                Cmd.Parameters
                    .AddWithValue("@ModifiedDate", (object)DepartmentObj.ModifiedDate);
                // The database key comes back through this output parameter, so any DepartmentID
                // set on the object beforehand is not sent.
                Cmd.Parameters.Add("@DepartmentID", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                        
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Exec = Cmd.ExecuteNonQuery();
                // The cast needs the output value to be a boxed short. Anything else throws, and
                // the catch returns -1. Setting the property marks the object as changed, which is
                // why the flag is cleared only after this line.
                DepartmentObj.DepartmentID = (short)Cmd.Parameters["@DepartmentID"].Value;
                       
                // Any positive row count counts as saved here, while Update and Delete clear the
                // flag only on exactly 1.
                if (Exec > 0) DepartmentObj.HasChanges = false;
                       
                ErrorSource = null;
                ErrorMessage = null;

                return Exec;
            }
            catch (Exception e)
            {
                // The caller sees -1 and must read ErrorSource and ErrorMessage for the cause.
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally
            {
                // Setting the transaction back to null and the connection back to Cnn makes the
                // next call on this controller start from its own connection, whatever this call
                // used.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        /// <summary>
        ///     return numbers of data that updated
        ///     Returns -1 if there is an Exception or Error exist
        ///     <p>Update Department</p>
        /// </summary>
        
        public int Update(Department DepartmentObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Returns 0 without touching the database when nothing was set since the last load or
            // save. A 0 can therefore mean "nothing to save" as well as "no row matched".
            if (DepartmentObj.HasChanges == false) return 0;

            // Stored procedure version
            int Exec = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "DepartmentUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;

                // The key picks the row to change. The other three values replace that row's
                // stored ones.
                Cmd.Parameters.AddWithValue("@DepartmentID", DepartmentObj.DepartmentID);
                        
                Cmd.Parameters
                    .AddWithValue("@Name", (DepartmentObj.Name == null) ? (object)System.DBNull.Value : DepartmentObj.Name);
                        
                Cmd.Parameters
                    .AddWithValue("@GroupName", (DepartmentObj.GroupName == null) ? (object)System.DBNull.Value : DepartmentObj.GroupName);
                        
                Cmd.Parameters
                    .AddWithValue("@ModifiedDate", (object)DepartmentObj.ModifiedDate);
                        
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Exec = Cmd.ExecuteNonQuery();
                       
                // A count of 0 (no matching key) or of more than 1 leaves HasChanges true, so
                // InsertUpdate would try the object again.
                if (Exec == 1) DepartmentObj.HasChanges = false;
                       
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
        ///     <p>Delete Department</p>
        /// </summary>
       
        public int Delete(Department DepartmentObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Stored procedure version
            int Exec = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "DepartmentDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
 
                // Only the key is sent. The other fields of the object play no part in the delete.
                Cmd.Parameters.AddWithValue("@DepartmentID", DepartmentObj.DepartmentID);
          
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Exec = Cmd.ExecuteNonQuery();
          
                // Clears HasChanges on a one-row delete, so InsertUpdate would skip this object
                // unless a property is set again.
                if (Exec == 1) DepartmentObj.HasChanges = false;
          
                ErrorSource = null;
                ErrorMessage = null;

                return Exec;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                // Unlike Insert and Update, an error returns 0, the same as "no row deleted".
                // ErrorMessage being non-null is what tells the two apart.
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
        ///     return List of all Department
        ///     Returns null if there is no data or an Exception exist
        /// </summary>
        
        public List<Department> SelectAll()
        {
            // Stored Procedure version
            try
            {
                // Unlike the write methods, this does not set Cmd.Connection or Cmd.Transaction.
                // It relies on the finally blocks of Insert, Update and Delete having put Cnn back
                // on the command.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();

                Cmd.CommandText = "DepartmentSelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                // CloseConnection closes the connection when the reader closes. The finally block
                // also closes Cnn.
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // No rows gives null, not an empty list, and an exception also gives null. Callers
                // check for null before using the result.
                if (!Dr.HasRows) return null;

                List<Department> ObjList = new List<Department>();

                while (Dr.Read())
                {
                    // DepartmentID must come back as smallint, because unboxing another integer
                    // type to short throws and sends control to the catch. A NULL key becomes 0
                    // and a NULL date becomes DateTime.MinValue. DBNull.ToString gives an empty
                    // string, so a NULL Name reads as "". The constructor leaves HasChanges false.
                    Department Obj = new Department(
                        Dr["DepartmentID"] == System.DBNull.Value ? (short)0 : (short)Dr["DepartmentID"], 
                        Dr["Name"].ToString(), 
                        Dr["GroupName"].ToString(), 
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
        
        public List<Department> Select(short DepartmentID)
        {
            // Stored Procedure version
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();

                Cmd.CommandText = "DepartmentSelect";
                Cmd.Parameters.AddWithValue("@DepartmentID", DepartmentID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // A missing key gives null rather than an empty list.
                if (!Dr.HasRows) return null;

                List<Department> ObjList = new List<Department>();

                while (Dr.Read())
                {
                    Department Obj = new Department(
                        Dr["DepartmentID"] == System.DBNull.Value ? (short)0 : (short)Dr["DepartmentID"], 
                        Dr["Name"].ToString(), 
                        Dr["GroupName"].ToString(), 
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
       
        public List<Department> SelectWhere(string whereExpression)
        {
            // Stored Procedure version
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();

                Cmd.CommandText = "DepartmentSelectWhere";
                // The whole expression goes to the procedure as one string value. What it does
                // with the expression is decided on the database side.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!Dr.HasRows) return null;

                List<Department> ObjList = new List<Department>();

                while (Dr.Read())
                {
                    Department Obj = new Department(
                        Dr["DepartmentID"] == System.DBNull.Value ? (short)0 : (short)Dr["DepartmentID"], 
                        Dr["Name"].ToString(), 
                        Dr["GroupName"].ToString(), 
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
        
        public bool IsExist(short DepartmentID)
        {
            // Stored Procedure version
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();

                // Reuses the select-by-key procedure and only checks whether any row came back. No
                // Department objects are built.
                Cmd.CommandText = "DepartmentSelect";
                Cmd.Parameters.AddWithValue("@DepartmentID", DepartmentID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!Dr.HasRows) return false;

                return true;
            }
            catch (Exception e)
            {
                // Unlike the other methods, IsExist lets failures escape. In InsertUpdate that
                // lands in the outer catch and ends the loop.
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
        public int InsertUpdate(List<Department> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // intRes holds one item's result, and LastRes sums the row counts of the calls that
            // did not return -1.
            int intRes = 0;
            int LastRes = 0;
            try
            {
                foreach (Department Obj in ObjList)
                {
                    // Only objects with HasChanges true are sent. Objects freshly loaded by the
                    // select methods are skipped until a property is set.
                    if (Obj.HasChanges == false) continue;

                    // An unsaved object usually has DepartmentID 0, so it is inserted unless a row
                    // with key 0 exists.
                    if (IsExist(Obj.DepartmentID)) intRes = Update(Obj, UseTransaction, sqlTransaction);
                    else intRes = Insert(Obj, UseTransaction, sqlTransaction);

                    // Example: three changed items where an update returns 1, an insert fails with
                    // -1 and another insert returns 1. The method returns 2, and the error list
                    // gains one entry built from the failed object and the error fields.
                    if (intRes == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(Obj, ErrorSource, ErrorMessage));
                    }
                    else LastRes += intRes;
                }

                // Set to null even when some items failed. Per-item details are only in
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;

                return LastRes;
            }
            catch (Exception e)
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                // Reached when ObjList is null or IsExist throws. Items handled before that point
                // are not revisited.
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
}
