/*
 * Saves and loads Illustration objects through stored procedures. Each controller instance has one
 * connection and one command, and every method reconfigures them before use, so calls on one
 * instance must not overlap. Insert, Update and Delete can run inside a caller's transaction, and
 * each always puts the command back on the controller's own connection when it finishes. The read
 * methods rely on that reset because they never set the connection themselves. Most failures come
 * back as return codes plus ErrorSource and ErrorMessage; InsertUpdate picks Update or Insert for
 * each changed object by calling IsExist.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ElnoZa
{
    #region "IllustrationController"
    /// Summary description for Illustration
    public class IllustrationController
    {
        /// <summary>
        /// Created once in the constructor and closed at the end of every method, so each call
        /// opens it again when it needs it.
        /// </summary>
        private SqlConnection Cnn;
        /// <summary>
        /// Shared by all methods; each call clears the parameters and resets CommandType and
        /// CommandText, so nothing left from one procedure reaches the next.
        /// </summary>
        private SqlCommand Cmd;
        /// <summary>
        /// Taken from the caught exception on failure and set back to null on success, so they
        /// describe only the most recent call.
        /// </summary>
        public string ErrorSource, ErrorMessage;
        /// <summary>
        /// Created on the first failed item in InsertUpdate and only ever appended to, so entries
        /// from earlier InsertUpdate calls stay in the list.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        #region "#constructor#"
        /// Initilaize the Illustration class; set its connection string and SqlCommand connection to the right connection
        public IllustrationController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        #endregion

        #region "#Insert#"
        /// Inserts a new Illustration into the database.
        /// If the item was inserted successfully it returns the number of affected rows, and it return -1 in case of an error.
        public int Insert(Illustration IllustrationObj,bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // With UseTransaction true the command runs on the transaction's connection; a
                // null sqlTransaction throws here, and the method returns -1 through the catch.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "IllustrationInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
             // A null Diagram is sent as DBNull.Value so the procedure receives SQL NULL; a
             // parameter whose value is plain null counts as not supplied.
             Cmd.Parameters.AddWithValue("@Diagram", IllustrationObj.Diagram ==null ? DBNull.Value : (object)IllustrationObj.Diagram);
Cmd.Parameters.AddWithValue("@ModifiedDate", (object)IllustrationObj.ModifiedDate);
// The procedure reports the new key through this output parameter, which is read back after
// execution.
Cmd.Parameters.Add("@IllustrationID", SqlDbType.Int).Direction = ParameterDirection.Output;
                // Only the controller's own connection is opened here; the caller sets the state
                // of a transaction's connection.
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                result = Cmd.ExecuteNonQuery();
                // Assigning the key goes through the IllustrationID setter, which sets HasChanges
                // to true, so the flag must be cleared after this line. If no row was affected,
                // the object stays marked as changed.
                IllustrationObj.IllustrationID = (int)Cmd.Parameters["@IllustrationID"].Value;
                if (result > 0)
                    IllustrationObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return result;
            }
            catch (Exception objError)
            {
                // Any exception, from building parameters, opening or executing, becomes a -1
                // return, with its details kept in the error fields.
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return -1;
            }
            finally
            {
                // Runs on success and on failure. It closes the controller's connection and
                // unbinds the transaction, so the next call, including a read that sets neither,
                // starts on the controller's own connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        #endregion
        
        #region "#Update#"
        /// Updates an existing Illustration.
        /// If item was updated successfully it returns a 1 , If this Illustration has no changes or was not found it returns 0 and if an error occured it returns a -1 .
        public int Update(Illustration IllustrationObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unchanged object never reaches the database, so 0 here does not mean the row is
            // missing; the error fields keep whatever the previous call left.
            if (!IllustrationObj.HasChanges)
                return 0;
            int result =0;
            try
            {
                    Cmd.Parameters.Clear();
                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                    Cmd.CommandText = "IllustrationUpdate";
                    if (UseTransaction)
                        Cmd.Transaction = sqlTransaction;
                    Cmd.Parameters.AddWithValue("@IllustrationID", (object)IllustrationObj.IllustrationID);
Cmd.Parameters.AddWithValue("@Diagram", IllustrationObj.Diagram ==null ? DBNull.Value : (object)IllustrationObj.Diagram);
Cmd.Parameters.AddWithValue("@ModifiedDate", (object)IllustrationObj.ModifiedDate);
                    if (Cnn.State != ConnectionState.Open)
                        Cnn.Open();
                    result = Cmd.ExecuteNonQuery();
                    // Only exactly one affected row counts as saved. A count of 0 (no matching ID)
                    // or any other count leaves HasChanges true, so InsertUpdate will try the
                    // object again.
                    if (result == 1)
                        IllustrationObj.HasChanges = false;
                    ErrorSource = null;
                    ErrorMessage = null;
                    return result;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return -1;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }
        #endregion

        #region "#Delete#"
        /// Deletes an existing Illustration.
        /// This Primary Key
        /// Returns 1 if item was deleted successfully, 0 otherwise.
        public int Delete(Illustration IllustrationObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                    Cmd.Parameters.Clear();
                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                    Cmd.CommandText = "IllustrationDelete";
                    if (UseTransaction)
                        Cmd.Transaction = sqlTransaction;
                    Cmd.Parameters.AddWithValue("@IllustrationID", (object)IllustrationObj.IllustrationID);
                    if (Cnn.State != ConnectionState.Open)
                        Cnn.Open();
                    result = Cmd.ExecuteNonQuery();
                    // A deleted object is marked unchanged, so InsertUpdate skips it if it is
                    // still in a list.
                    if (result == 1)
                        IllustrationObj.HasChanges = false;
                    ErrorSource = null;
                    ErrorMessage = null;
                    return result;
            }
            catch (Exception objError)
            {
                // Unlike Insert and Update, a failed delete returns 0, the same value as a delete
                // that matched no row; a non-null ErrorMessage tells the two apart.
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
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

        #region "#SelectAll#"
        /// Returns a List<Illustration> of all the Illustrations in the Database.
        /// If Illustrations does not exist or an error occured it returns null.
        public List<Illustration> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "IllustrationSelectAll";
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                // With CloseConnection, closing the reader also closes the connection. The finally
                // block closes the connection, so all rows are copied into objects before the
                // method returns.
                SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // An empty result gives null rather than an empty list, the same value an error
                // gives.
                if (!dr.HasRows)
                    return null;
                List<Illustration> li = new List<Illustration>();
                while (dr.Read())
                {
                // NULL columns become defaults: IllustrationID becomes 0, Diagram becomes null
                // through the as cast, and ModifiedDate becomes DateTime.MinValue. The
                // three-argument constructor sets HasChanges to false, so loaded objects start
                // unchanged.
                Illustration Illustrationobj = new Illustration((dr["IllustrationID"] == DBNull.Value ? 0 : (int)dr["IllustrationID"]),(dr["Diagram"] as string),(dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));
                    li.Add(Illustrationobj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return li;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return null;
            }
            finally { Cnn.Close(); }

        }
        #endregion

        #region "#Select#"
        /// Returns a List<Illustration> filled with the Illustration that has this id.
        /// This Illustration
        /// If the Illustration does not exist or an error occured it returns null.
        public List<Illustration> Select(int IllustrationID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "IllustrationSelect";
                Cmd.Parameters.AddWithValue("@IllustrationID", IllustrationID);
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!dr.HasRows)
                    return null;
                List<Illustration> li = new List<Illustration>();
                while(dr.Read())
                {
                Illustration Illustrationobj = new Illustration((dr["IllustrationID"] == DBNull.Value ? 0 : (int)dr["IllustrationID"]),(dr["Diagram"] as string),(dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));
                    li.Add(Illustrationobj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return li;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return null;
            }
            finally { Cnn.Close(); }
        }
        #endregion

        #region "#SelectWhere that receives where expression#"
        /// Returns a List<Illustration> filled with the Illustrations in the Database that match the where expression.
        /// If no Illustration matches or an error occured it returns null.
        public List<Illustration> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "IllustrationSelectWhere";
                // The expression is passed as-is as a parameter; the procedure decides how it
                // filters rows.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (!dr.HasRows)
                    return null;
                List<Illustration> li = new List<Illustration>();
                while (dr.Read())
                {
                Illustration Illustrationobj = new Illustration((dr["IllustrationID"] == DBNull.Value ? 0 : (int)dr["IllustrationID"]),(dr["Diagram"] as string),(dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));
                    li.Add(Illustrationobj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return li;
            }
            catch (Exception objError)
            {
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return null;
            }
            finally { Cnn.Close(); }
        }
        #endregion

        #region "#IsExist#"
        /// This method checks if a specific Illustration exist in the database
        /// This Illustration
        /// returns true if item exist in the database, false otherwise.
        public bool IsExist(int IllustrationID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                // Reuses the select procedure and checks only whether any row came back; the row
                // contents are never read.
                Cmd.CommandText = "IllustrationSelect";
                Cmd.Parameters.AddWithValue("@IllustrationID", IllustrationID);
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();
                SqlDataReader dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows)
                    return false;
                return true;
            }
            catch (Exception objError)
            {
                // Unlike the other methods, a failure here is rethrown instead of being stored in
                // the error fields; inside InsertUpdate it ends the loop through that method's
                // catch.
                throw objError;
            }
            finally { Cnn.Close(); }
        }
        #endregion

        #region "#InsertUpdate. Inserts or updates all entities in the List<Entity> with their respective values(if they have changed)#"
        /// Inserts or updates all entities in the List with their respective values. (if they have changed)
        /// Returns either the number of Update or Insert the method preformed or -1 if the func failed.
        public int InsertUpdate(List<Illustration> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int ObjResult = 0; int result = 0;
            try
            {
                foreach (Illustration obj in ObjList)
                {
                    if (!obj.HasChanges)
                        continue;

                    // The existence check runs on the controller's own connection without the
                    // transaction. A new object with ID 0 is inserted only when no row with ID 0
                    // exists.
                    if (IsExist(obj.IllustrationID))
                        ObjResult = Update(obj, UseTransaction, sqlTransaction);
                    else
                        ObjResult = Insert(obj, UseTransaction, sqlTransaction);

                    // A failed item does not stop the loop: it is recorded with the error fields
                    // its call left, and only results that are not -1 are added to the total. For
                    // example, an insert returning 1, an update returning 1 and a failed update
                    // give 2, plus one new list entry.
                    if (ObjResult == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else
                        result = result + ObjResult;
                }
                // Cleared even when some items failed, so per-item errors can be found only in
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return result;
            }
            catch (Exception objError)
            {
                // Reached when IsExist throws or ObjList is null; writes already made for earlier
                // items are not undone here.
                ErrorSource = objError.Source;
                ErrorMessage = objError.Message;
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
        #endregion

    }
    #endregion

    /// This struct holds in the same place the object that was sent to the database and the error that returned from db if saved failed 
    public struct ErrorObj
    {
        /// <summary>
        /// Holds the object that failed to save together with the exception source and message
        /// captured at that moment; the fields are private and are set only by the constructor.
        /// </summary>
        object obj;
        string source;
        string message;
        public ErrorObj(object Obj,string Source,string Message)
        {
            obj = Obj; source = Source; message = Message;
        }
    }
}
