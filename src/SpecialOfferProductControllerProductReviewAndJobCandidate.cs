/*
 * Provides stored-procedure data access for special-offer product rows and product reviews, and
 * plain objects for product reviews and job candidates that record whether they were edited. Each
 * controller owns one connection and one reusable command. Every call clears the parameters, picks
 * a procedure, optionally joins a caller's transaction, runs, maps any rows to objects and
 * restores the command in its finally block. Property setters raise HasChanges, while constructors
 * and successful writes clear it. InsertUpdate skips unedited objects and uses IsExist to choose
 * between Update and Insert. Failures come back as -1, 0 or null with ErrorSource and ErrorMessage
 * filled, except in IsExist, which rethrows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ElnoZa
{
    #region SpecialOfferProductController
    /// <summary>
    /// SpecialOfferProduct Controller class.
    /// </summary>
    public class SpecialOfferProductController
    {
        /// <summary>
        /// The controller's own connection; each method opens it when needed and closes it in its
        /// finally block, so it is not left open between calls.
        /// </summary>
        SqlConnection Cnn;
        /// <summary>
        /// One command object shared by every method: each call overwrites its parameters, type,
        /// text and connection, so calls on the same controller instance must not overlap, for
        /// example from several threads.
        /// </summary>
        SqlCommand Cmd;
        /// <summary>
        /// Filled from the caught exception when a method fails and set to null after a successful
        /// call; read these after a -1, 0 or null result to see what went wrong.
        /// </summary>
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Stays null until InsertUpdate meets its first failing item; only InsertUpdate appends to
        /// it and nothing here clears it, so entries from earlier calls remain until the caller
        /// resets it.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        /// <summary>
        /// Sales.SpecialOfferProduct Constructor 
        /// </summary>
        public SpecialOfferProductController()
        {
            // Targets the local default SQL Server instance with Windows authentication; the
            // connection is only created here and is opened later by each method.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            // Binding the command to Cnn is the default state; the write methods point it at a
            // transaction's connection for one call and restore this binding in their finally
            // blocks.
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Insert Method.
        /// Insert a row in Sales.SpecialOfferProduct Table, return > 0 for success, - 1 for failure.
        /// </summary>
        public int Insert(SpecialOfferProduct SpecialOfferProductObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int insertedRows = 0;
            try
            {
                // Clearing first matters because the command is shared: parameters left over from
                // the previous call would otherwise be sent to this procedure as well.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // With UseTransaction the command runs on the transaction's connection; a null
                // sqlTransaction then throws here, the catch block records it and the method
                // returns -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SpecialOfferProductInsert";
                // A command that runs on a connection with a pending transaction must carry that
                // transaction, so this line and the connection choice above go together.
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferProductObj.SpecialOfferID);
                Cmd.Parameters.AddWithValue("@ProductID", SpecialOfferProductObj.ProductID);
                Cmd.Parameters.AddWithValue("@rowguid", SpecialOfferProductObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SpecialOfferProductObj.ModifiedDate);
                // Only Cnn is checked. In the transaction case the command uses the transaction's
                // connection, which is already open because the transaction was begun on it, and
                // Cnn is opened without being used by the command.
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                // The result is the affected-row count that the stored procedure reports, and it
                // is returned unchanged to the caller.
                insertedRows = Cmd.ExecuteNonQuery();
                // The edit flag is cleared only when a row was reported, so an insert that
                // affected nothing leaves the object marked for a later attempt.
                if (insertedRows > 0) SpecialOfferProductObj.HasChanges = false;
                // A successful call wipes the error text of any earlier failure, so the fields
                // always describe the most recent failing call.
                ErrorSource = null;
                ErrorMessage = null;
                return insertedRows;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                // -1 is the value InsertUpdate tests for when it decides whether an item failed.
                return -1;
            }
            finally
            {
                // Only Cnn is closed, so a caller's transaction connection stays open and the
                // transaction can still be committed or rolled back. Clearing Transaction and
                // restoring Connection matters because the select methods and IsExist never set
                // them themselves.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Update Method.
        /// Update a row in Sales.SpecialOfferProduct Table (Based primary key), return > 0 for success, - 1 for failure.
        /// </summary>
        public int Update(SpecialOfferProduct SpecialOfferProductObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unedited object returns 0 without a database call, which keeps "nothing to do"
            // apart from the -1 failure value.
            if (SpecialOfferProductObj.HasChanges == false) return 0;
            int updatedRows = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SpecialOfferProductUpdate";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;
                // All four values are sent; SpecialOfferID and ProductID together form the key
                // that the select and delete procedures take.
                Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferProductObj.SpecialOfferID);
                Cmd.Parameters.AddWithValue("@ProductID", SpecialOfferProductObj.ProductID);
                Cmd.Parameters.AddWithValue("@rowguid", SpecialOfferProductObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SpecialOfferProductObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                updatedRows = Cmd.ExecuteNonQuery();
                // The flag is cleared only for exactly one affected row; zero rows, for example
                // when no row has this key, leaves the object marked as changed.
                if (updatedRows == 1) SpecialOfferProductObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return updatedRows;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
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
        /// Delete Method.
        /// Delete a row in Sales.SpecialOfferProduct Table, return > 0 for success, 0 for failure.
        /// </summary>
        public int Delete(SpecialOfferProduct SpecialOfferProductObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int deletedRows = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SpecialOfferProductDelete";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;
                // Only the two key values are sent, so the row's other fields on the object play
                // no part in the delete.
                Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferProductObj.SpecialOfferID);
                Cmd.Parameters.AddWithValue("@ProductID", SpecialOfferProductObj.ProductID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                deletedRows = Cmd.ExecuteNonQuery();
                // The same exactly-one rule as Update: the flag clears only when a single row was
                // removed.
                if (deletedRows == 1) SpecialOfferProductObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return deletedRows;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                // Delete reports failure as 0, not -1, so a 0 result means either no matching row
                // (ErrorMessage null) or an exception (ErrorMessage set).
                return 0;
            }
            finally
            {
                // Restores the default command binding for the same reason as in Insert, so later
                // selects do not run on the caller's transaction connection.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// SelectAll Method.
        /// reads all rows in Sales.SpecialOfferProduct Table and Returns a List<SpecialOfferProduct>, null for failure.
        /// </summary>
        public List<SpecialOfferProduct> SelectAll()
        {
            try
            {
                // The select methods leave Cmd.Connection and Cmd.Transaction as the write
                // methods' finally blocks left them, which is Cnn with no transaction.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SpecialOfferProductSelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader;
                // With CloseConnection, closing the reader would also close Cnn; the finally block
                // closes Cnn anyway, which ends the reader's use as well.
                reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // An empty result returns null before the error fields are reset, so this null may
                // come with ErrorSource and ErrorMessage left from an earlier call; an empty table
                // never yields an empty list.
                if (!reader.HasRows) return null;
                List<SpecialOfferProduct> ObjList = new List<SpecialOfferProduct>();
                while (reader.Read())
                {
                    // NULL columns map to 0, Guid.Empty and DateTime.MinValue, so a NULL
                    // ModifiedDate comes back as DateTime.MinValue. The direct casts require the
                    // exact column types; any other type throws, and the catch returns null.
                    SpecialOfferProduct SpecialOfferProductObj = new SpecialOfferProduct((reader["SpecialOfferID"] == DBNull.Value) ? 0 : (int)reader["SpecialOfferID"],(reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],(reader["rowguid"] == DBNull.Value) ? Guid.Empty : (System.Guid)reader["rowguid"],(reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ModifiedDate"]);
                    ObjList.Add(SpecialOfferProductObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Select by Primary Key Method.
        /// Selects a row from Sales.SpecialOfferProduct Table (Based on primary key(s)) and Returns a List<SpecialOfferProduct>, null for failure.
        /// </summary>
        public List<SpecialOfferProduct> Select(int SpecialOfferID, int ProductID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SpecialOfferProductSelect";
                // Although the lookup is by key, the loop below adds every row the procedure
                // returns, so callers take the first element of the list.
                Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferID);
                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader;
                reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<SpecialOfferProduct> ObjList = new List<SpecialOfferProduct>();
                while (reader.Read())
                {
                    SpecialOfferProduct SpecialOfferProductObj = new SpecialOfferProduct((reader["SpecialOfferID"] == DBNull.Value) ? 0 : (int)reader["SpecialOfferID"],(reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],(reader["rowguid"] == DBNull.Value) ? Guid.Empty : (System.Guid)reader["rowguid"],(reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ModifiedDate"]);
                    ObjList.Add(SpecialOfferProductObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// SelectWhere Method.
        /// reads all rows based on whereExpression in Sales.SpecialOfferProduct Table and Returns a List<SpecialOfferProduct>, null for failure.
        /// </summary>
        public List<SpecialOfferProduct> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SpecialOfferProductSelectWhere";
                // The expression travels as one parameter value; how it filters rows is decided
                // entirely inside the stored procedure.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader;
                reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<SpecialOfferProduct> ObjList = new List<SpecialOfferProduct>();
                while (reader.Read())
                {
                    SpecialOfferProduct SpecialOfferProductObj = new SpecialOfferProduct((reader["SpecialOfferID"] == DBNull.Value) ? 0 : (int)reader["SpecialOfferID"],(reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],(reader["rowguid"] == DBNull.Value) ? Guid.Empty : (System.Guid)reader["rowguid"],(reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ModifiedDate"]);
                    ObjList.Add(SpecialOfferProductObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// IsExist Method.
        /// Is record exist in Sales.SpecialOfferProduct Table (Based primary key), return true if it exists, false otherwise.
        /// </summary>
        public bool IsExist(int SpecialOfferID, int ProductID)
        {
            try
            {
                // Reuses the key-lookup procedure and only checks whether any row came back,
                // without reading columns or building objects.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SpecialOfferProductSelect";
                Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferID);
                Cmd.Parameters.AddWithValue("@ProductID", ProductID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader;
                reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // The reader is never read; the finally block closes Cnn, which also ends the open
                // reader.
                if (!reader.HasRows) return false;
                return true;
            }
            catch (Exception Exc)
            {
                // Unlike the other methods, IsExist leaves ErrorSource and ErrorMessage untouched
                // and lets the exception propagate, so inside InsertUpdate it lands in that
                // method's catch block.
                throw Exc;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// InsertUpdate Method.
        /// receives List<T> and check if the row to insert is exist in the database it will call the update method, otherwise it will call the insert method, return > 0 for success, - 1 for failure.
        /// InsertUpdateErrorList will contain the list of errors. So check its status before you commit.
        /// </summary>
        public int InsertUpdate(List<SpecialOfferProduct> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // insertUpdateResult holds the result of the latest Insert or Update, and totalResult
            // sums the results of the items that did not fail.
            int insertUpdateResult = 0;
            int totalResult = 0;
            try
            {
                // A null list throws when the loop starts, which the catch below turns into a -1
                // result.
                foreach (SpecialOfferProduct item in ObjList)
                {
                    // Unedited items are skipped before any database work, including the existence
                    // check.
                    if (!item.HasChanges) continue;
                    // IsExist runs on Cnn outside any transaction, while the Update or Insert that
                    // follows runs inside sqlTransaction when one is given.
                    if (IsExist(item.SpecialOfferID, item.ProductID)) insertUpdateResult = Update(item, UseTransaction, sqlTransaction);
                    else insertUpdateResult = Insert(item, UseTransaction, sqlTransaction);
                    // Only -1 counts as failure. For example, three edited items where an update
                    // affects 1 row, a second update affects 0 rows and an insert fails give a
                    // total of 1 and one new ErrorObj.
                    if (insertUpdateResult == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        // The error record captures the fields that the failing Insert or Update
                        // has just set, before the next item overwrites them.
                        InsertUpdateErrorList.Add(new ErrorObj(item, ErrorSource, ErrorMessage));
                    }
                    else totalResult += insertUpdateResult;
                }
                // The error fields are cleared even when the error list gained entries, so
                // per-item failures must be read from InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return totalResult;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                // Reaching here means the loop stopped at one item; items written before it stay
                // written, or stay pending in the caller's transaction until it is committed or
                // rolled back.
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
    #endregion

    #region ProductReview POCO
    /// <summary>
    /// ProductReview POCO class.
    /// </summary>
    public class ProductReview
    {
        /// <summary>
        /// Backing fields for the review's columns; only the public property setters mark
        /// _HasChanges.
        /// </summary>
        private int _ProductReviewID;
        private int _ProductID;
        private string _ReviewerName;
        private System.DateTime _ReviewDate;
        private string _EmailAddress;
        private int _Rating;
        private string _Comments;
        private System.DateTime _ModifiedDate;
        private bool _HasChanges;

        /// <summary>
        /// ProductReview Constructor 
        /// </summary>
        public ProductReview()
        {
            // A new empty review starts as unedited; setting any property afterwards marks it as
            // changed.
            _HasChanges = false;
        }

        /// <summary>
        /// Assigns the fields directly instead of going through the setters, so a review built from
        /// a database row, as the controller's selects do, starts with HasChanges false.
        /// </summary>
        public ProductReview(int ProductReviewID, int ProductID, string ReviewerName, System.DateTime ReviewDate, string EmailAddress, int Rating, string Comments, System.DateTime ModifiedDate)
        {
            _ProductReviewID = ProductReviewID;
            _ProductID = ProductID;
            _ReviewerName = ReviewerName;
            _ReviewDate = ReviewDate;
            _EmailAddress = EmailAddress;
            _Rating = Rating;
            _Comments = Comments;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Only the ID is set; the other fields keep their defaults: 0 for numbers, null for
        /// strings and DateTime.MinValue for dates.
        /// </summary>
        public ProductReview(int ProductReviewID)
        {
            _ProductReviewID = ProductReviewID;
            _HasChanges = false;
        }
        #region Public Properties

        public int ProductReviewID
        {
            get { return _ProductReviewID; }
            // Every setter marks the object as changed even when the new value equals the old one;
            // setting Rating from 5 to 5 still makes InsertUpdate write the row.
            set { _ProductReviewID = value; _HasChanges = true; }
        }
        public int ProductID
        {
            get { return _ProductID; }
            set { _ProductID = value; _HasChanges = true; }
        }
        public string ReviewerName
        {
            get { return _ReviewerName; }
            set { _ReviewerName = value; _HasChanges = true; }
        }
        public System.DateTime ReviewDate
        {
            get { return _ReviewDate; }
            set { _ReviewDate = value; _HasChanges = true; }
        }
        public string EmailAddress
        {
            get { return _EmailAddress; }
            set { _EmailAddress = value; _HasChanges = true; }
        }
        public int Rating
        {
            get { return _Rating; }
            set { _Rating = value; _HasChanges = true; }
        }
        public string Comments
        {
            get { return _Comments; }
            set { _Comments = value; _HasChanges = true; }
        }
        public System.DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; _HasChanges = true; }
        }

        /// <summary>
        /// ProductReview HasChanges.
        /// </summary>
        public Boolean HasChanges
        {
            // Writes the flag alone without touching any column value; the controller uses this to
            // clear the mark after a successful write.
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
        #endregion
    } // end of ProductReview POCO class
    #endregion
    #region ProductReviewController
    /// <summary>
    /// ProductReview Controller class.
    /// </summary>
    public class ProductReviewController
    {
        /// <summary>
        /// Like the other controller, it keeps its own connection and its own shared command, so
        /// each calls on a separate connection.
        /// </summary>
        SqlConnection Cnn;
        SqlCommand Cmd;
        public string ErrorSource;
        public string ErrorMessage;
        /// <summary>
        /// Gets appended to only by this controller's InsertUpdate and is never cleared here.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        /// <summary>
        /// Production.ProductReview Constructor 
        /// </summary>
        public ProductReviewController()
        {
            // Uses the same connection string as SpecialOfferProductController but a separate
            // SqlConnection instance.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }

        /// <summary>
        /// Insert Method.
        /// Insert a row in Production.ProductReview Table, return > 0 for success, - 1 for failure.
        /// </summary>
        public int Insert(ProductReview ProductReviewObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int insertedRows = 0;
            try
            {
                // Cleared first because the shared command would otherwise carry the previous
                // call's parameters, including the output parameter added below.
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // A null sqlTransaction with UseTransaction set throws here, and the catch block
                // turns it into -1.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductReviewInsert";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;
                // ProductReviewID is not sent as an input here; it comes back through the output
                // parameter declared below.
                Cmd.Parameters.AddWithValue("@ProductID", ProductReviewObj.ProductID);
                // A null string is sent as DBNull.Value, because a parameter whose Value is null
                // is treated as not supplied and the procedure would reject the call.
                Cmd.Parameters.AddWithValue("@ReviewerName", (ProductReviewObj.ReviewerName == null) ? (object)DBNull.Value : ProductReviewObj.ReviewerName);
                Cmd.Parameters.AddWithValue("@ReviewDate", ProductReviewObj.ReviewDate);
                Cmd.Parameters.AddWithValue("@EmailAddress", (ProductReviewObj.EmailAddress == null) ? (object)DBNull.Value : ProductReviewObj.EmailAddress);
                Cmd.Parameters.AddWithValue("@Rating", ProductReviewObj.Rating);
                Cmd.Parameters.AddWithValue("@Comments", (ProductReviewObj.Comments == null) ? (object)DBNull.Value : ProductReviewObj.Comments);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductReviewObj.ModifiedDate);
                // Declared as Int with Output direction so that the new key can be read from the
                // parameter after the procedure runs.
                Cmd.Parameters.Add("@ProductReviewID", SqlDbType.Int).Direction = ParameterDirection.Output;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                insertedRows = Cmd.ExecuteNonQuery();
                // Assigning through the property setter marks the object as changed, so the next
                // line must come after it; if the procedure leaves the output NULL, the cast
                // throws and the method returns -1 through the catch.
                ProductReviewObj.ProductReviewID = (int)Cmd.Parameters["@ProductReviewID"].Value;
                // Clears the mark that the ID assignment just set, leaving a successfully inserted
                // review unedited with its new key filled in.
                if (insertedRows > 0) ProductReviewObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return insertedRows;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                return -1;
            }
            finally
            {
                // Closes only Cnn and restores the default binding, so a caller's transaction
                // stays usable and later selects run without it.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        /// <summary>
        /// Update Method.
        /// Update a row in Production.ProductReview Table (Based primary key), return > 0 for success, - 1 for failure.
        /// </summary>
        public int Update(ProductReview ProductReviewObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An unedited review returns 0 with no database call, separate from the -1 failure
            // value.
            if (ProductReviewObj.HasChanges == false) return 0;
            int updatedRows = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductReviewUpdate";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;
                // The review's ID is sent as an input here, unlike in Insert, because it names the
                // row to change.
                Cmd.Parameters.AddWithValue("@ProductReviewID", ProductReviewObj.ProductReviewID);
                Cmd.Parameters.AddWithValue("@ProductID", ProductReviewObj.ProductID);
                Cmd.Parameters.AddWithValue("@ReviewerName", (ProductReviewObj.ReviewerName == null) ? (object)DBNull.Value : ProductReviewObj.ReviewerName);
                Cmd.Parameters.AddWithValue("@ReviewDate", ProductReviewObj.ReviewDate);
                Cmd.Parameters.AddWithValue("@EmailAddress", (ProductReviewObj.EmailAddress == null) ? (object)DBNull.Value : ProductReviewObj.EmailAddress);
                Cmd.Parameters.AddWithValue("@Rating", ProductReviewObj.Rating);
                Cmd.Parameters.AddWithValue("@Comments", (ProductReviewObj.Comments == null) ? (object)DBNull.Value : ProductReviewObj.Comments);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ProductReviewObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                updatedRows = Cmd.ExecuteNonQuery();
                // The flag is cleared only when exactly one row changed; no matching ID leaves the
                // review marked for another attempt.
                if (updatedRows == 1) ProductReviewObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return updatedRows;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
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
        /// Delete Method.
        /// Delete a row in Production.ProductReview Table, return > 0 for success, 0 for failure.
        /// </summary>
        public int Delete(ProductReview ProductReviewObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int deletedRows = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ProductReviewDelete";
                if (UseTransaction == true) Cmd.Transaction = sqlTransaction;
                // Only the ID is sent; the review's other values are ignored by the delete.
                Cmd.Parameters.AddWithValue("@ProductReviewID", ProductReviewObj.ProductReviewID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                deletedRows = Cmd.ExecuteNonQuery();
                if (deletedRows == 1) ProductReviewObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return deletedRows;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                // Failure is reported as 0 here, the same value as deleting no row, so check
                // ErrorMessage to tell the two apart.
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
        /// SelectAll Method.
        /// reads all rows in Production.ProductReview Table and Returns a List<ProductReview>, null for failure.
        /// </summary>
        public List<ProductReview> SelectAll()
        {
            try
            {
                // The select methods rely on the command being bound to Cnn without a transaction,
                // as the write methods leave it.
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductReviewSelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader;
                reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // No rows returns null before the error fields are cleared, the same value a
                // failed query returns.
                if (!reader.HasRows) return null;
                List<ProductReview> ObjList = new List<ProductReview>();
                while (reader.Read())
                {
                    // ReviewerName and EmailAddress go through ToString, so NULL becomes an empty
                    // string, while Comments uses as string, so NULL stays null. Saving the review
                    // back then writes NULL only for Comments and empty strings for the other two.
                    ProductReview ProductReviewObj = new ProductReview((reader["ProductReviewID"] == DBNull.Value) ? 0 : (int)reader["ProductReviewID"],(reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],reader["ReviewerName"].ToString(),(reader["ReviewDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ReviewDate"],reader["EmailAddress"].ToString(),(reader["Rating"] == DBNull.Value) ? 0 : (int)reader["Rating"],reader["Comments"] as string,(reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ModifiedDate"]);
                    ObjList.Add(ProductReviewObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// Select by Primary Key Method.
        /// Selects a row from Production.ProductReview Table (Based on primary key(s)) and Returns a List<ProductReview>, null for failure.
        /// </summary>
        public List<ProductReview> Select(int ProductReviewID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductReviewSelect";
                // Lookup by the single key column; the loop still adds every row the procedure
                // returns.
                Cmd.Parameters.AddWithValue("@ProductReviewID", ProductReviewID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader;
                reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<ProductReview> ObjList = new List<ProductReview>();
                while (reader.Read())
                {
                    ProductReview ProductReviewObj = new ProductReview((reader["ProductReviewID"] == DBNull.Value) ? 0 : (int)reader["ProductReviewID"],(reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],reader["ReviewerName"].ToString(),(reader["ReviewDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ReviewDate"],reader["EmailAddress"].ToString(),(reader["Rating"] == DBNull.Value) ? 0 : (int)reader["Rating"],reader["Comments"] as string,(reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ModifiedDate"]);
                    ObjList.Add(ProductReviewObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// SelectWhere Method.
        /// reads all rows based on whereExpression in Production.ProductReview Table and Returns a List<ProductReview>, null for failure.
        /// </summary>
        public List<ProductReview> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ProductReviewSelectWhere";
                // The filter text is passed as one parameter value; the procedure alone decides
                // how it is applied.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader;
                reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<ProductReview> ObjList = new List<ProductReview>();
                while (reader.Read())
                {
                    ProductReview ProductReviewObj = new ProductReview((reader["ProductReviewID"] == DBNull.Value) ? 0 : (int)reader["ProductReviewID"],(reader["ProductID"] == DBNull.Value) ? 0 : (int)reader["ProductID"],reader["ReviewerName"].ToString(),(reader["ReviewDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ReviewDate"],reader["EmailAddress"].ToString(),(reader["Rating"] == DBNull.Value) ? 0 : (int)reader["Rating"],reader["Comments"] as string,(reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (System.DateTime)reader["ModifiedDate"]);
                    ObjList.Add(ProductReviewObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return ObjList;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                return null;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// IsExist Method.
        /// Is record exist in Production.ProductReview Table (Based primary key), return true if it exists, false otherwise.
        /// </summary>
        public bool IsExist(int ProductReviewID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                // Only tests for the presence of rows from the key-lookup procedure and builds no
                // objects.
                Cmd.CommandText = "ProductReviewSelect";
                Cmd.Parameters.AddWithValue("@ProductReviewID", ProductReviewID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader;
                reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return false;
                return true;
            }
            catch (Exception Exc)
            {
                // Exceptions are rethrown instead of being recorded, so a failed check inside
                // InsertUpdate ends that whole call with -1.
                throw Exc;
            }
            finally
            {
                Cnn.Close();
            }
        }

        /// <summary>
        /// InsertUpdate Method.
        /// receives List<T> and check if the row to insert is exist in the database it will call the update method, otherwise it will call the insert method, return > 0 for success, - 1 for failure.
        /// InsertUpdateErrorList will contain the list of errors. So check its status before you commit.
        /// </summary>
        public int InsertUpdate(List<ProductReview> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int insertUpdateResult = 0;
            int totalResult = 0;
            try
            {
                // A null list throws as the loop starts and is reported as -1 by the catch below.
                foreach (ProductReview item in ObjList)
                {
                    // Reviews created through a constructor and never edited are skipped, so only
                    // changed or newly set-up reviews are written.
                    if (!item.HasChanges) continue;
                    // A new review whose ID is still 0 goes to Insert unless a row with ID 0
                    // exists, in which case it would be updated instead.
                    if (IsExist(item.ProductReviewID)) insertUpdateResult = Update(item, UseTransaction, sqlTransaction);
                    else insertUpdateResult = Insert(item, UseTransaction, sqlTransaction);
                    // Zero results, for example an update that found no row, are added to the
                    // total rather than recorded as errors.
                    if (insertUpdateResult == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        // Captures the error fields that the failing call just set, before the
                        // next item can overwrite them.
                        InsertUpdateErrorList.Add(new ErrorObj(item, ErrorSource, ErrorMessage));
                    }
                    else totalResult += insertUpdateResult;
                }
                // The error fields are cleared even when some items failed; those failures are
                // only in InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return totalResult;
            }
            catch (Exception Exc)
            {
                ErrorSource = Exc.Source;
                ErrorMessage = Exc.Message;
                // -1 means the loop stopped partway; reviews handled before the failure keep their
                // written state and cleared flags.
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
        }
    }
    #endregion

    #region JobCandidate POCO
    /// <summary>
    /// JobCandidate POCO class.
    /// </summary>
    public class JobCandidate
    {
        /// <summary>
        /// Backing fields for the candidate's columns; only the property setters set _HasChanges.
        /// </summary>
        private int _JobCandidateID;
        private int _EmployeeID;
        private string _Resume;
        private System.DateTime _ModifiedDate;
        private bool _HasChanges;

        /// <summary>
        /// JobCandidate Constructor 
        /// </summary>
        public JobCandidate()
        {
            // An empty candidate starts unedited and becomes marked as changed once any property
            // is set.
            _HasChanges = false;
        }

        /// <summary>
        /// Fields are assigned directly, so a candidate built from stored values starts with
        /// HasChanges false.
        /// </summary>
        public JobCandidate(int JobCandidateID, int EmployeeID, string Resume, System.DateTime ModifiedDate)
        {
            _JobCandidateID = JobCandidateID;
            _EmployeeID = EmployeeID;
            _Resume = Resume;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Only the ID is set; EmployeeID stays 0, Resume stays null and ModifiedDate stays
        /// DateTime.MinValue.
        /// </summary>
        public JobCandidate(int JobCandidateID)
        {
            _JobCandidateID = JobCandidateID;
            _HasChanges = false;
        }
        #region Public Properties

        public int JobCandidateID
        {
            get { return _JobCandidateID; }
            // Marks the candidate as changed on every assignment, including one that writes the
            // same value again.
            set { _JobCandidateID = value; _HasChanges = true; }
        }
        public int EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; _HasChanges = true; }
        }
        public string Resume
        {
            get { return _Resume; }
            set { _Resume = value; _HasChanges = true; }
        }
        public System.DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; _HasChanges = true; }
        }

        /// <summary>
        /// JobCandidate HasChanges.
        /// </summary>
        public Boolean HasChanges
        {
            // Sets the flag directly, so code that saves a candidate can clear the mark without
            // altering any column value.
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
        #endregion
    } // end of JobCandidate POCO class
    #endregion
}
