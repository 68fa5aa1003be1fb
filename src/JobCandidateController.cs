/*
 * Reads and writes JobCandidate rows through stored procedures, reusing one connection and one
 * command in every method. Insert, Update and Delete can run inside a caller's SqlTransaction by
 * switching the command to that transaction's connection, and each switches back to the
 * controller's own connection in finally. Errors are caught and exposed through a return code
 * together with the public ErrorSource and ErrorMessage fields, which a success sets back to null.
 * InsertUpdate loops over objects, skips those whose HasChanges is false, uses IsExist to pick
 * Update or Insert, and records failed objects in InsertUpdateErrorList.
 */
namespace ElnoZa
{
    //
    //Lazy Code Generator
    // Date - 06/04/2025 19:39:59
    // JobCandidateController.cs
    //
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System;
    public class JobCandidateController
    {
        #region Attributes
        /// <summary>
        /// Every method reuses this one connection and command, resetting the parameters, type and
        /// text on each call, so an instance must not serve overlapping calls.
        /// </summary>
        private SqlConnection Cnn;
        private SqlCommand Cmd;
        /// <summary>
        /// These hold the last failure. Update with no changes and reads with no rows return before
        /// resetting them.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failure inside InsertUpdate and only appended to afterwards; this
        /// class never clears it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;
        #endregion

