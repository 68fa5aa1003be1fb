/*
 * Maps Contact objects to and from SQL Server through stored procedures named Contact*, using one
 * connection and one reusable command that the instance owns. Insert, Update and Delete rebuild
 * that shared command and can point it at a caller's transaction. Their finally blocks then
 * restore it to the controller's own connection with no transaction, which the select methods and
 * IsExist depend on because they never set Connection or Transaction themselves. Every method
 * except IsExist catches exceptions, copies the source and message into the public error fields
 * and reports failure through its return value. Since the command and error fields are shared,
 * calls on one instance have to run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
    public class ContactController
    {

        /// <summary>
        /// Each method opens this connection on demand and its finally block closes it, so it is
        /// normally closed between calls.
        /// </summary>
        private SqlConnection Cnn;
        /// <summary>
        /// Every method clears Parameters and sets CommandType and CommandText before use, so no
        /// parameter from an earlier call carries into the next.
        /// </summary>
        private SqlCommand Cmd;

        /// <summary>
        /// On failure these two fields are set from the caught exception, and on success they are
        /// reset to null. A caller reads ErrorMessage to tell a failure apart from an empty or zero
        /// result.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// InsertUpdate creates this list lazily and only ever appends to it, so failures from
        /// several InsertUpdate calls accumulate until the caller replaces the list.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public ContactController()
        {
            // The connection is created closed; nothing is opened until a method runs.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            // This is the default wiring that the finally blocks of the write methods put back
            // after the command has run on a transaction's connection.
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Inserts through ContactInsert and writes the generated key back into
        /// ContactObj.ContactID. Returns the row count, or -1 on any exception with the error
        /// fields set. When UseTransaction is true, sqlTransaction is dereferenced before any
        /// parameter is added, so a null there throws inside the try and yields -1.
        /// </summary>
        public int Insert(Contact ContactObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int    recordsAffected = 0;
            try
            {
                // Removes parameters left by the previous call on the shared command, which would
                // otherwise be sent to this procedure too.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // With a transaction, the command has to run on that transaction's connection;
                // otherwise it runs on the controller's own connection.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ContactInsert";

                // The transaction is attached only in this case, and the finally block detaches it
                // again.
                if (UseTransaction) Cmd.Transaction = sqlTransaction;

                
                Cmd.Parameters.AddWithValue("@NameStyle", ContactObj.NameStyle);
                // A parameter whose value is a null reference is treated by ADO.NET as not
                // supplied, so null strings are replaced with DBNull.Value to send SQL NULL. The
                // (Object) cast gives both branches of the conditional one type.
                Cmd.Parameters.AddWithValue("@Title", ContactObj.Title == null ? System.DBNull.Value : (Object)ContactObj.Title);
                Cmd.Parameters.AddWithValue("@FirstName", ContactObj.FirstName == null ? System.DBNull.Value : (Object)ContactObj.FirstName);
                Cmd.Parameters.AddWithValue("@MiddleName", ContactObj.MiddleName == null ? System.DBNull.Value : (Object)ContactObj.MiddleName);
                Cmd.Parameters.AddWithValue("@LastName", ContactObj.LastName == null ? System.DBNull.Value : (Object)ContactObj.LastName);
                Cmd.Parameters.AddWithValue("@Suffix", ContactObj.Suffix == null ? System.DBNull.Value : (Object)ContactObj.Suffix);
                Cmd.Parameters.AddWithValue("@EmailAddress", ContactObj.EmailAddress == null ? System.DBNull.Value : (Object)ContactObj.EmailAddress);
                // Value-type fields such as EmailPromotion, rowguid and ModifiedDate are passed as
                // they are, so a default Guid or DateTime.MinValue is sent as a value rather than
                // as NULL.
                Cmd.Parameters.AddWithValue("@EmailPromotion", ContactObj.EmailPromotion);
                Cmd.Parameters.AddWithValue("@Phone", ContactObj.Phone == null ? System.DBNull.Value : (Object)ContactObj.Phone);
                Cmd.Parameters.AddWithValue("@PasswordHash", ContactObj.PasswordHash == null ? System.DBNull.Value : (Object)ContactObj.PasswordHash);
                Cmd.Parameters.AddWithValue("@PasswordSalt", ContactObj.PasswordSalt == null ? System.DBNull.Value : (Object)ContactObj.PasswordSalt);
                Cmd.Parameters.AddWithValue("@AdditionalContactInfo", ContactObj.AdditionalContactInfo == null ? System.DBNull.Value : (Object)ContactObj.AdditionalContactInfo);
                Cmd.Parameters.AddWithValue("@rowguid", ContactObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ContactObj.ModifiedDate);
                // The procedure fills this output parameter with the new key, and its value can
                // only be read after ExecuteNonQuery returns.
                Cmd.Parameters.Add("@ContactID", SqlDbType.Int).Direction = ParameterDirection.Output;
  
                // Only the controller's own connection is opened here, and only if it is not
                // already open.
                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                recordsAffected = Cmd.ExecuteNonQuery();
                // The output value is cast straight to int, so a DBNull output throws here and the
                // method returns -1 even though ExecuteNonQuery has already run.
                ContactObj.ContactID = (int)Cmd.Parameters["@ContactID"].Value;
                // The change flag is cleared for any positive count: 1 clears it, while 0 leaves
                // the object marked as changed. ExecuteNonQuery returns -1 when the procedure
                // suppresses row counts, and that also leaves the flag set.
                if (!(recordsAffected <= 0))  ContactObj.HasChanges = false;

                // Success clears any error left over from a previous call.
                ErrorSource = null;
                ErrorMessage = null;
                return recordsAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // -1 marks failure; InsertUpdate tests for exactly this value when deciding
                // whether to log an error.
                return -1;
            }
            finally
            {
                // This block runs after success and failure alike. Closing Cnn leaves the
                // connection of sqlTransaction untouched.
                Cnn.Close();
                // Detaching the transaction and restoring Cnn returns the shared command to the
                // state that the select methods and IsExist assume.
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }

        }//Insert method...


        /// <summary>
        /// Updates the row keyed by ContactObj.ContactID through ContactUpdate. Returns 0 when the
        /// object has no pending changes, the row count on success, or -1 on an exception.
        /// </summary>
        public int Update(Contact ContactObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // This return happens before the try, so no database call is made and ErrorSource and
            // ErrorMessage keep whatever the previous call left.
            if (!ContactObj.HasChanges) return 0;
            
            int    recordsAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ContactUpdate";

                if (UseTransaction) Cmd.Transaction = sqlTransaction;

                // Here the key is an input that selects the row, unlike Insert, where it comes
                // back as an output.
                Cmd.Parameters.AddWithValue("@ContactID", ContactObj.ContactID);
                Cmd.Parameters.AddWithValue("@NameStyle", ContactObj.NameStyle);
                Cmd.Parameters.AddWithValue("@Title", ContactObj.Title == null ? System.DBNull.Value : (Object)ContactObj.Title);
                Cmd.Parameters.AddWithValue("@FirstName", ContactObj.FirstName == null ? System.DBNull.Value : (Object)ContactObj.FirstName);
                Cmd.Parameters.AddWithValue("@MiddleName", ContactObj.MiddleName == null ? System.DBNull.Value : (Object)ContactObj.MiddleName);
                Cmd.Parameters.AddWithValue("@LastName", ContactObj.LastName == null ? System.DBNull.Value : (Object)ContactObj.LastName);
                Cmd.Parameters.AddWithValue("@Suffix", ContactObj.Suffix == null ? System.DBNull.Value : (Object)ContactObj.Suffix);
                Cmd.Parameters.AddWithValue("@EmailAddress", ContactObj.EmailAddress == null ? System.DBNull.Value : (Object)ContactObj.EmailAddress);
                Cmd.Parameters.AddWithValue("@EmailPromotion", ContactObj.EmailPromotion);
                Cmd.Parameters.AddWithValue("@Phone", ContactObj.Phone == null ? System.DBNull.Value : (Object)ContactObj.Phone);
                Cmd.Parameters.AddWithValue("@PasswordHash", ContactObj.PasswordHash == null ? System.DBNull.Value : (Object)ContactObj.PasswordHash);
                Cmd.Parameters.AddWithValue("@PasswordSalt", ContactObj.PasswordSalt == null ? System.DBNull.Value : (Object)ContactObj.PasswordSalt);
                Cmd.Parameters.AddWithValue("@AdditionalContactInfo", ContactObj.AdditionalContactInfo == null ? System.DBNull.Value : (Object)ContactObj.AdditionalContactInfo);
                Cmd.Parameters.AddWithValue("@rowguid", ContactObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ContactObj.ModifiedDate);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                recordsAffected = Cmd.ExecuteNonQuery();
                // Only an exact count of 1 clears the flag; 0 (no matching row) or any other count
                // leaves HasChanges true.
                if (recordsAffected == 1) ContactObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                return recordsAffected;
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
        }//Update method...


        /// <summary>
        /// Deletes the row keyed by ContactObj.ContactID through ContactDelete. Unlike Insert and
        /// Update, it returns 0 on an exception, so a 0 result means either that no row matched or
        /// that the call failed; ErrorMessage being non-null tells them apart.
        /// </summary>
        public int Delete(Contact ContactObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int    recordsAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ContactDelete";

                if (UseTransaction) Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@ContactID", ContactObj.ContactID);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                recordsAffected = Cmd.ExecuteNonQuery();
                // Clearing the flag on the deleted object means InsertUpdate skips it for as long
                // as the flag stays false.
                if (recordsAffected == 1) ContactObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                return recordsAffected;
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
        }//Delete method...


        /// <summary>
        /// Reads every row returned by ContactSelectAll into new Contact objects. Returns null both
        /// when there are no rows and on an exception, and only the exception path sets the error
        /// fields.
        /// </summary>
        public List<Contact> SelectAll()
        {
            try
            {
                // Connection and Transaction are not assigned here; the method relies on the write
                // methods' finally blocks having restored Cnn with no transaction.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ContactSelectAll";

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                // CloseConnection ties the connection to the reader's lifetime. The finally block
                // also closes Cnn, which covers the early return below.
                SqlDataReader recordsReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // This return comes before the error fields are cleared, so on an empty result
                // they still hold the previous call's values.
                if (!recordsReader.HasRows) return null;

                List<Contact> ObjList = new List<Contact>();
                while (recordsReader.Read())
                {
                    // Column mapping works as follows. NULL ints become 0, a NULL rowguid becomes
                    // Guid.Empty and a NULL ModifiedDate becomes DateTime.MinValue. Columns read
                    // with "as string" stay null, while ToString() turns DBNull into an empty
                    // string, so a NULL FirstName arrives as "". NameStyle is cast directly, so a
                    // NULL there throws and the method returns null.
                    Contact ContactObj = new Contact(
                        (recordsReader["ContactID"] == System.DBNull.Value ? 0 : (int)recordsReader["ContactID"])
                        , (bool)recordsReader["NameStyle"]
                        , (recordsReader["Title"] as string)
                        , (recordsReader["FirstName"].ToString())
                        , (recordsReader["MiddleName"] as string)
                        , (recordsReader["LastName"].ToString())
                        , (recordsReader["Suffix"] as string)
                        , (recordsReader["EmailAddress"] as string)
                        , (recordsReader["EmailPromotion"] == System.DBNull.Value ? 0 : (int)recordsReader["EmailPromotion"])
                        , (recordsReader["Phone"] as string)
                        , (recordsReader["PasswordHash"].ToString())
                        , (recordsReader["PasswordSalt"].ToString())
                        , (recordsReader["AdditionalContactInfo"] as string)
                        , (recordsReader["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)recordsReader["rowguid"])
                        , (recordsReader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)recordsReader["ModifiedDate"])
                        );
                    ObjList.Add(ContactObj);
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
        }//SelectAll method...


        /// <summary>
        /// Uses the same reading and mapping as SelectAll, but filtered by key through
        /// ContactSelect. A match comes back as a list, for example a one-element list for one row,
        /// and no rows give null rather than an empty list.
        /// </summary>
        public List<Contact> Select(int ContactID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ContactSelect";

                Cmd.Parameters.AddWithValue("@ContactID", ContactID);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                SqlDataReader recordsReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!recordsReader.HasRows) return null;

                List<Contact> ObjList = new List<Contact>();
                while (recordsReader.Read())
                {
                    Contact ContactObj = new Contact(
                        (recordsReader["ContactID"] == System.DBNull.Value ? 0 : (int)recordsReader["ContactID"])
                        , (bool)recordsReader["NameStyle"]
                        , (recordsReader["Title"] as string)
                        , (recordsReader["FirstName"].ToString())
                        , (recordsReader["MiddleName"] as string)
                        , (recordsReader["LastName"].ToString())
                        , (recordsReader["Suffix"] as string)
                        , (recordsReader["EmailAddress"] as string)
                        , (recordsReader["EmailPromotion"] == System.DBNull.Value ? 0 : (int)recordsReader["EmailPromotion"])
                        , (recordsReader["Phone"] as string)
                        , (recordsReader["PasswordHash"].ToString())
                        , (recordsReader["PasswordSalt"].ToString())
                        , (recordsReader["AdditionalContactInfo"] as string)
                        , (recordsReader["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)recordsReader["rowguid"])
                        , (recordsReader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)recordsReader["ModifiedDate"])
                        );
                    ObjList.Add(ContactObj);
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
        }//Select method...


        /// <summary>
        /// Passes whereExpression to ContactSelectWhere as an ordinary string parameter, and that
        /// procedure decides how it is applied. No rows or an exception give null; otherwise the
        /// mapped list is returned.
        /// </summary>
        public List<Contact> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ContactSelectWhere";
                
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                SqlDataReader recordsReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!recordsReader.HasRows) return null;

                List<Contact> ObjList = new List<Contact>();
                while (recordsReader.Read())
                {
                    Contact ContactObj = new Contact(
                        (recordsReader["ContactID"] == System.DBNull.Value ? 0 : (int)recordsReader["ContactID"])
                        , (bool)recordsReader["NameStyle"]
                        , (recordsReader["Title"] as string)
                        , (recordsReader["FirstName"].ToString())
                        , (recordsReader["MiddleName"] as string)
                        , (recordsReader["LastName"].ToString())
                        , (recordsReader["Suffix"] as string)
                        , (recordsReader["EmailAddress"] as string)
                        , (recordsReader["EmailPromotion"] == System.DBNull.Value ? 0 : (int)recordsReader["EmailPromotion"])
                        , (recordsReader["Phone"] as string)
                        , (recordsReader["PasswordHash"].ToString())
                        , (recordsReader["PasswordSalt"].ToString())
                        , (recordsReader["AdditionalContactInfo"] as string)
                        , (recordsReader["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)recordsReader["rowguid"])
                        , (recordsReader["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)recordsReader["ModifiedDate"])
                        );
                    ObjList.Add(ContactObj);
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
        }//SelectWhere method...


        /// <summary>
        /// Reports whether ContactSelect returns any row for the key, judged by HasRows alone
        /// without reading the rows. Unlike the other methods it does not catch the error for the
        /// caller: the exception is rethrown and the error fields are left unchanged.
        /// </summary>
        public bool IsExist(int ContactID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ContactSelect";

                Cmd.Parameters.AddWithValue("@ContactID", ContactID);

                if (!(Cnn.State == ConnectionState.Open)) Cnn.Open();
                SqlDataReader recordsReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!recordsReader.HasRows) return false;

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
        }//IsExist method...


        /// <summary>
        /// Saves each changed Contact in ObjList, updating it when IsExist finds its key and
        /// inserting it otherwise. Returns the summed row counts of the items that did not fail. An
        /// item that returns -1 goes into InsertUpdateErrorList and the loop continues. An
        /// exception from IsExist, or a null ObjList, ends the loop and returns -1. Example: three
        /// contacts, one unchanged, one updated with count 1 and one whose insert fails, return 1
        /// and add one ErrorObj.
        /// </summary>
        public int InsertUpdate(List<Contact> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int recordsAffected;
            int testRecordsAffected;

            try
            {
                recordsAffected = 0;

                foreach (Contact obj in ObjList)
                {
                    // Unchanged items are skipped before any database call is made.
                    if (!obj.HasChanges) continue;

                    // Update or Insert is chosen only after IsExist has finished with the shared
                    // command and closed Cnn; each of them then rebuilds the command from scratch.
                    if (IsExist(obj.ContactID)) testRecordsAffected = Update(obj, UseTransaction, sqlTransaction);
                    else testRecordsAffected = Insert(obj, UseTransaction, sqlTransaction);

                    if (testRecordsAffected == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        // ErrorSource and ErrorMessage are read straight after the failing call,
                        // before the next item overwrites them.
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else recordsAffected = recordsAffected + testRecordsAffected;

                }//For each...

                // These are cleared even when some items failed, so those failures are visible
                // only through InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return recordsAffected;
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
        }//InsertUpdate method...

    }//class...
}
