/*
 * Reads and writes the rows that link country-region codes to currency codes, all through stored
 * procedures. One controller instance owns a single connection and a single command, and every
 * method reconfigures that command before it runs. The write methods can join a caller's
 * transaction. They report failure through their return value and the ErrorSource and ErrorMessage
 * fields rather than by throwing. InsertUpdate drives the other methods: for each changed object
 * it calls IsExist, then Update or Insert, and it collects per-item failures. An instance serves
 * one call at a time, because every call rewrites the shared command's text and parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;



namespace ElnoZa
{
public class CountryRegionCurrencyController
{		private SqlConnection Cnn;
		/// <summary>
		/// Shared by every method. The finally blocks of Insert, Update and Delete set Connection
		/// back to Cnn, and the select methods rely on that because they never set Connection
		/// themselves.
		/// </summary>
		private SqlCommand Cmd;
		/// <summary>
		/// Set from the caught exception on failure and reset to null on success, so it and
		/// ErrorMessage describe only the most recent call.
		/// </summary>
		public string ErrorSource;
		public string ErrorMessage;
		/// <summary>
		/// Created on the first failure in InsertUpdate and only ever appended to, so entries from
		/// earlier calls stay until a caller replaces the list.
		/// </summary>
		public List<ErrorObj > InsertUpdateErrorList;
		
		public CountryRegionCurrencyController()
		{
				// Points at the elnoza database on the local default server instance, using
				// Windows authentication.
				Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");

			Cmd = new SqlCommand();
			Cmd.Connection = Cnn;
		}

		/// <summary>
		/// Returns the number of affected rows, or -1 on any exception with the reason left in
		/// ErrorMessage. If UseTransaction is true and sqlTransaction is null, the exception raised
		/// inside the try also yields -1.
		/// </summary>
		public int Insert(CountryRegionCurrency CountryRegionCurrencyObj, bool UseTransaction,  SqlTransaction
 sqlTransaction)
		{
			int effectedRows = 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				// With a transaction, the command runs on that transaction's connection; otherwise
				// it runs on the controller's own connection.
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CountryRegionCurrencyInsert";
				
				if (UseTransaction) Cmd.Transaction = sqlTransaction;
				// Null strings become DBNull so the procedure receives SQL NULL; a parameter whose
				// value is plain null is treated by SqlClient as not supplied.
				Cmd.Parameters.AddWithValue("@CountryRegionCode" , CountryRegionCurrencyObj.CountryRegionCode == null ? (object)DBNull.Value : CountryRegionCurrencyObj.CountryRegionCode); 
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CountryRegionCurrencyObj.CurrencyCode == null ? (object)DBNull.Value : CountryRegionCurrencyObj.CurrencyCode); 
				Cmd.Parameters.AddWithValue("@ModifiedDate" , CountryRegionCurrencyObj.ModifiedDate  ); 

				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				effectedRows = Cmd.ExecuteNonQuery();
				// Only a positive count marks the object as saved; zero rows leaves HasChanges
				// true, so a later InsertUpdate tries it again.
				if (effectedRows > 0)
					CountryRegionCurrencyObj.HasChanges = false;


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
				// Runs after both success and failure. It closes Cnn, detaches the transaction and
				// restores Cnn, so the next call on the shared command starts from the same state.
				Cnn.Close();
				Cmd.Transaction = null;
				Cmd.Connection = Cnn;
			}
		}

		public int Update(CountryRegionCurrency CountryRegionCurrencyObj, bool UseTransaction,  SqlTransaction
 sqlTransaction)
		{

			// Unchanged objects return 0 without contacting the database, the same value as an
			// update that matched nothing.
			if (CountryRegionCurrencyObj.HasChanges == false) return 0;

			int effectedRows = 0; 

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CountryRegionCurrencyUpdate";
				
				if (UseTransaction) Cmd.Transaction = sqlTransaction;
				Cmd.Parameters.AddWithValue("@CountryRegionCode" , CountryRegionCurrencyObj.CountryRegionCode == null ? (object)DBNull.Value : CountryRegionCurrencyObj.CountryRegionCode); 
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CountryRegionCurrencyObj.CurrencyCode == null ? (object)DBNull.Value : CountryRegionCurrencyObj.CurrencyCode); 
				Cmd.Parameters.AddWithValue("@ModifiedDate" , CountryRegionCurrencyObj.ModifiedDate  ); 

				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				effectedRows = Cmd.ExecuteNonQuery(); 
				// Unlike Insert, exactly one affected row is needed to clear HasChanges; a count
				// of 0, or of 2 or more, leaves it set.
				if (effectedRows == 1)
					CountryRegionCurrencyObj.HasChanges = false;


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
		/// Deletes by both codes together. On failure it returns 0, the same value as a delete that
		/// matched no row, so callers tell the two apart by whether ErrorMessage is non-null.
		/// </summary>
		public int Delete(CountryRegionCurrency CountryRegionCurrencyObj, bool UseTransaction,  SqlTransaction
 sqlTransaction)
		{

			int effectedRows = 0;

			try
			{
				Cmd.Parameters.Clear();
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
				Cmd.CommandText = "CountryRegionCurrencyDelete";
				
				if (UseTransaction) Cmd.Transaction = sqlTransaction;
				Cmd.Parameters.AddWithValue("@CountryRegionCode" , CountryRegionCurrencyObj.CountryRegionCode == null ? (object)DBNull.Value : CountryRegionCurrencyObj.CountryRegionCode); 
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CountryRegionCurrencyObj.CurrencyCode == null ? (object)DBNull.Value : CountryRegionCurrencyObj.CurrencyCode); 

				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				effectedRows = Cmd.ExecuteNonQuery();  
				if (effectedRows == 1)
					CountryRegionCurrencyObj.HasChanges = false;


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
		/// Returns null both when the procedure yields no rows and when it throws; callers check
		/// ErrorMessage to tell the cases apart.
		/// </summary>
		public List<CountryRegionCurrency> SelectAll()
		{
			try
			{
					Cmd.CommandType = System.Data.CommandType.StoredProcedure; 
					Cmd.Parameters.Clear();
					Cmd.CommandText = "CountryRegionCurrencySelectAll";
				List<CountryRegionCurrency> ObjList;
				CountryRegionCurrency CountryRegionCurrencyObj;
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				// CloseConnection ties the connection's lifetime to the reader, and the finally
				// block closes Cnn as well.
				SqlDataReader DataReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!DataReader.HasRows) return null;
				ObjList = new List<CountryRegionCurrency>();
				while (DataReader.Read())
				{
					// A DBNull code turns into an empty string through ToString, and a NULL
					// ModifiedDate becomes DateTime.MinValue.
					CountryRegionCurrencyObj = new CountryRegionCurrency(DataReader["CountryRegionCode"].ToString(), DataReader["CurrencyCode"].ToString(), DataReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) DataReader["ModifiedDate"]);
					ObjList.Add(CountryRegionCurrencyObj);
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
		/// Looks up rows by both codes and sends a null code as SQL NULL. It has the same
		/// null-on-empty and null-on-error results as SelectAll.
		/// </summary>
		public List<CountryRegionCurrency> Select(string CountryRegionCode, string CurrencyCode)
		{
			try
			{
					Cmd.CommandType = System.Data.CommandType.StoredProcedure; 
					Cmd.Parameters.Clear();
					Cmd.CommandText = "CountryRegionCurrencySelect";
				Cmd.Parameters.AddWithValue("@CountryRegionCode" , CountryRegionCode == null ? (object)DBNull.Value : CountryRegionCode); 
				Cmd.Parameters.AddWithValue("@CurrencyCode" , CurrencyCode == null ? (object)DBNull.Value : CurrencyCode); 
				List<CountryRegionCurrency> ObjList;
				CountryRegionCurrency CountryRegionCurrencyObj;
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				SqlDataReader DataReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!DataReader.HasRows) return null;
				ObjList = new List<CountryRegionCurrency>();
				while (DataReader.Read())
				{
					CountryRegionCurrencyObj = new CountryRegionCurrency(DataReader["CountryRegionCode"].ToString(), DataReader["CurrencyCode"].ToString(), DataReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) DataReader["ModifiedDate"]);
					ObjList.Add(CountryRegionCurrencyObj);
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
		/// Passes the expression text unchanged as the procedure's only parameter; which rows come
		/// back is decided inside the procedure.
		/// </summary>
		public List<CountryRegionCurrency> SelectWhere(string whereExpression)
		{
			try
			{
					Cmd.CommandType = System.Data.CommandType.StoredProcedure; 
					Cmd.Parameters.Clear();
					Cmd.CommandText = "CountryRegionCurrencySelectWhere";
				Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
				List<CountryRegionCurrency> ObjList;
				CountryRegionCurrency CountryRegionCurrencyObj;
				
				if (Cnn.State != ConnectionState.Open) Cnn.Open();
				SqlDataReader DataReader = Cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (!DataReader.HasRows) return null;
				ObjList = new List<CountryRegionCurrency>();
				while (DataReader.Read())
				{
					CountryRegionCurrencyObj = new CountryRegionCurrency(DataReader["CountryRegionCode"].ToString(), DataReader["CurrencyCode"].ToString(), DataReader["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime) DataReader["ModifiedDate"]);
					ObjList.Add(CountryRegionCurrencyObj);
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
		/// Reuses the select procedure and checks only whether any row came back. Unlike the other
		/// methods, it rethrows errors instead of recording them.
		/// </summary>
		public bool IsExist(string CountryRegionCode, string CurrencyCode)
		{
			try
			{
					Cmd.CommandType = System.Data.CommandType.StoredProcedure; 
					Cmd.Parameters.Clear();
					Cmd.CommandText = "CountryRegionCurrencySelect";
				Cmd.Parameters.AddWithValue("@CountryRegionCode" , CountryRegionCode == null ? (object)DBNull.Value : CountryRegionCode); 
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
		/// Writes each changed object, sending existing keys to Update and new keys to Insert, and
		/// returns the sum of successful row counts. For example, with three objects where one is
		/// unchanged, one updates 1 row and one insert fails, the result is 1 and the failure is
		/// added to the error list. It returns -1, without processing the remaining items, when
		/// IsExist throws or ObjList is null.
		/// </summary>
		public int InsertUpdate(List<CountryRegionCurrency> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
		{
			int retVal = 0;
			int effectedRows = 0;

			try
			{
				foreach (CountryRegionCurrency CountryRegionCurrencyObj in ObjList)
				{
					if (CountryRegionCurrencyObj.HasChanges == false) continue;
					if (this.IsExist(CountryRegionCurrencyObj.CountryRegionCode, CountryRegionCurrencyObj.CurrencyCode))
						retVal = this.Update(CountryRegionCurrencyObj, UseTransaction, sqlTransaction);
					else
						retVal = this.Insert(CountryRegionCurrencyObj, UseTransaction, sqlTransaction);

					// A -1 from Insert or Update is logged together with the object and the error
					// fields that call just set, and it is not added to the total.
					if (retVal == -1)
					{
						if (this.InsertUpdateErrorList == null) this.InsertUpdateErrorList = new List<ErrorObj>();
						this.InsertUpdateErrorList.Add(new ErrorObj(CountryRegionCurrencyObj, this.ErrorSource, this.ErrorMessage));
						continue;
					}

					effectedRows += retVal;
				}

				// Cleared even when some items failed, so per-item errors are kept only in
				// InsertUpdateErrorList.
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
