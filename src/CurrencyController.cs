/*
 * Keeps the currency table in step with Currency objects through stored procedures, keyed by
 * currency code alone. One instance holds a connection and a reusable command. The write methods
 * put that command back on the connection after each call, and the select methods depend on this.
 * Failures are reported by return value plus the ErrorSource and ErrorMessage fields. InsertUpdate
 * chains IsExist, Update and Insert for each changed object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;



namespace ElnoZa
{
public class CurrencyController
{		private SqlConnection Cnn;
		/// <summary>
		/// Reconfigured by every call; its Connection is reset to Cnn only in the finally blocks of
		/// Insert, Update and Delete.
		/// </summary>
		private SqlCommand Cmd;
		public string ErrorSource;
		public string ErrorMessage;
		/// <summary>
		/// Filled only by InsertUpdate and never cleared by this class.
		/// </summary>
		public List<ErrorObj > InsertUpdateErrorList;
		
		public CurrencyController()
		{
				Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");

			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;
		}

		/// <summary>
		/// Returns the affected row count, or -1 when anything throws, including a missing
		/// sqlTransaction while UseTransaction is true.
		/// </summary>
		public int Insert(Currency CurrencyObj, bool UseTransaction,  SqlTransaction
 sqlTransaction)
		{
			int effectedRows = 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CurrencyInsert";
				
				// Attaching the transaction is required for the command to run inside it; the
				// finally block detaches it again.
				if (UseTransaction) Cmd.Transaction = sqlTransaction;
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CurrencyObj.CurrencyCode == null ? (object)DBNull.Value : CurrencyObj.CurrencyCode); 
				Cmd.Parameters.AddWithValue("@Name" , CurrencyObj.Name == null ? (object)DBNull.Value : CurrencyObj.Name); 
				Cmd.Parameters.AddWithValue("@ModifiedDate" , CurrencyObj.ModifiedDate  ); 

				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				effectedRows = Cmd.ExecuteNonQuery();
				// Any positive count clears HasChanges.
				if (effectedRows > 0)
					CurrencyObj.HasChanges = false;


				this.ErrorSource = null;
				this.ErrorMessage = null;

				return effectedRows;
			}
			catch (Exception E)
			{
				this.ErrorSource = E.Source;
				this.ErrorMessage = E.Message;

				return -1;
			}
			finally
			{
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}

		public int Update(Currency CurrencyObj, bool UseTransaction,  SqlTransaction
 sqlTransaction)
		{

			// Skips the database entirely for unchanged objects and reports 0.
			if (CurrencyObj.HasChanges == false) return 0;

			int effectedRows = 0; 

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CurrencyUpdate";
				
				if (UseTransaction) Cmd.Transaction = sqlTransaction;
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CurrencyObj.CurrencyCode == null ? (object)DBNull.Value : CurrencyObj.CurrencyCode); 
				Cmd.Parameters.AddWithValue("@Name" , CurrencyObj.Name == null ? (object)DBNull.Value : CurrencyObj.Name); 
				Cmd.Parameters.AddWithValue("@ModifiedDate" , CurrencyObj.ModifiedDate  ); 

				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				effectedRows = Cmd.ExecuteNonQuery(); 
				// Requires exactly one affected row before clearing HasChanges.
				if (effectedRows == 1)
					CurrencyObj.HasChanges = false;


				this.ErrorSource = null;
				this.ErrorMessage = null;

				return effectedRows;
			}
			catch (Exception E)
			{
				this.ErrorSource = E.Source;
				this.ErrorMessage = E.Message;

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
		/// Only CurrencyCode is sent, so the key is that single code. Errors give 0 rather than -1,
		/// which matches the no-match result; a non-null ErrorMessage marks the failure.
		/// </summary>
		public int Delete(Currency CurrencyObj, bool UseTransaction,  SqlTransaction
 sqlTransaction)
		{

			int effectedRows = 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CurrencyDelete";
				
				if (UseTransaction) Cmd.Transaction = sqlTransaction;
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CurrencyObj.CurrencyCode == null ? (object)DBNull.Value : CurrencyObj.CurrencyCode); 

				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				effectedRows = Cmd.ExecuteNonQuery();  
				if (effectedRows == 1)
					CurrencyObj.HasChanges = false;


				this.ErrorSource = null;
				this.ErrorMessage = null;

				return effectedRows;
			}
			catch (Exception E)
			{
				this.ErrorSource = E.Source;
				this.ErrorMessage = E.Message;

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
		/// Returns a list only when at least one row exists; an empty result and an error both give
		/// null.
		/// </summary>
		public List<Currency> SelectAll()
		{
			try
			{
					Cmd.CommandType = System.Data.CommandType.StoredProcedure; 
					Cmd.Parameters.Clear();
					Cmd.CommandText = "CurrencySelectAll";
				List<Currency> ObjList;
				Currency CurrencyObj;
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				SqlDataReader DataReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!DataReader.HasRows) return null;
				ObjList = new List<Currency>();
				while (DataReader.Read())
				{
					// Builds each Currency from code, name and date; a DBNull name becomes an
					// empty string and a NULL date becomes DateTime.MinValue.
					CurrencyObj = new Currency(DataReader["CurrencyCode"].ToString(), DataReader["Name"].ToString(), DataReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) DataReader["ModifiedDate"]);
					ObjList.Add(CurrencyObj);
				}

				
				this.ErrorSource = null;
				this.ErrorMessage = null;
				return ObjList;
			}
			catch (Exception E)
			{
				this.ErrorSource = E.Source;
				this.ErrorMessage = E.Message;
			
				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}

		/// <summary>
		/// Fetches by one code, with null sent as SQL NULL, and follows the same null rules as
		/// SelectAll.
		/// </summary>
		public List<Currency> Select(string CurrencyCode)
		{
			try
			{
					Cmd.CommandType = System.Data.CommandType.StoredProcedure; 
					Cmd.Parameters.Clear();
					Cmd.CommandText = "CurrencySelect";
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CurrencyCode == null ? (object)DBNull.Value : CurrencyCode); 
				List<Currency> ObjList;
				Currency CurrencyObj;
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				SqlDataReader DataReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!DataReader.HasRows) return null;
				ObjList = new List<Currency>();
				while (DataReader.Read())
				{
					CurrencyObj = new Currency(DataReader["CurrencyCode"].ToString(), DataReader["Name"].ToString(), DataReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) DataReader["ModifiedDate"]);
					ObjList.Add(CurrencyObj);
				}

				
				this.ErrorSource = null;
				this.ErrorMessage = null;
				return ObjList;
			}
			catch (Exception E)
			{
				this.ErrorSource = E.Source;
				this.ErrorMessage = E.Message;
			
				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}

		/// <summary>
		/// The expression goes to the procedure as written; its meaning depends on the procedure.
		/// </summary>
		public List<Currency> SelectWhere(string whereExpression)
		{
			try
			{
					Cmd.CommandType = System.Data.CommandType.StoredProcedure; 
					Cmd.Parameters.Clear();
					Cmd.CommandText = "CurrencySelectWhere";
				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
				List<Currency> ObjList;
				Currency CurrencyObj;
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				SqlDataReader DataReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!DataReader.HasRows) return null;
				ObjList = new List<Currency>();
				while (DataReader.Read())
				{
					CurrencyObj = new Currency(DataReader["CurrencyCode"].ToString(), DataReader["Name"].ToString(), DataReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) DataReader["ModifiedDate"]);
					ObjList.Add(CurrencyObj);
				}

				
				this.ErrorSource = null;
				this.ErrorMessage = null;
				return ObjList;
			}
			catch (Exception E)
			{
				this.ErrorSource = E.Source;
				this.ErrorMessage = E.Message;
			
				return null;
			}
			finally
			{
				Cnn.Close();
			}
		}
		
		
		
		/// <summary>
		/// Checks only whether CurrencySelect returned a row. Errors are rethrown rather than
		/// recorded, and InsertUpdate's catch then ends the whole loop.
		/// </summary>
		public bool IsExist(string CurrencyCode)
		{
			try
			{
					Cmd.CommandType = System.Data.CommandType.StoredProcedure; 
					Cmd.Parameters.Clear();
					Cmd.CommandText = "CurrencySelect";
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CurrencyCode == null ? (object)DBNull.Value : CurrencyCode); 
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				SqlDataReader DataReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!DataReader.HasRows) return false;

				return true;
			}
			catch (Exception E)
			{
				throw E;
			}
			finally
			{
				Cnn.Close();
			}
		}

		
		/// <summary>
		/// Upserts each changed currency and totals the successful row counts. For example, two
		/// changed objects where the update affects 1 row and the insert affects 1 row return 2. If
		/// IsExist throws on the second object, the result is -1 and the first object's change
		/// stays written.
		/// </summary>
		public int InsertUpdate(List<Currency> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int retVal = 0;
			int effectedRows = 0;

			try
			{
				foreach (Currency CurrencyObj in ObjList)
				{
					if (CurrencyObj.HasChanges == false) continue;
					if (this.IsExist(CurrencyObj.CurrencyCode))
						retVal = this.Update(CurrencyObj, UseTransaction, sqlTransaction);
					else
						retVal = this.Insert(CurrencyObj, UseTransaction, sqlTransaction);

					// Per-item failures are recorded with their object and error text and excluded
					// from the total, and the loop carries on.
					if (retVal == -1)
					{
						if (this.InsertUpdateErrorList == null) this.InsertUpdateErrorList = new List<ErrorObj>();
						this.InsertUpdateErrorList.Add(new ErrorObj(CurrencyObj, this.ErrorSource, this.ErrorMessage));
						continue;
					}

					effectedRows += retVal;
				}

				// Reset on loop completion, so after success only InsertUpdateErrorList shows
				// which items failed.
				this.ErrorSource = null;
				this.ErrorMessage = null;
				return effectedRows;
			}
			catch (Exception E)
			{
				this.ErrorSource = E.Source;
				this.ErrorMessage = E.Message;
				return -1;
			}
			finally
			{
				Cnn.Close();
			}
		}


}
}
