/*
 * Holds one sales territory row in memory with a dirty flag and moves such rows to and from the
 * database through stored procedures. Every property setter on the entity marks it changed, the
 * constructors leave it unchanged, and the controller clears the flag after a successful write.
 * That flag is how InsertUpdate picks the objects that still need saving. The controller shares
 * one connection and one command across its methods, lets writes join a caller's transaction, and
 * reports failures through ErrorSource, ErrorMessage and sentinel returns. New rows get their
 * TerritoryID from an output parameter of the insert procedure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ElnoZa
{
    /// <summary>
    /// The fields mirror the columns the controller reads; string fields may hold null, and the
    /// controller sends null strings as DBNull.
    /// </summary>
    public class SalesTerritory
    {
        // Fields
        private int _TerritoryID;
        private String _Name;
        private String _CountryRegionCode;
        private String _Group;
        private decimal _SalesYTD;
        private decimal _SalesLastYear;
        private decimal _CostYTD;
        private decimal _CostLastYear;
        private Guid _rowguid;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Becomes true whenever a property setter runs; only the HasChanges setter and the
        /// constructors set it to false.
        /// </summary>
        private Boolean _HasChanges;

        /// <summary>
        /// Leaves every field at its default, including TerritoryID 0, which InsertUpdate looks up
        /// with IsExist before deciding to insert.
        /// </summary>
        public SalesTerritory()
        {
            _HasChanges = false;
        }
        /// <summary>
        /// The read methods use this to build objects from rows, so freshly loaded objects start
        /// unchanged and InsertUpdate skips them until they are edited.
        /// </summary>
        public SalesTerritory(int TerritoryID, string Name, string CountryRegionCode, string Group, decimal SalesYTD, decimal SalesLastYear, decimal CostYTD, decimal CostLastYear, Guid rowguid, DateTime ModifiedDate)
        {
            _TerritoryID = TerritoryID;
            _Name = Name;
            _CountryRegionCode = CountryRegionCode;
            _Group = Group;
            _SalesYTD = SalesYTD;
            _SalesLastYear = SalesLastYear;
            _CostYTD = CostYTD;
            _CostLastYear = CostLastYear;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Sets only the key; Delete reads nothing else, so an object built this way is enough for
        /// it.
        /// </summary>
        public SalesTerritory(int TerritoryID)
        {
            _TerritoryID = TerritoryID;
            _HasChanges = false;
        }


        // Properties
        public int TerritoryID 
        {
            get { return _TerritoryID; }
            // Assigning the key also marks the object changed, which matters in Insert, where the
            // generated ID is written back through this setter.
            set { _TerritoryID = value; _HasChanges = true; }
        }
        public string Name 
        {
            get { return _Name; }
            // Assigning the current value again still marks the object changed, since no
            // comparison is made.
            set { _Name = value; _HasChanges = true; }
        }
        public string CountryRegionCode 
        {
            get { return _CountryRegionCode; }
            set { _CountryRegionCode = value; _HasChanges = true; }
        }
        public string Group 
        {
            get { return _Group; }
            set { _Group = value; _HasChanges = true; }
        }
        public decimal SalesYTD 
        {
            get { return _SalesYTD; }
            set { _SalesYTD = value; _HasChanges = true; }
        }
        public decimal SalesLastYear 
        {
            get { return _SalesLastYear; }
            set { _SalesLastYear = value; _HasChanges = true; }
        }
        public decimal CostYTD 
        {
            get { return _CostYTD; }
            set { _CostYTD = value; _HasChanges = true; }
        }
        public decimal CostLastYear 
        {
            get { return _CostLastYear; }
            set { _CostLastYear = value; _HasChanges = true; }
        }
        public Guid rowguid 
        {
            get { return _rowguid; }
            set { _rowguid = value; _HasChanges = true; }
        }
        public DateTime ModifiedDate 
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; _HasChanges = true; }
        }

        public Boolean HasChanges 
        {
            get { return _HasChanges; }
            // Plain assignment with no side effect; the controller uses it to mark an object as
            // saved.
            set { _HasChanges = value; }
        }
    }

    /// <summary>
    /// Uses the same single-command design as ProductDocumentController: calls on one instance must
    /// not overlap, and each method rebuilds the command's text and parameters.
    /// </summary>
    public class SalesTerritoryController
    {
        private SqlConnection Cnn;
        private SqlCommand Cmd;
        public String ErrorSource;
        public String ErrorMessage;
        /// <summary>
        /// Filled lazily by InsertUpdate with one ErrorObj per failed item and never cleared in
        /// this class.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public SalesTerritoryController()
        {
            // The connection is created closed; each method opens it when needed.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        /// <summary>
        /// Sends every column except TerritoryID and reads the new ID back from the output
        /// parameter. Returns the affected row count, or -1 with the error fields set if anything
        /// throws.
        /// </summary>
        public int Insert(SalesTerritory SalesTerritoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Effected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // Within a transaction the command must run on the transaction's connection; the
                // finally block then restores Cnn and clears Transaction so later reads on this
                // shared command are not bound to it.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesTerritoryInsert";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                // Null strings are sent as DBNull.Value because a parameter whose value is plain
                // null counts as not supplied, while DBNull.Value sends SQL NULL.
                Cmd.Parameters.AddWithValue("@Name", (SalesTerritoryObj.Name != null) ? SalesTerritoryObj.Name : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CountryRegionCode", (SalesTerritoryObj.CountryRegionCode != null) ? SalesTerritoryObj.CountryRegionCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Group", (SalesTerritoryObj.Group != null) ? SalesTerritoryObj.Group : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@SalesYTD", SalesTerritoryObj.SalesYTD);
                Cmd.Parameters.AddWithValue("@SalesLastYear", SalesTerritoryObj.SalesLastYear);
                Cmd.Parameters.AddWithValue("@CostYTD", SalesTerritoryObj.CostYTD);
                Cmd.Parameters.AddWithValue("@CostLastYear", SalesTerritoryObj.CostLastYear);
                Cmd.Parameters.AddWithValue("@rowguid", SalesTerritoryObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesTerritoryObj.ModifiedDate);
                // Declared as an Int output parameter so the procedure can hand back the generated
                // key.
                Cmd.Parameters.Add("@TerritoryID", SqlDbType.Int).Direction = ParameterDirection.Output;
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Effected = Cmd.ExecuteNonQuery();
                // If the procedure leaves the output NULL, the cast throws and the method returns
                // -1 through the catch. Assigning through the property sets HasChanges, so the
                // next line must run after this one for a saved object to end unchanged.
                SalesTerritoryObj.TerritoryID = (int)Cmd.Parameters["@TerritoryID"].Value;
                // Insert accepts any positive count here, while Update and Delete require exactly
                // one row.
                if (Effected > 0) SalesTerritoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return Effected;
            }
            catch (Exception e) 
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally { Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
        }
        /// <summary>
        /// Skips objects not marked changed and returns 0 without touching the database or the
        /// error fields. TerritoryID selects the row, and every other column is overwritten with
        /// the object's current values.
        /// </summary>
        public int Update(SalesTerritory SalesTerritoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!SalesTerritoryObj.HasChanges) return 0;
            int Effected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesTerritoryUpdate";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@TerritoryID", SalesTerritoryObj.TerritoryID);
                Cmd.Parameters.AddWithValue("@Name", (SalesTerritoryObj.Name != null) ? SalesTerritoryObj.Name : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@CountryRegionCode", (SalesTerritoryObj.CountryRegionCode != null) ? SalesTerritoryObj.CountryRegionCode : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@Group", (SalesTerritoryObj.Group != null) ? SalesTerritoryObj.Group : (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@SalesYTD", SalesTerritoryObj.SalesYTD);
                Cmd.Parameters.AddWithValue("@SalesLastYear", SalesTerritoryObj.SalesLastYear);
                Cmd.Parameters.AddWithValue("@CostYTD", SalesTerritoryObj.CostYTD);
                Cmd.Parameters.AddWithValue("@CostLastYear", SalesTerritoryObj.CostLastYear);
                Cmd.Parameters.AddWithValue("@rowguid", SalesTerritoryObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate", SalesTerritoryObj.ModifiedDate);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Effected = Cmd.ExecuteNonQuery();
                // Exactly one affected row clears the flag; any other count leaves the object
                // marked changed.
                if (Effected == 1) SalesTerritoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return Effected;
            }
            catch (Exception e) 
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally { Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
        }
        /// <summary>
        /// Identifies the row by TerritoryID alone. On failure this returns 0 rather than -1, the
        /// same as when no row matched; a non-null ErrorMessage separates the two.
        /// </summary>
        public int Delete(SalesTerritory SalesTerritoryObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Effected = 0;
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "SalesTerritoryDelete";
                if (UseTransaction) Cmd.Transaction = sqlTransaction;
                Cmd.Parameters.AddWithValue("@TerritoryID", SalesTerritoryObj.TerritoryID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                Effected = Cmd.ExecuteNonQuery();
                if (Effected == 1) SalesTerritoryObj.HasChanges = false;
                ErrorSource = null;
                ErrorMessage = null;
                return Effected;
            }
            catch (Exception e) 
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return 0;
            }
            finally { Cnn.Close(); Cmd.Transaction = null; Cmd.Connection = Cnn; }
        }
        /// <summary>
        /// Returns null both when there are no rows and on failure; ErrorMessage is null only in
        /// the first case.
        /// </summary>
        public List<SalesTerritory> SelectAll()
        {
                 
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTerritorySelectAll";
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                // CloseConnection closes the connection together with the reader, and the finally
                // block also closes Cnn on every path.
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<SalesTerritory> SalesTerritoryList = new List<SalesTerritory>();
                while (reader.Read())
                {
                    // String columns go through ToString, so a NULL Name, CountryRegionCode or
                    // Group arrives as an empty string rather than null, and a later Update writes
                    // that empty string instead of NULL. Numeric NULLs become 0, a NULL rowguid
                    // becomes Guid.Empty and a NULL date becomes DateTime.MinValue.
                    SalesTerritory SalesTerritoryObj = new SalesTerritory ((reader["TerritoryID"] == DBNull.Value) ? 0 : (int)reader["TerritoryID"],
                        (reader["Name"].ToString()),
                        (reader["CountryRegionCode"].ToString()),
                        (reader["Group"].ToString()),
                        (reader["SalesYTD"] == DBNull.Value) ? 0 : (decimal)reader["SalesYTD"],
                        (reader["SalesLastYear"] == DBNull.Value) ? 0 : (decimal)reader["SalesLastYear"],
                        (reader["CostYTD"] == DBNull.Value) ? 0 : (decimal)reader["CostYTD"],
                        (reader["CostLastYear"] == DBNull.Value) ? 0 : (decimal)reader["CostLastYear"],
                        (reader["rowguid"] == DBNull.Value) ? Guid.Empty : (Guid)reader["rowguid"],
                        (reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    SalesTerritoryList.Add(SalesTerritoryObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return SalesTerritoryList;
            }
            catch (Exception e)  
            {
                ErrorSource = e.Source;
                ErrorMessage= e.Message ;
                return null;
            }
            finally { Cnn.Close(); }
        }
        /// <summary>
        /// Uses the same procedure as IsExist and returns the rows as a list, or null on no match
        /// or on failure.
        /// </summary>
        public List<SalesTerritory> Select(int TerritoryID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTerritorySelect";
                Cmd.Parameters.AddWithValue("@TerritoryID", TerritoryID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<SalesTerritory> SalesTerritoryList = new List<SalesTerritory>();
                while (reader.Read())
                {
                    SalesTerritory SalesTerritoryObj = new SalesTerritory ((reader["TerritoryID"] == DBNull.Value) ? 0 : (int)reader["TerritoryID"],
                        (reader["Name"].ToString()),
                        (reader["CountryRegionCode"].ToString()),
                        (reader["Group"].ToString()),
                        (reader["SalesYTD"] == DBNull.Value) ? 0 : (decimal)reader["SalesYTD"],
                        (reader["SalesLastYear"] == DBNull.Value) ? 0 : (decimal)reader["SalesLastYear"],
                        (reader["CostYTD"] == DBNull.Value) ? 0 : (decimal)reader["CostYTD"],
                        (reader["CostLastYear"] == DBNull.Value) ? 0 : (decimal)reader["CostLastYear"],
                        (reader["rowguid"] == DBNull.Value) ? Guid.Empty : (Guid)reader["rowguid"],
                        (reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    SalesTerritoryList.Add(SalesTerritoryObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return SalesTerritoryList;
            }
            catch (Exception e)  
            {
                ErrorSource = e.Source;
                ErrorMessage= e.Message ;
                return null;
            }
            finally { Cnn.Close(); }
        }
        /// <summary>
        /// whereExpression is passed as a parameter value; the procedure decides how it is used.
        /// </summary>
        public List<SalesTerritory> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTerritorySelectWhere";
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return null;
                List<SalesTerritory> SalesTerritoryList = new List<SalesTerritory>();
                while (reader.Read())
                {
                    SalesTerritory SalesTerritoryObj = new SalesTerritory ((reader["TerritoryID"] == DBNull.Value) ? 0 : (int)reader["TerritoryID"],
                        (reader["Name"].ToString()),
                        (reader["CountryRegionCode"].ToString()),
                        (reader["Group"].ToString()),
                        (reader["SalesYTD"] == DBNull.Value) ? 0 : (decimal)reader["SalesYTD"],
                        (reader["SalesLastYear"] == DBNull.Value) ? 0 : (decimal)reader["SalesLastYear"],
                        (reader["CostYTD"] == DBNull.Value) ? 0 : (decimal)reader["CostYTD"],
                        (reader["CostLastYear"] == DBNull.Value) ? 0 : (decimal)reader["CostLastYear"],
                        (reader["rowguid"] == DBNull.Value) ? Guid.Empty : (Guid)reader["rowguid"],
                        (reader["ModifiedDate"] == DBNull.Value) ? DateTime.MinValue : (DateTime)reader["ModifiedDate"]);
                    SalesTerritoryList.Add(SalesTerritoryObj);
                }
                ErrorSource = null;
                ErrorMessage = null;
                return SalesTerritoryList;
            }
            catch (Exception e)  
            {
                ErrorSource = e.Source;
                ErrorMessage= e.Message ;
                return null;
            }
            finally { Cnn.Close(); }
        }
        /// <summary>
        /// Rethrows instead of setting the error fields, so a lookup failure inside InsertUpdate
        /// ends the whole loop through InsertUpdate's catch. A new object with TerritoryID 0
        /// returns false unless a row with ID 0 exists, which sends it to Insert.
        /// </summary>
        public Boolean IsExist(int TerritoryID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTerritorySelect";
                Cmd.Parameters.AddWithValue("@TerritoryID", TerritoryID);
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader reader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!reader.HasRows) return false;
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally { Cnn.Close(); }
        }
        
        /// <summary>
        /// Saves each changed territory: existing IDs go to Update and others go to Insert, which
        /// assigns the generated ID to the object. Returns the summed row counts, leaving out items
        /// that returned -1, which are added to InsertUpdateErrorList. Example: two new objects
        /// inserted and one edited existing object updated give 3. An exception from IsExist
        /// returns -1, leaves later items unsaved and keeps writes already made.
        /// </summary>
        public int InsertUpdate(List<SalesTerritory> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int Effected = 0;
            int EffectedTotal = 0;
             try
            {
                foreach (SalesTerritory Obj in ObjList)
                {
                    // Unchanged objects, including ones just loaded by a select, are skipped
                    // without a database call.
                    if (!Obj.HasChanges) continue;
                    if (IsExist(Obj.TerritoryID)) Effected = Update(Obj, UseTransaction, sqlTransaction);
                    else Effected = Insert(Obj, UseTransaction, sqlTransaction);
                    
                    if (Effected == -1)
                    {
                        if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
                        InsertUpdateErrorList.Add(new ErrorObj(Obj, ErrorSource, ErrorMessage));
                    }
                    else EffectedTotal = EffectedTotal + Effected;
                }
                // Reset even after per-item failures, which are reported only through
                // InsertUpdateErrorList.
                ErrorSource = null;
                ErrorMessage = null;
                return EffectedTotal;
            }
            catch (Exception e) 
            {
                ErrorSource = e.Source;
                ErrorMessage = e.Message;
                return -1;
            }
            finally { Cnn.Close(); }
                
        }
    }
}
