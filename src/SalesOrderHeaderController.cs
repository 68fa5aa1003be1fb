/*
 * Maps SalesOrderHeader objects to and from a SQL Server database through stored procedures, one
 * procedure per operation. Every method works on the single connection and command held by the
 * instance. Each method rewrites the command's parameters and text before it runs, and closes the
 * connection in a finally block, so calls on one instance must not overlap. The write methods turn
 * sentinel values (0, DateTime.MinValue, null) into database NULLs, and the readers turn NULLs
 * back into the same sentinels, so optional keys, ShipDate and strings keep their NULLs through a
 * read-and-save round trip. Most failures are reported through the ErrorSource and ErrorMessage
 * fields plus a marker return value rather than exceptions. InsertUpdate drives IsExist, Update
 * and Insert for each changed object and collects failures in InsertUpdateErrorList.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
    /// <summary>
    /// Besides the shared connection and command, holds only the most recent error and the batch
    /// error list. An instance can be reused for many calls, but ErrorSource and ErrorMessage only
    /// describe the latest call that set them.
    /// </summary>
    public class SalesOrderHeaderController
    {
        /// <summary>
        /// Connection to the local default SQL Server instance, database elnoza, using Windows
        /// authentication. Each method opens it when needed and closes it in its finally block.
        /// </summary>
        private SqlConnection Cnn;
        /// <summary>
        /// Single command reused by every method. Insert, Update and Delete point it back at Cnn
        /// with no transaction when they finish, which the select methods and IsExist rely on
        /// because they never set Connection themselves.
        /// </summary>
        private SqlCommand Cmd;
        /// <summary>
        /// Source of the last caught exception, or null after a call that succeeded. IsExist never
        /// sets it because it rethrows instead.
        /// </summary>
        public string ErrorSource;
        /// <summary>
        /// Message of the last caught exception. Check it whenever a return value is ambiguous:
        /// Delete returns 0 both on failure and when no row matched, and the selects return null
        /// both on failure and when nothing was found.
        /// </summary>
        public string ErrorMessage;
        /// <summary>
        /// Filled only by InsertUpdate and created on the first failure, so it stays null until
        /// something fails. Nothing in this class clears it, so entries from earlier calls remain
        /// until a caller resets it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        /// <summary>
        /// Only builds the connection and command; no database contact happens until a method runs.
        /// </summary>
        public SalesOrderHeaderController()
        {
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        // Insert
        public int Insert(SalesOrderHeader SalesOrderHeaderObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Runs SalesOrderHeaderInsert and copies the generated key back into the object.
            // Returns the rows affected, or -1 after any exception, with the details in
            // ErrorSource and ErrorMessage. When UseTransaction is true, sqlTransaction must be
            // non-null; otherwise reading its Connection throws and the call returns -1.
            // SalesOrderNumber and TotalDue are not sent here, unlike in Update.
            int RecordAffected = 0;
            try
            {
                // Needed because the shared command still holds the previous call's parameters,
                // which would otherwise be sent again alongside these.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // Inside a transaction the command has to run on the transaction's own connection;
                // otherwise the instance's Cnn is used.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "SalesOrderHeaderInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@RevisionNumber", SalesOrderHeaderObj.RevisionNumber);
                Cmd.Parameters.AddWithValue("@OrderDate", SalesOrderHeaderObj.OrderDate);
                Cmd.Parameters.AddWithValue("@DueDate", SalesOrderHeaderObj.DueDate);
                // DateTime.MinValue is the in-memory marker for no ship date and is written as
                // NULL; any other date passes through unchanged.
                Cmd.Parameters.AddWithValue("@ShipDate", SalesOrderHeaderObj.ShipDate == DateTime.MinValue ? (object)DBNull.Value : SalesOrderHeaderObj.ShipDate);
                Cmd.Parameters.AddWithValue("@Status", SalesOrderHeaderObj.Status);
                Cmd.Parameters.AddWithValue("@OnlineOrderFlag", SalesOrderHeaderObj.OnlineOrderFlag);
                // ADO.NET treats a parameter whose value is null as not supplied, so DBNull is
                // needed to store an actual NULL for a missing string.
                Cmd.Parameters.AddWithValue("@PurchaseOrderNumber", SalesOrderHeaderObj.PurchaseOrderNumber != null ? SalesOrderHeaderObj.PurchaseOrderNumber : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@AccountNumber", SalesOrderHeaderObj.AccountNumber != null ? SalesOrderHeaderObj.AccountNumber : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CustomerID", SalesOrderHeaderObj.CustomerID);
                Cmd.Parameters.AddWithValue("@ContactID", SalesOrderHeaderObj.ContactID);
                // For the optional keys SalesPersonID, TerritoryID, CreditCardID and
                // CurrencyRateID, 0 is written as NULL. For example, SalesPersonID 0 stores NULL
                // while 275 stores 275. Required keys such as CustomerID are sent as they are,
                // even when 0.
                Cmd.Parameters.AddWithValue("@SalesPersonID", SalesOrderHeaderObj.SalesPersonID == 0 ? (object)DBNull.Value : SalesOrderHeaderObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@TerritoryID", SalesOrderHeaderObj.TerritoryID == 0 ? (object)DBNull.Value : SalesOrderHeaderObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@BillToAddressID", SalesOrderHeaderObj.BillToAddressID);
                Cmd.Parameters.AddWithValue("@ShipToAddressID", SalesOrderHeaderObj.ShipToAddressID);
                Cmd.Parameters.AddWithValue("@ShipMethodID", SalesOrderHeaderObj.ShipMethodID);
                Cmd.Parameters.AddWithValue("@CreditCardID", SalesOrderHeaderObj.CreditCardID == 0 ? (object)DBNull.Value : SalesOrderHeaderObj.CreditCardID);
                Cmd.Parameters.AddWithValue("@CreditCardApprovalCode", SalesOrderHeaderObj.CreditCardApprovalCode != null ? SalesOrderHeaderObj.CreditCardApprovalCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CurrencyRateID", SalesOrderHeaderObj.CurrencyRateID == 0 ? (object)DBNull.Value : SalesOrderHeaderObj.CurrencyRateID);
                Cmd.Parameters.AddWithValue("@SubTotal", SalesOrderHeaderObj.SubTotal);
                Cmd.Parameters.AddWithValue("@TaxAmt", SalesOrderHeaderObj.TaxAmt);
                Cmd.Parameters.AddWithValue("@Freight", SalesOrderHeaderObj.Freight);
                Cmd.Parameters.AddWithValue("@Comment", SalesOrderHeaderObj.Comment != null ? SalesOrderHeaderObj.Comment : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid", SalesOrderHeaderObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesOrderHeaderObj.ModifiedDate);
                // Output parameter that the procedure fills with the new row's key; its value is
                // read back after execution.
                Cmd.Parameters.Add("@SalesOrderID", SqlDbType.Int).Direction = ParameterDirection.Output;

                // This opens only the class's own Cnn. A transaction's connection is already open,
                // because a SqlTransaction can only be begun on an open connection.
                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                RecordAffected = Cmd.ExecuteNonQuery();
                // The cast to int throws if the output comes back NULL. That lands in the catch
                // and returns -1 even though ExecuteNonQuery has already run.
                SalesOrderHeaderObj.SalesOrderID = (int)Cmd.Parameters["@SalesOrderID"].Value;

                // Clearing HasChanges marks the object as saved, so InsertUpdate and Update skip
                // it next time. Insert clears it on any positive count, while Update and Delete
                // clear it only on exactly 1.
                if (RecordAffected > 0) SalesOrderHeaderObj.HasChanges = false;

                // Reset on success so that a message left by an earlier failure is not mistaken
                // for this call's.
                ErrorSource = null;
                ErrorMessage = null;

                return RecordAffected;

            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                return -1;
            }
            finally
            {
                // Closing Cnn and restoring the command to Cnn with no transaction keeps later
                // calls, including the selects that never set Connection, from running on a
                // finished transaction's connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        // Update 
        public int Update(SalesOrderHeader SalesOrderHeaderObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Runs SalesOrderHeaderUpdate keyed by SalesOrderID, sending the Insert fields plus
            // SalesOrderNumber and TotalDue, and returns the rows affected or -1 on exception.
            // Unchanged objects are skipped here before any database work: the call returns 0 and
            // leaves ErrorSource and ErrorMessage as they were.
            if (!SalesOrderHeaderObj.HasChanges) return 0;

            int RecordAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "SalesOrderHeaderUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                // Unlike in Insert, the key is an input value, so the object must already carry
                // the id it got from a select or an earlier Insert.
                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderHeaderObj.SalesOrderID);
                Cmd.Parameters.AddWithValue("@RevisionNumber", SalesOrderHeaderObj.RevisionNumber);
                Cmd.Parameters.AddWithValue("@OrderDate", SalesOrderHeaderObj.OrderDate);
                Cmd.Parameters.AddWithValue("@DueDate", SalesOrderHeaderObj.DueDate);
                Cmd.Parameters.AddWithValue("@ShipDate", SalesOrderHeaderObj.ShipDate == DateTime.MinValue ? (object)DBNull.Value : SalesOrderHeaderObj.ShipDate);
                Cmd.Parameters.AddWithValue("@Status", SalesOrderHeaderObj.Status);
                Cmd.Parameters.AddWithValue("@OnlineOrderFlag", SalesOrderHeaderObj.OnlineOrderFlag);
                // A null SalesOrderNumber is written as NULL. The readers return a NULL number as
                // an empty string, though, so a row read and saved back sends an empty string
                // rather than NULL.
                Cmd.Parameters.AddWithValue("@SalesOrderNumber", SalesOrderHeaderObj.SalesOrderNumber != null ? SalesOrderHeaderObj.SalesOrderNumber : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@PurchaseOrderNumber", SalesOrderHeaderObj.PurchaseOrderNumber != null ? SalesOrderHeaderObj.PurchaseOrderNumber : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@AccountNumber", SalesOrderHeaderObj.AccountNumber != null ? SalesOrderHeaderObj.AccountNumber : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CustomerID", SalesOrderHeaderObj.CustomerID);
                Cmd.Parameters.AddWithValue("@ContactID", SalesOrderHeaderObj.ContactID);
                Cmd.Parameters.AddWithValue("@SalesPersonID", SalesOrderHeaderObj.SalesPersonID == 0 ? (object)DBNull.Value : SalesOrderHeaderObj.SalesPersonID);
                Cmd.Parameters.AddWithValue("@TerritoryID", SalesOrderHeaderObj.TerritoryID == 0 ? (object)DBNull.Value : SalesOrderHeaderObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@BillToAddressID", SalesOrderHeaderObj.BillToAddressID);
                Cmd.Parameters.AddWithValue("@ShipToAddressID", SalesOrderHeaderObj.ShipToAddressID);
                Cmd.Parameters.AddWithValue("@ShipMethodID", SalesOrderHeaderObj.ShipMethodID);
                Cmd.Parameters.AddWithValue("@CreditCardID", SalesOrderHeaderObj.CreditCardID == 0 ? (object)DBNull.Value : SalesOrderHeaderObj.CreditCardID);
                Cmd.Parameters.AddWithValue("@CreditCardApprovalCode", SalesOrderHeaderObj.CreditCardApprovalCode != null ? SalesOrderHeaderObj.CreditCardApprovalCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CurrencyRateID", SalesOrderHeaderObj.CurrencyRateID == 0 ? (object)DBNull.Value : SalesOrderHeaderObj.CurrencyRateID);
                Cmd.Parameters.AddWithValue("@SubTotal", SalesOrderHeaderObj.SubTotal);
                Cmd.Parameters.AddWithValue("@TaxAmt", SalesOrderHeaderObj.TaxAmt);
                Cmd.Parameters.AddWithValue("@Freight", SalesOrderHeaderObj.Freight);
                Cmd.Parameters.AddWithValue("@TotalDue", SalesOrderHeaderObj.TotalDue);
                Cmd.Parameters.AddWithValue("@Comment", SalesOrderHeaderObj.Comment != null ? SalesOrderHeaderObj.Comment : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid", SalesOrderHeaderObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesOrderHeaderObj.ModifiedDate);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                RecordAffected = Cmd.ExecuteNonQuery();

                // Only exactly one affected row counts as saved. Zero or several leave HasChanges
                // set, so a later InsertUpdate tries the object again.
                if (RecordAffected == 1) SalesOrderHeaderObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return RecordAffected;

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

        // Delete 
        public int Delete(SalesOrderHeader SalesOrderHeaderObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Runs SalesOrderHeaderDelete by SalesOrderID and returns the rows affected. On
            // exception it returns 0 rather than -1, so a failure looks like nothing deleted
            // unless ErrorMessage is checked.
            int RowAffected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;

                Cmd.CommandText = "SalesOrderHeaderDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderHeaderObj.SalesOrderID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                RowAffected = Cmd.ExecuteNonQuery();

                // A successful delete also clears HasChanges, so passing the deleted object to
                // InsertUpdate afterwards does nothing.
                if (RowAffected == 1) SalesOrderHeaderObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return RowAffected;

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

        // SelectAll
        public List<SalesOrderHeader> SelectAll()
        {
            // Reads every row from SalesOrderHeaderSelectAll into new objects. Returns null both
            // when there are no rows and on exception, so it never returns an empty list, and
            // callers tell the two cases apart by ErrorMessage.
            try
            {
                // Connection is not set here: the command still points at Cnn because the write
                // methods restore it in their finally blocks.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSelectAll";

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                // CloseConnection ties the connection's lifetime to the reader. The finally
                // block's Cnn.Close still runs on the early null return and ends both.
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                List<SalesOrderHeader> ObjList = new List<SalesOrderHeader>();
                while (reader.Read())
                {
                    // NULL columns map back to the sentinels the write methods expect: 0 for ints
                    // and decimals, DateTime.MinValue for dates, Guid.Empty for rowguid, and null
                    // for strings read with 'as'. RevisionNumber, Status and OnlineOrderFlag are
                    // cast directly, so a NULL in any of them throws InvalidCastException and the
                    // whole call returns null. SalesOrderNumber goes through ToString, so a NULL
                    // arrives as an empty string.
                    SalesOrderHeader ret = new SalesOrderHeader(
                    (int)(reader["SalesOrderID"] == DBNull.Value ? 0 : reader["SalesOrderID"]),
                    (byte)(reader["RevisionNumber"]),
                    reader["OrderDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["OrderDate"],
                    reader["DueDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["DueDate"],
                    reader["ShipDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ShipDate"],
                    (byte)(reader["Status"]),
                    (bool)(reader["OnlineOrderFlag"]),
                    reader["SalesOrderNumber"].ToString(),
                    reader["PurchaseOrderNumber"] as string,
                    reader["AccountNumber"] as string,
                    (int)(reader["CustomerID"] == DBNull.Value ? 0 : reader["CustomerID"]),
                    (int)(reader["ContactID"] == DBNull.Value ? 0 : reader["ContactID"]),
                    (int)(reader["SalesPersonID"] == DBNull.Value ? 0 : reader["SalesPersonID"]),
                    (int)(reader["TerritoryID"] == DBNull.Value ? 0 : reader["TerritoryID"]),
                    (int)(reader["BillToAddressID"] == DBNull.Value ? 0 : reader["BillToAddressID"]),
                    (int)(reader["ShipToAddressID"] == DBNull.Value ? 0 : reader["ShipToAddressID"]),
                    (int)(reader["ShipMethodID"] == DBNull.Value ? 0 : reader["ShipMethodID"]),
                    (int)(reader["CreditCardID"] == DBNull.Value ? 0 : reader["CreditCardID"]),
                    reader["CreditCardApprovalCode"] as string,
                    (int)(reader["CurrencyRateID"] == DBNull.Value ? 0 : reader["CurrencyRateID"]),
                    reader["SubTotal"] == DBNull.Value ? 0 : (decimal)reader["SubTotal"],
                    reader["TaxAmt"] == DBNull.Value ? 0 : (decimal)reader["TaxAmt"],
                    reader["Freight"] == DBNull.Value ? 0 : (decimal)reader["Freight"],
                    reader["TotalDue"] == DBNull.Value ? 0 : (decimal)reader["TotalDue"],
                    reader["Comment"] as string,
                    reader["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)reader["rowguid"],
                    reader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ModifiedDate"]
                    );
                    ObjList.Add(ret);
                }

                // Reached only after every row has converted; a failure on any row discards the
                // rows already read, because the catch returns null.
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


        // Select 1 row 
        public List<SalesOrderHeader> Select(int SalesOrderID)
        {
            // Same row mapping as SelectAll, filtered by one SalesOrderID through
            // SalesOrderHeaderSelect. Returns a list rather than a single object, or null when no
            // row matches or on error.
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSelect";

                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                // The reader is never closed explicitly; closing Cnn in the finally block releases
                // it.
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                List<SalesOrderHeader> ObjList = new List<SalesOrderHeader>();
                while (reader.Read())
                {
                    SalesOrderHeader ret = new SalesOrderHeader(
                    (int)(reader["SalesOrderID"] == DBNull.Value ? 0 : reader["SalesOrderID"]),
                    (byte)(reader["RevisionNumber"]),
                    reader["OrderDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["OrderDate"],
                    reader["DueDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["DueDate"],
                    reader["ShipDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ShipDate"],
                    (byte)(reader["Status"]),
                    (bool)(reader["OnlineOrderFlag"]),
                    reader["SalesOrderNumber"].ToString(),
                    reader["PurchaseOrderNumber"] as string,
                    reader["AccountNumber"] as string,
                    (int)(reader["CustomerID"] == DBNull.Value ? 0 : reader["CustomerID"]),
                    (int)(reader["ContactID"] == DBNull.Value ? 0 : reader["ContactID"]),
                    (int)(reader["SalesPersonID"] == DBNull.Value ? 0 : reader["SalesPersonID"]),
                    (int)(reader["TerritoryID"] == DBNull.Value ? 0 : reader["TerritoryID"]),
                    (int)(reader["BillToAddressID"] == DBNull.Value ? 0 : reader["BillToAddressID"]),
                    (int)(reader["ShipToAddressID"] == DBNull.Value ? 0 : reader["ShipToAddressID"]),
                    (int)(reader["ShipMethodID"] == DBNull.Value ? 0 : reader["ShipMethodID"]),
                    (int)(reader["CreditCardID"] == DBNull.Value ? 0 : reader["CreditCardID"]),
                    reader["CreditCardApprovalCode"] as string,
                    (int)(reader["CurrencyRateID"] == DBNull.Value ? 0 : reader["CurrencyRateID"]),
                    reader["SubTotal"] == DBNull.Value ? 0 : (decimal)reader["SubTotal"],
                    reader["TaxAmt"] == DBNull.Value ? 0 : (decimal)reader["TaxAmt"],
                    reader["Freight"] == DBNull.Value ? 0 : (decimal)reader["Freight"],
                    reader["TotalDue"] == DBNull.Value ? 0 : (decimal)reader["TotalDue"],
                    reader["Comment"] as string,
                    reader["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)reader["rowguid"],
                    reader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ModifiedDate"]
                    );
                    ObjList.Add(ret);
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


        // Select1
        public List<SalesOrderHeader> SelectBySalesOrderNumber(string SalesOrderNumber)
        {
            // Same mapping and null-on-empty rule as SelectAll, filtered by the
            // SalesOrderHeaderSelectBySalesOrderNumber procedure.
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSelectBySalesOrderNumber";

                // A null number is sent as NULL; which rows that matches is decided by the
                // procedure.
                Cmd.Parameters.AddWithValue("@SalesOrderNumber", SalesOrderNumber != null ? SalesOrderNumber : (object)DBNull.Value);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                List<SalesOrderHeader> ObjList = new List<SalesOrderHeader>();
                while (reader.Read())
                {
                    SalesOrderHeader ret = new SalesOrderHeader(
                    (int)(reader["SalesOrderID"] == DBNull.Value ? 0 : reader["SalesOrderID"]),
                    (byte)(reader["RevisionNumber"]),
                    reader["OrderDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["OrderDate"],
                    reader["DueDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["DueDate"],
                    reader["ShipDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ShipDate"],
                    (byte)(reader["Status"]),
                    (bool)(reader["OnlineOrderFlag"]),
                    reader["SalesOrderNumber"].ToString(),
                    reader["PurchaseOrderNumber"] as string,
                    reader["AccountNumber"] as string,
                    (int)(reader["CustomerID"] == DBNull.Value ? 0 : reader["CustomerID"]),
                    (int)(reader["ContactID"] == DBNull.Value ? 0 : reader["ContactID"]),
                    (int)(reader["SalesPersonID"] == DBNull.Value ? 0 : reader["SalesPersonID"]),
                    (int)(reader["TerritoryID"] == DBNull.Value ? 0 : reader["TerritoryID"]),
                    (int)(reader["BillToAddressID"] == DBNull.Value ? 0 : reader["BillToAddressID"]),
                    (int)(reader["ShipToAddressID"] == DBNull.Value ? 0 : reader["ShipToAddressID"]),
                    (int)(reader["ShipMethodID"] == DBNull.Value ? 0 : reader["ShipMethodID"]),
                    (int)(reader["CreditCardID"] == DBNull.Value ? 0 : reader["CreditCardID"]),
                    reader["CreditCardApprovalCode"] as string,
                    (int)(reader["CurrencyRateID"] == DBNull.Value ? 0 : reader["CurrencyRateID"]),
                    reader["SubTotal"] == DBNull.Value ? 0 : (decimal)reader["SubTotal"],
                    reader["TaxAmt"] == DBNull.Value ? 0 : (decimal)reader["TaxAmt"],
                    reader["Freight"] == DBNull.Value ? 0 : (decimal)reader["Freight"],
                    reader["TotalDue"] == DBNull.Value ? 0 : (decimal)reader["TotalDue"],
                    reader["Comment"] as string,
                    reader["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)reader["rowguid"],
                    reader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ModifiedDate"]
                    );
                    ObjList.Add(ret);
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

        // Select1
        public List<SalesOrderHeader> SelectByStatusCustomerID(byte Status, int CustomerID)
        {
            // Same mapping and null-on-empty rule as SelectAll, filtered by Status and CustomerID
            // together in one procedure call.
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSelectByStatusCustomerID";

                // Both values are sent exactly as given, including 0, with no conversion to NULL
                // as the write methods apply.
                Cmd.Parameters.AddWithValue("@Status", Status);
                Cmd.Parameters.AddWithValue("@CustomerID", CustomerID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                List<SalesOrderHeader> ObjList = new List<SalesOrderHeader>();
                while (reader.Read())
                {
                    SalesOrderHeader ret = new SalesOrderHeader(
                    (int)(reader["SalesOrderID"] == DBNull.Value ? 0 : reader["SalesOrderID"]),
                    (byte)(reader["RevisionNumber"]),
                    reader["OrderDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["OrderDate"],
                    reader["DueDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["DueDate"],
                    reader["ShipDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ShipDate"],
                    (byte)(reader["Status"]),
                    (bool)(reader["OnlineOrderFlag"]),
                    reader["SalesOrderNumber"].ToString(),
                    reader["PurchaseOrderNumber"] as string,
                    reader["AccountNumber"] as string,
                    (int)(reader["CustomerID"] == DBNull.Value ? 0 : reader["CustomerID"]),
                    (int)(reader["ContactID"] == DBNull.Value ? 0 : reader["ContactID"]),
                    (int)(reader["SalesPersonID"] == DBNull.Value ? 0 : reader["SalesPersonID"]),
                    (int)(reader["TerritoryID"] == DBNull.Value ? 0 : reader["TerritoryID"]),
                    (int)(reader["BillToAddressID"] == DBNull.Value ? 0 : reader["BillToAddressID"]),
                    (int)(reader["ShipToAddressID"] == DBNull.Value ? 0 : reader["ShipToAddressID"]),
                    (int)(reader["ShipMethodID"] == DBNull.Value ? 0 : reader["ShipMethodID"]),
                    (int)(reader["CreditCardID"] == DBNull.Value ? 0 : reader["CreditCardID"]),
                    reader["CreditCardApprovalCode"] as string,
                    (int)(reader["CurrencyRateID"] == DBNull.Value ? 0 : reader["CurrencyRateID"]),
                    reader["SubTotal"] == DBNull.Value ? 0 : (decimal)reader["SubTotal"],
                    reader["TaxAmt"] == DBNull.Value ? 0 : (decimal)reader["TaxAmt"],
                    reader["Freight"] == DBNull.Value ? 0 : (decimal)reader["Freight"],
                    reader["TotalDue"] == DBNull.Value ? 0 : (decimal)reader["TotalDue"],
                    reader["Comment"] as string,
                    reader["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)reader["rowguid"],
                    reader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ModifiedDate"]
                    );
                    ObjList.Add(ret);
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

        // SelectWhere
        public List<SalesOrderHeader> SelectWhere(string whereExpression)
        {
            // Same mapping and null-on-empty rule as SelectAll, with rows chosen by
            // SalesOrderHeaderSelectWhere.
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSelectWhere";

                // whereExpression is passed unchanged as the single @whereExpression value, and
                // the procedure decides how it is applied. A null whereExpression becomes an
                // unsupplied parameter, since it is not converted to DBNull here.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;

                List<SalesOrderHeader> ObjList = new List<SalesOrderHeader>();
                while (reader.Read())
                {
                    SalesOrderHeader ret = new SalesOrderHeader(
                    (int)(reader["SalesOrderID"] == DBNull.Value ? 0 : reader["SalesOrderID"]),
                    (byte) reader["RevisionNumber"],
                    reader["OrderDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["OrderDate"],
                    reader["DueDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["DueDate"],
                    reader["ShipDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ShipDate"],
                    (byte)(reader["Status"]),
                    (bool)(reader["OnlineOrderFlag"]),
                    reader["SalesOrderNumber"].ToString(),
                    reader["PurchaseOrderNumber"] as string,
                    reader["AccountNumber"] as string,
                    (int)(reader["CustomerID"] == DBNull.Value ? 0 : reader["CustomerID"]),
                    (int)(reader["ContactID"] == DBNull.Value ? 0 : reader["ContactID"]),
                    (int)(reader["SalesPersonID"] == DBNull.Value ? 0 : reader["SalesPersonID"]),
                    (int)(reader["TerritoryID"] == DBNull.Value ? 0 : reader["TerritoryID"]),
                    (int)(reader["BillToAddressID"] == DBNull.Value ? 0 : reader["BillToAddressID"]),
                    (int)(reader["ShipToAddressID"] == DBNull.Value ? 0 : reader["ShipToAddressID"]),
                    (int)(reader["ShipMethodID"] == DBNull.Value ? 0 : reader["ShipMethodID"]),
                    (int)(reader["CreditCardID"] == DBNull.Value ? 0 : reader["CreditCardID"]),
                    reader["CreditCardApprovalCode"] as string,
                    (int)(reader["CurrencyRateID"] == DBNull.Value ? 0 : reader["CurrencyRateID"]),
                    reader["SubTotal"] == DBNull.Value ? 0 : (decimal)reader["SubTotal"],
                    reader["TaxAmt"] == DBNull.Value ? 0 : (decimal)reader["TaxAmt"],
                    reader["Freight"] == DBNull.Value ? 0 : (decimal)reader["Freight"],
                    reader["TotalDue"] == DBNull.Value ? 0 : (decimal)reader["TotalDue"],
                    reader["Comment"] as string,
                    reader["rowguid"] == DBNull.Value ? Guid.Empty : (Guid)reader["rowguid"],
                    reader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) reader["ModifiedDate"]
                    );
                    ObjList.Add(ret);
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



        // IsExist
        public bool IsExist(int SalesOrderID)
        {
            // Reuses SalesOrderHeaderSelect and only checks whether any row came back. Unlike the
            // other methods, it rethrows failures instead of recording them. It runs on whatever
            // connection the command holds, which is Cnn after the write methods' cleanup, so
            // inside InsertUpdate the check happens outside any transaction passed in.
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesOrderHeaderSelect";

                Cmd.Parameters.AddWithValue("@SalesOrderID", SalesOrderID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // HasRows answers the question without reading or converting any row, so the casts
                // that can fail in the select methods are not reached here.
                if (!reader.HasRows) return false;

                    return true;

            }
            catch (Exception ex)
            {
                // The exception reaches the caller; inside InsertUpdate it ends the whole batch
                // through the outer catch.
                throw ex;
            }
            finally
            {
                // Runs before the exception propagates, so a failed check still leaves Cnn closed.
                Cnn.Close();
            }
        }

        // InsertUpdate
        public int InsertUpdate(List<SalesOrderHeader> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Saves every changed object in ObjList, choosing Update when IsExist finds its
            // SalesOrderID and Insert otherwise. Returns the sum of rows affected by the saves
            // that did not fail. For example, three changed objects where an insert returns 1, an
            // update returns -1 and another update returns 1 give a result of 2, with one ErrorObj
            // added for the failed object.
            int iResult = 0;
            int TotalRecord = 0;
            try
            {
                foreach (SalesOrderHeader obj in ObjList)
                {
                    // Objects without changes are skipped without any database call. Each
                    // successful save clears HasChanges, so calling again with the same list only
                    // retries objects that failed or matched no row.
                    if (!obj.HasChanges) continue;
                    // An object whose SalesOrderID has no matching row, such as an id of 0, goes
                    // to Insert, which then stores the new key on the object.
                    if (IsExist(obj.SalesOrderID) == true)
                        iResult = Update(obj, UseTransaction, sqlTransaction);
                    else
                        iResult = Insert(obj, UseTransaction, sqlTransaction);

                    // -1 is the failure value of both Insert and Update. The ErrorSource and
                    // ErrorMessage they just set are copied into the list here, before the next
                    // object overwrites them.
                    if (iResult == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(obj, ErrorSource, ErrorMessage));
                    }
                    else
                    {
                        // An Update that returns 0 adds nothing and creates no list entry, so a
                        // row that matched nothing counts neither as saved nor as failed.
                        TotalRecord += iResult;
                    }
                }

                // Cleared even when some objects failed, so after this call per-object failures
                // are found only in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;

                return TotalRecord;
            }
            catch (Exception ex)
            {
                // Reached when ObjList is null or IsExist throws. Objects saved earlier in the
                // loop stay saved unless the caller rolls back the transaction it passed, and -1
                // replaces the partial total.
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
