/*
 * Reads and writes purchase order header rows through stored procedures, turning each result row
 * into a PurchaseOrderHeader and each object back into procedure parameters. One connection and
 * one command are created per controller and reused by every method, so each call first clears the
 * command's parameters and resets its type and text. The write methods restore the connection and
 * drop any transaction in their finally blocks so the next call starts clean. Apart from IsExist,
 * failures are not thrown: methods record the exception's source and message in the public error
 * fields and return -1, 0 or null, while a call that reaches the database without error clears
 * those fields. InsertUpdate ties the pieces together by using IsExist to choose between Update
 * and Insert for each changed object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace ElnoZa
{
    public class PurchaseOrderHeaderController
    {
        /// <summary>
        /// Shared by all calls on this instance. Every method rewrites the command's parameters, so
        /// calls on one controller must not overlap.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;


        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Created on the first failed object in InsertUpdate and appended to afterward. Nothing
        /// here clears it, so entries from earlier calls remain.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public PurchaseOrderHeaderController()
        {
            // The connection string is fixed here, so every controller instance targets the same
            // database with Windows integrated security.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }


        public int Insert(PurchaseOrderHeader PurchaseOrderHeaderObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // With a transaction, the command must run on the transaction's own connection;
                // otherwise the controller's own connection is used.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "PurchaseOrderHeaderInsert";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@RevisionNumber", PurchaseOrderHeaderObj.RevisionNumber);
                Cmd.Parameters.AddWithValue("@Status", PurchaseOrderHeaderObj.Status);
                Cmd.Parameters.AddWithValue("@EmployeeID", PurchaseOrderHeaderObj.EmployeeID);
                Cmd.Parameters.AddWithValue("@VendorID", PurchaseOrderHeaderObj.VendorID);
                Cmd.Parameters.AddWithValue("@ShipMethodID", PurchaseOrderHeaderObj.ShipMethodID);
                Cmd.Parameters.AddWithValue("@OrderDate", PurchaseOrderHeaderObj.OrderDate);
                // DateTime.MinValue marks an unset ship date and is sent as NULL. The object cast
                // lets both branches of the conditional share one type.
                Cmd.Parameters.AddWithValue("@ShipDate", PurchaseOrderHeaderObj.ShipDate == DateTime.MinValue ? (object)DBNull.Value : PurchaseOrderHeaderObj.ShipDate);
                Cmd.Parameters.AddWithValue("@SubTotal", PurchaseOrderHeaderObj.SubTotal);
                Cmd.Parameters.AddWithValue("@TaxAmt", PurchaseOrderHeaderObj.TaxAmt);
                Cmd.Parameters.AddWithValue("@Freight", PurchaseOrderHeaderObj.Freight);
                Cmd.Parameters.AddWithValue("@ModifiedDate", PurchaseOrderHeaderObj.ModifiedDate);
                // The procedure returns the new key through this output parameter, so the caller
                // does not supply PurchaseOrderID.
                Cmd.Parameters.Add("@PurchaseOrderID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;


                // Only the controller's own connection is opened here. If it is already open, it
                // is reused as is.
                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();
                // Assigning the key through the property raises HasChanges, so the flag is cleared
                // only after this line. If the output value comes back null, the cast throws and
                // the method returns -1.
                PurchaseOrderHeaderObj.PurchaseOrderID = (int)Cmd.Parameters["@PurchaseOrderID"].Value;

                // Clears the flag only when the procedure reports affected rows. With 0, the
                // object stays marked for a later save.
                if (Result > 0)
                    PurchaseOrderHeaderObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return Result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // -1 separates a failure from a count of affected rows, and InsertUpdate relies on
                // this value to log the object.
                return -1;
            }
            finally
            {
                // Restoring the connection and dropping the transaction keeps the next call from
                // running on a stale transaction. This includes the Select methods, which never
                // set Connection themselves.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        public int Update(PurchaseOrderHeader PurchaseOrderHeaderObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unchanged object is not sent, and 0 is returned without clearing the error fields
            // left by any earlier call.
            if (PurchaseOrderHeaderObj.HasChanges == false) return 0;
            int Result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "PurchaseOrderHeaderUpdate";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                
                Cmd.Parameters.AddWithValue("@PurchaseOrderID", PurchaseOrderHeaderObj.PurchaseOrderID);
                Cmd.Parameters.AddWithValue("@RevisionNumber", PurchaseOrderHeaderObj.RevisionNumber);
                Cmd.Parameters.AddWithValue("@Status", PurchaseOrderHeaderObj.Status);
                Cmd.Parameters.AddWithValue("@EmployeeID", PurchaseOrderHeaderObj.EmployeeID);
                Cmd.Parameters.AddWithValue("@VendorID", PurchaseOrderHeaderObj.VendorID);
                Cmd.Parameters.AddWithValue("@ShipMethodID", PurchaseOrderHeaderObj.ShipMethodID);
                Cmd.Parameters.AddWithValue("@OrderDate", PurchaseOrderHeaderObj.OrderDate);
                Cmd.Parameters.AddWithValue("@ShipDate", PurchaseOrderHeaderObj.ShipDate == DateTime.MinValue ? (object)DBNull.Value : PurchaseOrderHeaderObj.ShipDate);
                Cmd.Parameters.AddWithValue("@SubTotal", PurchaseOrderHeaderObj.SubTotal);
                Cmd.Parameters.AddWithValue("@TaxAmt", PurchaseOrderHeaderObj.TaxAmt);
                Cmd.Parameters.AddWithValue("@Freight", PurchaseOrderHeaderObj.Freight);
                Cmd.Parameters.AddWithValue("@TotalDue", PurchaseOrderHeaderObj.TotalDue);
                Cmd.Parameters.AddWithValue("@ModifiedDate", PurchaseOrderHeaderObj.ModifiedDate);


                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();

                // Only exactly one affected row counts as a successful update; any other count
                // leaves the object dirty.
                if (Result == 1)
                    PurchaseOrderHeaderObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;
                
                return Result;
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

        public int Delete(PurchaseOrderHeader PurchaseOrderHeaderObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "PurchaseOrderHeaderDelete";
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;
                // Only the key is sent; the object's other fields are not passed.
                Cmd.Parameters.AddWithValue("@PurchaseOrderID", PurchaseOrderHeaderObj.PurchaseOrderID);


                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                Result = Cmd.ExecuteNonQuery();

                // Exactly one deleted row clears the flag.
                if (Result == 1)
                    PurchaseOrderHeaderObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return Result;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // A failure returns 0 here, the same value as when no row matched, so callers must
                // check ErrorMessage to tell the two apart.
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
        /// Maps every row returned by the procedure into a new list. Objects come back with
        /// HasChanges false because they are built through the full constructor.
        /// </summary>
        public List<PurchaseOrderHeader> SelectAll()
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "PurchaseOrderHeaderSelectAll";

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                // With CloseConnection, closing the reader would also close the connection; here
                // the finally block's Cnn.Close ends both.
                SqlDataReader Reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                // An empty result returns null rather than an empty list and leaves the error
                // fields as the previous call set them.
                if (!Reader.HasRows) return null;

                List<PurchaseOrderHeader> PurchaseOrderHeaderList = new List<PurchaseOrderHeader>();

                while (Reader.Read())
                {
                    // Nullable columns map to 0 or DateTime.MinValue. RevisionNumber and Status
                    // are cast directly, so a NULL in either throws and the whole call returns
                    // null with the error fields set.
                    PurchaseOrderHeader PurchaseOrderHeaderObj = new PurchaseOrderHeader(
                        ((Reader["PurchaseOrderID"] == DBNull.Value) ? 0 : (int)Reader["PurchaseOrderID"]),
                        ((byte)Reader["RevisionNumber"]),
                        ((byte)Reader["Status"]),
                        ((Reader["EmployeeID"] == DBNull.Value) ? 0 : (int)Reader["EmployeeID"]),
                        ((Reader["VendorID"] == DBNull.Value) ? 0 : (int)Reader["VendorID"]),
                        ((Reader["ShipMethodID"] == DBNull.Value) ? 0 : (int)Reader["ShipMethodID"]),
                        ((Reader["OrderDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["OrderDate"]),
                        ((Reader["ShipDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ShipDate"]),
                        ((Reader["SubTotal"] == DBNull.Value) ? 0 : (decimal)Reader["SubTotal"]),
                        ((Reader["TaxAmt"] == DBNull.Value) ? 0 : (decimal)Reader["TaxAmt"]),
                        ((Reader["Freight"] == DBNull.Value) ? 0 : (decimal)Reader["Freight"]),
                        ((Reader["TotalDue"] == DBNull.Value) ? 0 : (decimal)Reader["TotalDue"]),
                        ((Reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ModifiedDate"])
                        );

                    PurchaseOrderHeaderList.Add(PurchaseOrderHeaderObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return PurchaseOrderHeaderList;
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
        /// Looks up by key through the same row mapping as SelectAll. It still returns a list, or
        /// null when no row matches or the query fails.
        /// </summary>
        public List<PurchaseOrderHeader> Select( 
            int PurchaseOrderID)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "PurchaseOrderHeaderSelect";

                Cmd.Parameters.AddWithValue("@PurchaseOrderID", PurchaseOrderID);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader Reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!Reader.HasRows) return null;

                List<PurchaseOrderHeader> PurchaseOrderHeaderList = new List<PurchaseOrderHeader>();

                while (Reader.Read())
                {
                    PurchaseOrderHeader PurchaseOrderHeaderObj = new PurchaseOrderHeader(
                        ((Reader["PurchaseOrderID"] == DBNull.Value) ? 0 : (int)Reader["PurchaseOrderID"]),
                        ((byte)Reader["RevisionNumber"]),
                        ((byte)Reader["Status"]),
                        ((Reader["EmployeeID"] == DBNull.Value) ? 0 : (int)Reader["EmployeeID"]),
                        ((Reader["VendorID"] == DBNull.Value) ? 0 : (int)Reader["VendorID"]),
                        ((Reader["ShipMethodID"] == DBNull.Value) ? 0 : (int)Reader["ShipMethodID"]),
                        ((Reader["OrderDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["OrderDate"]),
                        ((Reader["ShipDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ShipDate"]),
                        ((Reader["SubTotal"] == DBNull.Value) ? 0 : (decimal)Reader["SubTotal"]),
                        ((Reader["TaxAmt"] == DBNull.Value) ? 0 : (decimal)Reader["TaxAmt"]),
                        ((Reader["Freight"] == DBNull.Value) ? 0 : (decimal)Reader["Freight"]),
                        ((Reader["TotalDue"] == DBNull.Value) ? 0 : (decimal)Reader["TotalDue"]),
                        ((Reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ModifiedDate"])
                        );

                    PurchaseOrderHeaderList.Add(PurchaseOrderHeaderObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return PurchaseOrderHeaderList;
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
        /// The expression text is passed unchanged as a single parameter; the stored procedure
        /// decides how it filters rows.
        /// </summary>
        public List<PurchaseOrderHeader> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "PurchaseOrderHeaderSelectWhere";

                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader Reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!Reader.HasRows) return null;

                List<PurchaseOrderHeader> PurchaseOrderHeaderList = new List<PurchaseOrderHeader>();

                while (Reader.Read())
                {
                    PurchaseOrderHeader PurchaseOrderHeaderObj = new PurchaseOrderHeader(
                        ((Reader["PurchaseOrderID"] == DBNull.Value) ? 0 : (int)Reader["PurchaseOrderID"]),
                        ((byte)Reader["RevisionNumber"]),
                        ((byte)Reader["Status"]),
                        ((Reader["EmployeeID"] == DBNull.Value) ? 0 : (int)Reader["EmployeeID"]),
                        ((Reader["VendorID"] == DBNull.Value) ? 0 : (int)Reader["VendorID"]),
                        ((Reader["ShipMethodID"] == DBNull.Value) ? 0 : (int)Reader["ShipMethodID"]),
                        ((Reader["OrderDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["OrderDate"]),
                        ((Reader["ShipDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ShipDate"]),
                        ((Reader["SubTotal"] == DBNull.Value) ? 0 : (decimal)Reader["SubTotal"]),
                        ((Reader["TaxAmt"] == DBNull.Value) ? 0 : (decimal)Reader["TaxAmt"]),
                        ((Reader["Freight"] == DBNull.Value) ? 0 : (decimal)Reader["Freight"]),
                        ((Reader["TotalDue"] == DBNull.Value) ? 0 : (decimal)Reader["TotalDue"]),
                        ((Reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)Reader["ModifiedDate"])
                        );

                    PurchaseOrderHeaderList.Add(PurchaseOrderHeaderObj);
                }

                ErrorSource = null;
                ErrorMessage = null;

                return PurchaseOrderHeaderList;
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
        /// Reuses the single-row select procedure and only checks whether any row came back,
        /// without reading it. Unlike the other methods, it rethrows failures instead of recording
        /// them. It sets neither connection nor transaction, so it runs on whatever the write
        /// methods' finally blocks restored.
        /// </summary>
        public Boolean IsExist(int PurchaseOrderID)
        {
            try
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "PurchaseOrderHeaderSelect";

                Cmd.Parameters.AddWithValue("@PurchaseOrderID", PurchaseOrderID);

                if (Cnn.State != System.Data.ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader Reader = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                if (!Reader.HasRows) return false;

                return true;
            }
            catch (Exception ex)
            {
                // The exception reaches the caller; InsertUpdate catches it in its own handler and
                // stops processing the list.
                throw ex;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Saves each changed object by checking for its key and then updating or inserting,
        /// summing the affected-row counts. For example, take three objects: one is unchanged, one
        /// updates with a result of 1, and one insert fails with -1. The method returns 1 and adds
        /// one ErrorObj for the failed object.
        /// </summary>
        public int InsertUpdate(List<PurchaseOrderHeader> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Result = 0, EffectedRows = 0;
            try
            {
                foreach (PurchaseOrderHeader Obj in ObjList)
                {

                    // Unchanged objects are skipped before any database call, so they add nothing
                    // to the count.
                    if (!(Obj.HasChanges))
                        continue;

                    // If IsExist throws, the outer catch ends the loop and returns -1. Later
                    // objects stay unsaved and earlier saves stay in place.
                    if ((this.IsExist(Obj.PurchaseOrderID)))
                        Result = this.Update(Obj, UseTransaction, sqlTransaction);
                    else
                        Result = this.Insert(Obj, UseTransaction, sqlTransaction);

                    // A -1 from Insert or Update is logged with the error fields that call just
                    // set, and the loop continues with the next object.
                    if (Result == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ElnoZa.ErrorObj>();

                        InsertUpdateErrorList.Add(
                            new ErrorObj(Obj, ErrorSource, ErrorMessage));
                    }
                    else
                        EffectedRows += Result;
                }

                // The error fields are cleared even when some objects failed, so per-object
                // failures are reported only through InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;

                return EffectedRows;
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
