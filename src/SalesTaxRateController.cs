/*
 * Maps sales tax rate rows to SalesTaxRate objects and back, using stored procedures for insert,
 * update, delete and selects. Each controller owns one connection and one command, and every
 * method reuses them, resetting the command's parameters and procedure name on entry. Insert,
 * Update and Delete can join a caller's transaction and afterwards put the command back on the
 * controller's connection. Errors are reported in ErrorSource and ErrorMessage with a sentinel
 * return instead of being thrown, except from IsExist. InsertUpdate uses IsExist to choose Update
 * or Insert for each changed object and gathers per-object failures.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ElnoZa
{
    public class SalesTaxRateController
    {
        /// <summary>
        /// Each method closes this connection in its finally block, so it stays open only during a
        /// call.
        /// </summary>
        SqlConnection Cnn;
        /// <summary>
        /// This command is shared by all methods; each resets its parameters, type and text before
        /// use, so overlapping calls on one instance would overwrite each other's settings.
        /// </summary>
        SqlCommand Cmd;

        /// <summary>
        /// Holds the source and message of the last caught exception. A successful call sets both
        /// back to null.
        /// </summary>
        public String ErrorSource;
        public String ErrorMessage;
        /// <summary>
        /// InsertUpdate creates this lazily on the first failure and never empties it, so failures
        /// from earlier calls accumulate until the caller clears the list.
        /// </summary>
        public List<ErrorObj> InsertUpdateErrorList;

        public SalesTaxRateController()
        {

            // Targets the local default SQL Server instance and the elnoza database with Windows
            // authentication; nothing is opened until a method runs.
            Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True"); 
            Cmd = new SqlCommand();
            Cmd.Connection = Cnn;
        }
        
        /// <summary>
        /// Inserts one rate and returns the rows affected, or -1 on exception. With UseTransaction
        /// true, sqlTransaction must be non-null; a null sqlTransaction throws at the connection
        /// lookup and the method returns -1.
        /// </summary>
        public int Insert(SalesTaxRate SalesTaxRateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
			int RowsAffected = 0;
            
			try
            {            
				Cmd.Parameters.Clear(); 
				Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "SalesTaxRateInsert";
				if (UseTransaction) Cmd.Transaction = sqlTransaction;


                                Cmd.Parameters.AddWithValue("@StateProvinceID",  SalesTaxRateObj.StateProvinceID);
                Cmd.Parameters.AddWithValue("@TaxType",  SalesTaxRateObj.TaxType);
                Cmd.Parameters.AddWithValue("@TaxRate",  SalesTaxRateObj.TaxRate);
                // Name is the only field here mapped to DBNull when null; a null reference would
                // otherwise leave the parameter unsupplied.
                Cmd.Parameters.AddWithValue("@Name",  SalesTaxRateObj.Name ?? (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid",  SalesTaxRateObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate",  SalesTaxRateObj.ModifiedDate);
                // The procedure writes the new key to this output parameter.
                Cmd.Parameters.Add("@SalesTaxRateID", SqlDbType.Int).Direction = ParameterDirection.Output;
                
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				RowsAffected = Cmd.ExecuteNonQuery();	            
				// Stores the new key on the object so later Update, Delete or IsExist calls
				// address the inserted row. The procedure must assign the output, because casting
				// a DBNull value throws and the method then returns -1.
				SalesTaxRateObj.SalesTaxRateID = (int)Cmd.Parameters["@SalesTaxRateID"].Value;
                
                // Any positive count clears HasChanges, while Update and Delete need exactly one
                // row.
                if (RowsAffected > 0) SalesTaxRateObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return RowsAffected;
            }

			catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                return -1;
            }
            finally
            {
                // Clearing Transaction and resetting Connection keeps a finished transaction from
                // leaking into the next call on this command.
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
			
        }// End Of Insert 

        
        
        /// <summary>
        /// Writes every field keyed by SalesTaxRateID. It returns 0 with no database call when
        /// HasChanges is false, the rows affected on success, or -1 on exception.
        /// </summary>
        public int Update(SalesTaxRate SalesTaxRateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            if (!SalesTaxRateObj.HasChanges) return 0;

			int RowsAffected = 0;
            
			try
            {            
				Cmd.Parameters.Clear(); 
				Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "SalesTaxRateUpdate";
				if (UseTransaction) Cmd.Transaction = sqlTransaction;


                                Cmd.Parameters.AddWithValue("@SalesTaxRateID",  SalesTaxRateObj.SalesTaxRateID);
                Cmd.Parameters.AddWithValue("@StateProvinceID",  SalesTaxRateObj.StateProvinceID);
                Cmd.Parameters.AddWithValue("@TaxType",  SalesTaxRateObj.TaxType);
                Cmd.Parameters.AddWithValue("@TaxRate",  SalesTaxRateObj.TaxRate);
                Cmd.Parameters.AddWithValue("@Name",  SalesTaxRateObj.Name ?? (object)DBNull.Value);
                Cmd.Parameters.AddWithValue("@rowguid",  SalesTaxRateObj.rowguid);
                Cmd.Parameters.AddWithValue("@ModifiedDate",  SalesTaxRateObj.ModifiedDate);
                
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				RowsAffected = Cmd.ExecuteNonQuery();	            
                
                // HasChanges stays true unless exactly one row changed, so a rate whose ID matches
                // nothing remains marked for saving.
                if (RowsAffected == 1) SalesTaxRateObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return RowsAffected;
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
			
        }// End Of Update 



        /// <summary>
        /// Deletes by SalesTaxRateID. Both an exception and a missing row return 0; only
        /// ErrorMessage being set distinguishes the failure.
        /// </summary>
        public int Delete(SalesTaxRate SalesTaxRateObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
			int RowsAffected = 0;
            
			try
            {            
				Cmd.Parameters.Clear(); 
				Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "SalesTaxRateDelete";
				if (UseTransaction) Cmd.Transaction = sqlTransaction;

                Cmd.Parameters.AddWithValue("@SalesTaxRateID", SalesTaxRateObj.SalesTaxRateID);
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				RowsAffected = Cmd.ExecuteNonQuery();	            
                
                if (RowsAffected == 1) SalesTaxRateObj.HasChanges = false;

                ErrorSource = null;
                ErrorMessage = null;

                return RowsAffected;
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


			
        }// End Of Delete


        /// <summary>
        /// Returns all rates as a list. When there are no rows, or on exception, it returns null
        /// with ErrorMessage set only in the exception case, so a returned list is never empty.
        /// </summary>
        public List<SalesTaxRate> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTaxRateSelectAll";

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Rdr.HasRows)return null; 

                List<SalesTaxRate>ObjList = new List<SalesTaxRate>();
                
			    while (Rdr.Read())
			    {
					 // TaxType is cast straight to byte with no DBNull check, so the column must
					 // hold a non-null tinyint; otherwise the cast throws and the method returns
					 // null with the error recorded. A NULL TaxRate becomes 0, and Name becomes an
					 // empty string through ToString.
					 SalesTaxRate obj = new SalesTaxRate(Rdr["SalesTaxRateID"] == DBNull.Value?0 :(int)Rdr["SalesTaxRateID"],Rdr["StateProvinceID"] == DBNull.Value?0 :(int)Rdr["StateProvinceID"],(byte)Rdr["TaxType"],Rdr["TaxRate"] == DBNull.Value?0 :(decimal)Rdr["TaxRate"],Rdr["Name"].ToString(),Rdr["rowguid"] == DBNull.Value?Guid.Empty :(Guid)Rdr["rowguid"],Rdr["ModifiedDate"] == DBNull.Value?DateTime.MinValue :(DateTime)Rdr["ModifiedDate"]);

                     ObjList.Add(obj);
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
			
        }// End Of SelectAll


        /// <summary>
        /// Looks up one ID but returns a list like SelectAll; no match yields null.
        /// </summary>
        public List<SalesTaxRate> Select(int SalesTaxRateID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTaxRateSelect";

                Cmd.Parameters.AddWithValue("@SalesTaxRateID", SalesTaxRateID);
				
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Rdr.HasRows)return null; 

                List<SalesTaxRate>ObjList = new List<SalesTaxRate>();
                
			    while (Rdr.Read())
			    {
					 SalesTaxRate obj = new SalesTaxRate(Rdr["SalesTaxRateID"] == DBNull.Value?0 :(int)Rdr["SalesTaxRateID"],Rdr["StateProvinceID"] == DBNull.Value?0 :(int)Rdr["StateProvinceID"],(byte)Rdr["TaxType"],Rdr["TaxRate"] == DBNull.Value?0 :(decimal)Rdr["TaxRate"],Rdr["Name"].ToString(),Rdr["rowguid"] == DBNull.Value?Guid.Empty :(Guid)Rdr["rowguid"],Rdr["ModifiedDate"] == DBNull.Value?DateTime.MinValue :(DateTime)Rdr["ModifiedDate"]);

                     ObjList.Add(obj);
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
			
        }// End Of Select 


        /// <summary>
        /// Hands whereExpression to the procedure as its single parameter without altering it; how
        /// it filters is up to the procedure. Rows are mapped as in SelectAll.
        /// </summary>
        public List<SalesTaxRate> SelectWhere(string whereExpression) 
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTaxRateSelectWhere";

				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
                
                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                SqlDataReader Rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Rdr.HasRows)return null; 

                List<SalesTaxRate>ObjList = new List<SalesTaxRate>();
                
			    while (Rdr.Read())
			    {
					 SalesTaxRate obj = new SalesTaxRate(Rdr["SalesTaxRateID"] == DBNull.Value?0 :(int)Rdr["SalesTaxRateID"],Rdr["StateProvinceID"] == DBNull.Value?0 :(int)Rdr["StateProvinceID"],(byte)Rdr["TaxType"],Rdr["TaxRate"] == DBNull.Value?0 :(decimal)Rdr["TaxRate"],Rdr["Name"].ToString(),Rdr["rowguid"] == DBNull.Value?Guid.Empty :(Guid)Rdr["rowguid"],Rdr["ModifiedDate"] == DBNull.Value?DateTime.MinValue :(DateTime)Rdr["ModifiedDate"]);

                     ObjList.Add(obj);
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
			
        }// End Of SelectWhere 


        /// <summary>
        /// Answers whether the Select procedure returns any row for this ID. Exceptions are
        /// rethrown instead of being stored in ErrorSource and ErrorMessage.
        /// </summary>
        public bool IsExist(int SalesTaxRateID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "SalesTaxRateSelect";

                Cmd.Parameters.AddWithValue("@SalesTaxRateID", SalesTaxRateID);

                if (Cnn.State != ConnectionState.Open) Cnn.Open();
                
                SqlDataReader Rdr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (!Rdr.HasRows)return false; 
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
			
        }// End Of IsExist 


        /// <summary>
        /// Persists each changed rate: when IsExist finds the ID it calls Update, and otherwise it
        /// calls Insert. It returns the total of the non-failed counts. For example, two changed
        /// rates where Insert gives 1 and Update fails give 1, with one ErrorObj added.
        /// </summary>
        public int InsertUpdate(List<SalesTaxRate> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
			int AffectedRows = 0;
			int TotalAffectedRows = 0;


            try
            {            

				foreach (SalesTaxRate ObjInsertUpdate in ObjList)
				{

                    // Rates without changes are skipped before any lookup.
                    if (!ObjInsertUpdate.HasChanges)
                        continue;

					// If IsExist throws, control leaves the loop for the outer catch and the
					// method returns -1, with earlier items already written.
					if (IsExist(ObjInsertUpdate.SalesTaxRateID)) AffectedRows = Update (ObjInsertUpdate , UseTransaction, sqlTransaction );
					else AffectedRows = Insert  (ObjInsertUpdate, UseTransaction, sqlTransaction);

					if (AffectedRows == -1)
					{
						if (InsertUpdateErrorList == null) InsertUpdateErrorList = new List<ErrorObj>();
						// Copies the error fields now because the next successful call resets them
						// to null.
						InsertUpdateErrorList.Add(new ErrorObj(ObjInsertUpdate, ErrorSource, ErrorMessage ));
					}
					else TotalAffectedRows += AffectedRows ;

				}

                
                // The error fields are reset even after item failures, leaving
                // InsertUpdateErrorList as the only record of them.
                ErrorSource = null;
                ErrorMessage = null;

                return TotalAffectedRows;
            }

			catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;

                // Reached on a null ObjList or an exception from IsExist.
                return -1;
            }
            finally
            {
                Cnn.Close();
            }
			
        }// End Of InsertUpdate 

    }
}
