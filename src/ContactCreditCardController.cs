/*
 * Reads and writes contact-to-credit-card link rows through stored procedures, using the same
 * pattern as the bill-of-materials controller. A row is identified only by the ContactID and
 * CreditCardID pair. ModifiedDate is the only other field passed. One shared SqlConnection and
 * SqlCommand serve every call: parameters are rebuilt each time, and the connection is closed
 * afterwards. Write methods can join a caller's SqlTransaction. Errors surface through
 * ErrorSource, ErrorMessage and sentinel return values rather than exceptions, except in IsExist.
 * InsertUpdate decides per changed object between Update and Insert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElnoZa
{
    public class ContactCreditCardController
    {
        /// <summary>
        /// Shared state means calls on one controller instance must run one at a time.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;
        /// <summary>
        /// A non-null ErrorMessage after a call means that call failed; successful calls reset both
        /// fields to null.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Filled lazily by InsertUpdate and never emptied here, so it grows across calls until the
        /// caller clears it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList = null;

        public ContactCreditCardController()
        {
            // Local default SQL Server instance, database elnoza, Windows authentication.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Returns the affected-row count, or -1 with the error fields set. No key is read back,
        /// because both key values come from the object.
        /// </summary>
        public int Insert(ContactCreditCard ContactCreditCardObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result=0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A transaction's connection is already open. Only Cnn is opened below when it is
                // closed.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ContactCreditCardInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ContactID", ContactCreditCardObj.ContactID);
                Cmd.Parameters.AddWithValue("@CreditCardID", ContactCreditCardObj.CreditCardID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ContactCreditCardObj.ModifiedDate);
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();
                result = Cmd.ExecuteNonQuery();
                // Any positive count clears the flag. A result of 0 leaves the object marked
                // changed, so a later InsertUpdate tries it again.
                if(result>0) ContactCreditCardObj.HasChanges =false; 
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
                // Resetting Transaction and Connection keeps the next read, which does not set
                // them, on the controller's own connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// An unchanged object returns 0 without a database call. Otherwise the method returns the
        /// affected-row count, or -1 on failure.
        /// </summary>
        public int Update(ContactCreditCard ContactCreditCardObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (ContactCreditCardObj.HasChanges == false) return 0;
            int result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ContactCreditCardUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                // The same three values as Insert are sent, so the key pair and ModifiedDate are
                // all the procedure receives.
                Cmd.Parameters.AddWithValue("@ContactID", ContactCreditCardObj.ContactID);
                Cmd.Parameters.AddWithValue("@CreditCardID", ContactCreditCardObj.CreditCardID);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ContactCreditCardObj.ModifiedDate);
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();
                result = Cmd.ExecuteNonQuery();
                // The flag clears only when exactly one row was affected.
                if(result==1) ContactCreditCardObj.HasChanges =false; 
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
        /// Removes the link identified by the key pair. Failure returns 0, the same value as no
        /// match, so check ErrorMessage to distinguish them.
        /// </summary>
        public int Delete(ContactCreditCard ContactCreditCardObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ContactCreditCardDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@ContactID", ContactCreditCardObj.ContactID);
                Cmd.Parameters.AddWithValue("@CreditCardID", ContactCreditCardObj.CreditCardID);
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();
                result = Cmd.ExecuteNonQuery();
                if(result==1) ContactCreditCardObj.HasChanges =false; 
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
        /// An empty table and a failure both return null, so callers must null-check and look at
        /// ErrorMessage.
        /// </summary>
        public List<ContactCreditCard> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ContactCreditCardSelectAll";

                List<ContactCreditCard> ContactCreditCardList;
                SqlDataReader dr;
                ContactCreditCard ContactCreditCardObj;
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();

                // The reader closes the connection when it closes; the finally block closes it as
                // well.
                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows) return null;
                ContactCreditCardList = new List<ContactCreditCard>();
                while (dr.Read())
                {
                    // NULL ids become 0 and a NULL ModifiedDate becomes DateTime.MinValue. New
                    // objects start unchanged.
                    ContactCreditCardObj = new ContactCreditCard(
                    dr["ContactID"] == DBNull.Value ? 0 : (int)dr["ContactID"],
                    dr["CreditCardID"] == DBNull.Value ? 0 : (int)dr["CreditCardID"],
                    dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
                    );
                    ContactCreditCardList.Add(ContactCreditCardObj);
                }
                ErrorSource = null; ErrorMessage = null;
                return ContactCreditCardList;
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
        /// Returns the rows matching the key pair, or null when none match or the call fails.
        /// </summary>
        public List<ContactCreditCard> Select(int ContactID, int CreditCardID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ContactCreditCardSelect";
                Cmd.Parameters.AddWithValue("@ContactID", ContactID);
                Cmd.Parameters.AddWithValue("@CreditCardID", CreditCardID);

                List<ContactCreditCard> ContactCreditCardList;
                SqlDataReader dr;
                ContactCreditCard ContactCreditCardObj;
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows) return null;
                ContactCreditCardList = new List<ContactCreditCard>();
                while (dr.Read())
                {
                    ContactCreditCardObj = new ContactCreditCard(
                    dr["ContactID"] == DBNull.Value ? 0 : (int)dr["ContactID"],
                    dr["CreditCardID"] == DBNull.Value ? 0 : (int)dr["CreditCardID"],
                    dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
                    );
                    ContactCreditCardList.Add(ContactCreditCardObj);
                }
                ErrorSource = null; ErrorMessage = null;
                return ContactCreditCardList;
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
        /// The where text is passed as one string parameter to the stored procedure. An empty
        /// result and a failure both come back as null.
        /// </summary>
        public List<ContactCreditCard> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ContactCreditCardSelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                List<ContactCreditCard> ContactCreditCardList;
                SqlDataReader dr;
                ContactCreditCard ContactCreditCardObj;
                if (Cnn.State == ConnectionState.Open) { ; } else Cnn.Open();

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!dr.HasRows) return null;
                ContactCreditCardList = new List<ContactCreditCard>();
                while (dr.Read())
                {
                    ContactCreditCardObj = new ContactCreditCard(
                    dr["ContactID"] == DBNull.Value ? 0 : (int)dr["ContactID"],
                    dr["CreditCardID"] == DBNull.Value ? 0 : (int)dr["CreditCardID"],
                    dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]
                    );
                    ContactCreditCardList.Add(ContactCreditCardObj);
                }
                ErrorSource = null; ErrorMessage = null;
                return ContactCreditCardList;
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
        /// Exceptions propagate from here, so a database error during InsertUpdate ends the whole
        /// batch with -1.
        /// </summary>
        public bool IsExist(int ContactID, int CreditCardID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                // Reuses the Select procedure and only tests whether it returns a row. It runs on
                // Cnn without the caller's transaction.
                Cmd.CommandText = "ContactCreditCardSelect";
                Cmd.Parameters.AddWithValue("@ContactID", ContactID);
                Cmd.Parameters.AddWithValue("@CreditCardID", CreditCardID);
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
        /// Skips unchanged objects, updates those whose key pair exists and inserts the rest, then
        /// returns the total affected rows. For example, two changed objects where the update
        /// affects 1 row and the insert affects 1 row give 2. Rows whose write returns -1 add an
        /// ErrorObj and contribute nothing to the total.
        /// </summary>
        public int InsertUpdate(List<ContactCreditCard> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int result=0;
            int totalResult = 0;
            try
            {
                foreach (ContactCreditCard ObjItem in ObjList)
                {
                    // Every changed object costs an existence query before its write.
                    if (ObjItem.HasChanges == false) continue;
                    else if (IsExist(ObjItem.ContactID, ObjItem.CreditCardID))
                        result = Update(ObjItem, UseTransaction, sqlTransaction);
                    else result = Insert(ObjItem, UseTransaction, sqlTransaction);

                    // Per-row failures are recorded, not rethrown, so the remaining objects are
                    // still processed.
                    if (result == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(ObjItem, ErrorSource, ErrorMessage));
                    }
                    else totalResult += result;
                }
                // Clears the error fields left by the last row, so per-row errors remain only in
                // InsertUpdateErrorList.
                ErrorSource = null; ErrorMessage = null;
                return totalResult;
            }
            catch (Exception ex)
            {
                // This path catches exceptions from IsExist. Writes already made earlier in the
                // loop are not undone here.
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