        #region Constructor
        public JobCandidateController()
        {
            // Targets the elnoza database on the local default server instance, using Windows
            // integrated security.
            Cnn = new SqlConnection(@"Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            // This is the command's home connection, which every write method restores when it
            // finishes.
            Cmd.Connection = Cnn;
        }
        #endregion

        #region Methods

        /// <Summary>
        /// Insert(Insert a record in JobCandidate Table)
        /// </Summary>
        /// <Parameters>
        /// EmployeeID - System.Int32 
        /// Resume - System.String 
        /// ModifiedDate - System.DateTime 
        /// </Parameters>
        public int Insert(JobCandidate JobCandidateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int res = 0;
            try
            {
                //set the query parameters here
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                // The command must share the transaction's connection to be enlisted in it, so the
                // caller's connection replaces Cnn for this call.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "JobCandidateInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // An EmployeeID of 0 is stored as NULL. This matches the read methods, which turn
                // NULL back into 0, so a missing employee survives a save-and-load cycle as 0.
                Cmd.Parameters.AddWithValue("@EmployeeID", JobCandidateObj.EmployeeID == 0 ? (object)DBNull.Value : JobCandidateObj.EmployeeID);
                // A null Resume is sent as DBNull, because a parameter left at plain null is
                // treated as missing.
                Cmd.Parameters.AddWithValue("@Resume", JobCandidateObj.Resume != null ? JobCandidateObj.Resume : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@ModifiedDate", JobCandidateObj.ModifiedDate);
                // The new row's ID comes back through this output parameter after execution.
                Cmd.Parameters.Add("@JobCandidateID", SqlDbType.Int).Direction = ParameterDirection.Output;

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                res = Cmd.ExecuteNonQuery();
                // The generated ID is copied onto the object before HasChanges is cleared, so the
                // flag reflects the state after both steps.
                JobCandidateObj.JobCandidateID = (int)Cmd.Parameters["@JobCandidateID"].Value;
                // Any positive row count counts as success here, whereas Update and Delete require
                // exactly 1.
                if (res > 0)
                    JobCandidateObj.HasChanges = false;
                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return res;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // -1 tells InsertUpdate that this object failed.
                return -1;
            }
            finally
            {
                // This step prevents a later call without a transaction from running on the
                // caller's connection or inside its transaction.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;


            }
        }

        /// <Summary>
        /// Update(Update a record in JobCandidate Table) 
        /// </Summary>
        /// <Parameters>
        /// JobCandidateObj - JobCandidate
        /// </Parameters>
        public int Update(JobCandidate JobCandidateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Nothing is sent for an unchanged object; the method returns 0 and leaves the error
            // fields as they were.
            if (!JobCandidateObj.HasChanges)
                return 0;

            int res = 0;
            try
            {
                //set the query parameters here
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "JobCandidateUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // JobCandidateID picks the row, and the remaining values replace the stored ones.
                Cmd.Parameters.AddWithValue("@JobCandidateID", JobCandidateObj.JobCandidateID);
                Cmd.Parameters.AddWithValue("@EmployeeID", JobCandidateObj.EmployeeID == 0 ? (object)DBNull.Value : JobCandidateObj.EmployeeID);
                Cmd.Parameters.AddWithValue("@Resume", JobCandidateObj.Resume != null ? JobCandidateObj.Resume : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@ModifiedDate", JobCandidateObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                res = Cmd.ExecuteNonQuery();
                // If no row has the ID, res is 0 and HasChanges stays true.
                if (res == 1)
                    JobCandidateObj.HasChanges = false;
                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return res;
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

        /// <Summary>
        /// Delete(Deletes a record in JobCandidate Table)
        /// </Summary>
        /// <Parameters>
        /// JobCandidateObj - JobCandidate
        /// </Parameters>
        public int Delete(JobCandidate JobCandidateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int res = 0;
            try
            {
                //set the query parameters here
                Cmd.Parameters.Clear();

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "JobCandidateDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // Delete needs only the ID from the object.
                Cmd.Parameters.AddWithValue("@JobCandidateID", JobCandidateObj.JobCandidateID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();


                res = Cmd.ExecuteNonQuery();
                if (res == 1)
                    JobCandidateObj.HasChanges = false;
                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;


                return res;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Failure yields 0, which a caller can tell apart from 'no row deleted' only
                // through ErrorMessage.
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;

            }
        }

        /// <Summary>
        /// SelectAll(gets all records in JobCandidate Table) 
        /// </Summary>
        /// <Returns>
        /// JobCandidate
        /// </Returns>
        public List<JobCandidate> SelectAll()
        {
            // Produces every row as a JobCandidate, or null when the result is empty or an error
            // occurs.
            try
            {
                //set the query parameters here
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "JobCandidateSelectAll";

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // An empty result gives null instead of an empty list, and the error fields are
                // left unchanged.
                if (!rdr.HasRows)
                    return null;
                List<JobCandidate> JobCandidateList = new List<JobCandidate>();

                // The full constructor builds each object. NULL IDs become 0, a NULL Resume stays
                // null through as, and a NULL ModifiedDate becomes DateTime.MinValue. For example,
                // a row with EmployeeID NULL loads as 0, and Insert or Update writes it back as
                // NULL.
                while (rdr.Read())
                {
                    //Object Construction
                    JobCandidate t = new JobCandidate(
                    rdr["JobCandidateID"] == DBNull.Value ? 0 : (System.Int32)rdr["JobCandidateID"],
                    rdr["EmployeeID"] == DBNull.Value ? 0 : (System.Int32)rdr["EmployeeID"],
                    rdr["Resume"] as string,
                    rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)rdr["ModifiedDate"]
                    );
                    JobCandidateList.Add(t);
                }

                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return JobCandidateList;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Null also signals failure, so ErrorMessage is what separates an error from no
                // rows.
                return null;
            }
            finally
            {

                Cnn.Close();
            }
        }

        /// <Summary>
        /// Select(gets a JobCandidate from JobCandidate Table) 
        /// </Summary>
        /// <Returns>
        /// JobCandidate
        /// </Returns>
        public List<JobCandidate> Select(int JobCandidateID)
        {
            try
            {
                //set the query parameters here
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "JobCandidateSelect";
                Cmd.Parameters.AddWithValue("@JobCandidateID", JobCandidateID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                // The reader closes the connection when it is closed, and the finally block closes
                // Cnn regardless.
                SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!rdr.HasRows)
                    return null;
                List<JobCandidate> JobCandidateList = new List<JobCandidate>();

                while (rdr.Read())
                {
                    //Object Construction
                    JobCandidate t = new JobCandidate(
                    rdr["JobCandidateID"] == DBNull.Value ? 0 : (System.Int32)rdr["JobCandidateID"],
                    rdr["EmployeeID"] == DBNull.Value ? 0 : (System.Int32)rdr["EmployeeID"],
                    rdr["Resume"] as string,
                    rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)rdr["ModifiedDate"]
                    );
                    JobCandidateList.Add(t);
                }

                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return JobCandidateList;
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


        /// <Summary>
        /// SelectWhere(gets all records in JobCandidate Table) 
        /// </Summary>
        /// <Returns>
        /// JobCandidate
        /// </Returns>
        public List<JobCandidate> SelectWhere(string whereExpression)
        {
            try
            {
                //set the query parameters here
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "JobCandidateSelectWhere";
                // The caller's string goes to the procedure only as a parameter value, with no
                // change made to it here.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!rdr.HasRows)
                    return null;
                List<JobCandidate> JobCandidateList = new List<JobCandidate>();

                while (rdr.Read())
                {
                    //Object Construction
                    JobCandidate t = new JobCandidate(
                    rdr["JobCandidateID"] == DBNull.Value ? 0 : (System.Int32)rdr["JobCandidateID"],
                    rdr["EmployeeID"] == DBNull.Value ? 0 : (System.Int32)rdr["EmployeeID"],
                    rdr["Resume"] as string,
                    rdr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (System.DateTime)rdr["ModifiedDate"]
                    );
                    JobCandidateList.Add(t);
                }

                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                ErrorMessage = null;
                return JobCandidateList;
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
        /// Calls the JobCandidateSelect procedure and returns whether it produced rows, reading
        /// none of them. It ignores any caller transaction and rethrows exceptions.
        /// </summary>
        public bool IsExist(int JobCandidateID)
        {
            try
            {
                //set the query parameters here
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "JobCandidateSelect";
                Cmd.Parameters.AddWithValue("@JobCandidateID", JobCandidateID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!rdr.HasRows)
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
        /// Returns the total of affected rows across the successful writes. For example, for two
        /// changed candidates where one update affects 1 row and one insert fails, it returns 1 and
        /// adds one ErrorObj.
        /// </summary>
        public int InsertUpdate(List<JobCandidate> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int returnValue = 0;
            int res = 0;
            try
            {
                foreach (JobCandidate obj in ObjList)
                {
                    // Objects with no changes are skipped before IsExist is called.
                    if (!obj.HasChanges)
                        continue;

                    //Insert Record if Not Exist, else Update it.
                    if (IsExist(obj.JobCandidateID))
                        returnValue = Update(obj, UseTransaction, sqlTransaction);
                    else returnValue = Insert(obj, UseTransaction, sqlTransaction);

                    // A -1 from either write means that call failed; its ErrorSource and
                    // ErrorMessage are copied into the ErrorObj.
                    if (returnValue == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));

                    }
                    else res += returnValue;
                }

                //Clear Error Fields
                //This will clear the previous Success. New values will be filled only if the Insert/Update operation fails.
                ErrorSource = null;
                // Cleared at the end of the loop even if some objects failed, so callers must
                // inspect InsertUpdateErrorList.
                ErrorMessage = null;

                return res;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // Reached when IsExist throws; the objects after the failing one are not
                // processed.
                return -1;
            }
            finally
            {

                Cnn.Close();
            }
        }
        #endregion

    }

}
