namespace ElnoZa
{
	/// <summary>
	/// Controller for SpecialOffer objects that implements CRUD Operation on the database.
	/// </summary>
	public class SpecialOfferController
	{      
		/// <summary>
		/// One connection and one command serve every method of an instance. Each call clears and
		/// refills the command, so calls on one instance must not overlap.
		/// </summary>
		System.Data.SqlClient.SqlConnection Cnn;
		System.Data.SqlClient.SqlCommand Cmd;
      /// <summary>
      /// Get the error source message if there is an error occured during a 
      /// database transaction.
      /// </summary>
      public string ErrorSource;
      /// <summary>
      /// Get the error message if there is an error occured during a database 
      /// transaction.
      /// </summary>
      public string ErrorMessage;
      /// <summary>
      /// Gets a list of objects that are not inserted or updated during a batch insert or batch update.
      /// </summary>
      public System.Collections.Generic.List<ErrorObj> InsertUpdateErrorList;
      /// <summary>
      /// controller class constructor
      /// </summary>
      public SpecialOfferController()
		{
			// Each instance connects to the elnoza database on the local default server, using the
			// Windows identity of the process.
			Cnn = new System.Data.SqlClient.SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new System.Data.SqlClient.SqlCommand();
			Cmd.Connection= Cnn;
		}
      /// <summary>
      /// Inserts a SpecialOffer record.
      /// </summary>
      /// <param name="SpecialOfferObj">SpecialOffer object to be inserted</param>
      /// <param name="UseTransaction">true to set transactional</param>
      /// <param name="sqlTransaction">if UseTransaction is true, then this param must be != null</param>
      /// <returns>-1 : an error occured </returns>
      /// <returns>0 : no record inserted</returns>
      /// <returns> > 0 : success </returns>
      public int Insert(SpecialOffer SpecialOfferObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
      {
         int RetVal = 0;
         try
         {
            // Parameters are cleared first because the shared command still holds the ones from
            // the previous call.
            Cmd.Parameters.Clear();
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // A command enlisted in a transaction must run on that transaction's connection. If
            // UseTransaction is true and sqlTransaction is null, this line throws and the call
            // returns -1.
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "SpecialOfferInsert";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            // A null string is sent as DBNull so the procedure receives SQL NULL. A parameter
            // whose value is plain null would count as not supplied.
            Cmd.Parameters.AddWithValue("@Description", SpecialOfferObj.Description == null ? System.DBNull.Value : (object)SpecialOfferObj.Description);
            Cmd.Parameters.AddWithValue("@DiscountPct", SpecialOfferObj.DiscountPct);
            Cmd.Parameters.AddWithValue("@Type", SpecialOfferObj.Type == null ? System.DBNull.Value : (object)SpecialOfferObj.Type);
            Cmd.Parameters.AddWithValue("@Category", SpecialOfferObj.Category == null ? System.DBNull.Value : (object)SpecialOfferObj.Category);
            Cmd.Parameters.AddWithValue("@StartDate", SpecialOfferObj.StartDate);
            Cmd.Parameters.AddWithValue("@EndDate", SpecialOfferObj.EndDate);
            Cmd.Parameters.AddWithValue("@MinQty", SpecialOfferObj.MinQty);
            Cmd.Parameters.AddWithValue("@MaxQty", SpecialOfferObj.MaxQty);
            Cmd.Parameters.AddWithValue("@rowguid", SpecialOfferObj.rowguid);
            Cmd.Parameters.AddWithValue("@ModifiedDate", SpecialOfferObj.ModifiedDate);
            // The procedure hands back the new key through this output parameter.
            Cmd.Parameters.Add("@SpecialOfferID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
            // Only this controller's own connection is opened here. In transactional mode the
            // command runs on the caller's connection, which belongs to the caller's open
            // transaction.
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            RetVal = Cmd.ExecuteNonQuery();
            // The cast requires the procedure to set the output. A NULL output throws here, and
            // the call reports -1 even though ExecuteNonQuery has already run.
            SpecialOfferObj.SpecialOfferID = (int)Cmd.Parameters["@SpecialOfferID"].Value;
				// The count comes from the procedure, so HasChanges is cleared only when it
				// reports at least one affected row.
				if (RetVal>0) SpecialOfferObj.HasChanges = false;
            // The error fields are reset on success so they always describe the latest call.
            ErrorSource = null;
            ErrorMessage = null;
            return RetVal;
         }
         catch (System.Exception ex)
         {
            ErrorSource = ex.Source;
            ErrorMessage = ex.Message;
            return -1;
         }
         finally
         {
            // Only Cnn is closed, so a caller's transaction connection stays open for the caller
            // to commit or roll back. Resetting Transaction and Connection stops the next call
            // from running inside that transaction.
            Cnn.Close();
            Cmd.Transaction = null;
            Cmd.Connection = Cnn;
         }
      }
      /// <summary>
      /// Updates a SpecialOffer record.
      /// </summary>
      /// <param name="SpecialOfferObj">SpecialOffer object to be updated</param>
      /// <param name="UseTransaction">true to set transactional</param>
      /// <param name="sqlTransaction">if UseTransaction is true, then this param must be != null</param>
      /// <returns>-1 : an error occured </returns>
      /// <returns>0 : no record updated</returns>
      /// <returns> > 0 : success </returns>
      public int Update(SpecialOffer SpecialOfferObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
      {
			// An unchanged object returns 0 without a database round trip. That is the same value
			// as an update that matched no row.
			if (!SpecialOfferObj.HasChanges) return 0;
         int RetVal = 0;
         try
         {
            Cmd.Parameters.Clear();
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "SpecialOfferUpdate";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferObj.SpecialOfferID);
            Cmd.Parameters.AddWithValue("@Description", SpecialOfferObj.Description == null ? System.DBNull.Value : (object)SpecialOfferObj.Description);
            Cmd.Parameters.AddWithValue("@DiscountPct", SpecialOfferObj.DiscountPct);
            Cmd.Parameters.AddWithValue("@Type", SpecialOfferObj.Type == null ? System.DBNull.Value : (object)SpecialOfferObj.Type);
            Cmd.Parameters.AddWithValue("@Category", SpecialOfferObj.Category == null ? System.DBNull.Value : (object)SpecialOfferObj.Category);
            Cmd.Parameters.AddWithValue("@StartDate", SpecialOfferObj.StartDate);
            Cmd.Parameters.AddWithValue("@EndDate", SpecialOfferObj.EndDate);
            Cmd.Parameters.AddWithValue("@MinQty", SpecialOfferObj.MinQty);
            Cmd.Parameters.AddWithValue("@MaxQty", SpecialOfferObj.MaxQty);
            Cmd.Parameters.AddWithValue("@rowguid", SpecialOfferObj.rowguid);
            Cmd.Parameters.AddWithValue("@ModifiedDate", SpecialOfferObj.ModifiedDate);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            RetVal = Cmd.ExecuteNonQuery();
            // Unlike Insert, HasChanges is cleared only when exactly one row was affected.
            if (RetVal==1) SpecialOfferObj.HasChanges = false;
            ErrorSource = null;
            ErrorMessage = null;
            return RetVal;
         }
         catch (System.Exception ex)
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
      /// <summary>
      /// Deletes a SpecialOffer record based on table's primary key.
      /// </summary>
      /// <param name="SpecialOfferObj">SpecialOffer object to be deleted</param>
      /// <param name="UseTransaction">true to set transactional</param>
      /// <param name="sqlTransaction">if UseTransaction is true, then this param must be != null</param>
      /// <returns> 0 : no record deleted</returns>
      /// <returns> 1 : success </returns>
      public int Delete(SpecialOffer SpecialOfferObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
      {
         int RetVal = 0;
         try
         {
            Cmd.Parameters.Clear();
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "SpecialOfferDelete";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferObj.SpecialOfferID);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            RetVal = Cmd.ExecuteNonQuery();
            // A deleted object is marked clean, so a later InsertUpdate skips it.
            if (RetVal==1) SpecialOfferObj.HasChanges = false;
            ErrorSource = null;
            ErrorMessage = null;
            return RetVal;
         }
         catch (System.Exception ex)
         {
            ErrorSource = ex.Source;
            ErrorMessage = ex.Message;
            // Errors return 0 here, not -1, so a failure looks like "no row deleted". ErrorMessage
            // is non-null only after a failure, which tells the two apart.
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
      /// Select all records from SpecialOffer table.
      /// </summary>
      /// <returns>List<SpecialOffer> type containing all records </returns>
      public System.Collections.Generic.List<SpecialOffer> SelectAll()
		{
         try
         { 
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "SpecialOfferSelectAll";
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            // CloseConnection closes Cnn along with the reader. The finally block closes Cnn in
            // any case.
            System.Data.SqlClient.SqlDataReader dr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            // No rows gives null rather than an empty list. This return comes before the error
            // fields are reset, so they keep whatever the previous call left. A null result
            // therefore means either no rows or a failure.
            if(!dr.HasRows) return null;
			   System.Collections.Generic.List<SpecialOffer> ObjList = new System.Collections.Generic.List<SpecialOffer>();
				while (dr.Read())
				{
                // NULL text arrives as an empty string via DBNull.ToString(), NULL numbers as 0,
                // dates as DateTime.MinValue and rowguid as Guid.Empty. DateTime.MinValue cannot
                // be stored in a SQL datetime column if the object is written back. The casts
                // unbox, so a column of another CLR type throws and the method returns null.
                SpecialOffer SpecialOfferObj = new SpecialOffer(
						dr["SpecialOfferID"] == System.DBNull.Value ? 0 : (int)dr["SpecialOfferID"], 
						dr["Description"].ToString(), 
						dr["DiscountPct"] == System.DBNull.Value ? 0 : (decimal)dr["DiscountPct"], 
						dr["Type"].ToString(), 
						dr["Category"].ToString(), 
						dr["StartDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["StartDate"], 
						dr["EndDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["EndDate"], 
						dr["MinQty"] == System.DBNull.Value ? 0 : (int)dr["MinQty"], 
						dr["MaxQty"] == System.DBNull.Value ? 0 : (int)dr["MaxQty"], 
						dr["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)dr["rowguid"], 
						dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["ModifiedDate"]
						);
                 ObjList.Add(SpecialOfferObj);
				}
				ErrorSource = null;
            ErrorMessage = null;
            return ObjList;
		   }
         catch (System.Exception ex)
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
      /// Select all records from SpecialOffer table based on table's primary key.
      /// </summary>
      /// <returns>List<SpecialOffer> type containing all records </returns>
      public System.Collections.Generic.List<SpecialOffer> Select(int SpecialOfferID)
		{
         try
         { 
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "SpecialOfferSelect";
            // Even a lookup by one key returns a list.
            Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferID);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            System.Data.SqlClient.SqlDataReader dr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            if(!dr.HasRows) return null;
			   System.Collections.Generic.List<SpecialOffer> ObjList = new System.Collections.Generic.List<SpecialOffer>();
				while (dr.Read())
				{
                SpecialOffer SpecialOfferObj = new SpecialOffer(
						dr["SpecialOfferID"] == System.DBNull.Value ? 0 : (int)dr["SpecialOfferID"], 
						dr["Description"].ToString(), 
						dr["DiscountPct"] == System.DBNull.Value ? 0 : (decimal)dr["DiscountPct"], 
						dr["Type"].ToString(), 
						dr["Category"].ToString(), 
						dr["StartDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["StartDate"], 
						dr["EndDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["EndDate"], 
						dr["MinQty"] == System.DBNull.Value ? 0 : (int)dr["MinQty"], 
						dr["MaxQty"] == System.DBNull.Value ? 0 : (int)dr["MaxQty"], 
						dr["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)dr["rowguid"], 
						dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["ModifiedDate"]
						);
                 ObjList.Add(SpecialOfferObj);
				}
				ErrorSource = null;
            ErrorMessage = null;
            return ObjList;
		   }
         catch (System.Exception ex)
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
      /// Select all records from SpecialOffer table based on an SQL where expression.
      /// </summary>
      /// <returns>List<SpecialOffer> type containing all records </returns>
      public System.Collections.Generic.List<SpecialOffer> SelectWhere(string whereExpression)
		{
         try
         { 
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "SpecialOfferSelectWhere";
            // The expression reaches the procedure as one string parameter. Its accepted syntax is
            // whatever SpecialOfferSelectWhere handles.
            Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            System.Data.SqlClient.SqlDataReader dr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            if(!dr.HasRows) return null;
			   System.Collections.Generic.List<SpecialOffer> ObjList = new System.Collections.Generic.List<SpecialOffer>();
				while (dr.Read())
				{
                SpecialOffer SpecialOfferObj = new SpecialOffer(
						dr["SpecialOfferID"] == System.DBNull.Value ? 0 : (int)dr["SpecialOfferID"], 
						dr["Description"].ToString(), 
						dr["DiscountPct"] == System.DBNull.Value ? 0 : (decimal)dr["DiscountPct"], 
						dr["Type"].ToString(), 
						dr["Category"].ToString(), 
						dr["StartDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["StartDate"], 
						dr["EndDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["EndDate"], 
						dr["MinQty"] == System.DBNull.Value ? 0 : (int)dr["MinQty"], 
						dr["MaxQty"] == System.DBNull.Value ? 0 : (int)dr["MaxQty"], 
						dr["rowguid"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)dr["rowguid"], 
						dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["ModifiedDate"]
						);
                 ObjList.Add(SpecialOfferObj);
				}
				ErrorSource = null;
            ErrorMessage = null;
            return ObjList;
		   }
         catch (System.Exception ex)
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
      /// Checks if a SpecialOffer record is already exist based on table's primary key.
      /// </summary>
      /// <returns>true if SpecialOffer record is already exist, else false</returns>
      public bool IsExist(int SpecialOfferID)
      {
         // This runs on Cnn with no transaction, because every write method resets Cmd.Connection
         // and Cmd.Transaction when it ends. Only the presence of a row is checked.
         try
         {
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "SpecialOfferSelect";
            Cmd.Parameters.AddWithValue("@SpecialOfferID", SpecialOfferID);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            System.Data.SqlClient.SqlDataReader dr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            if(!dr.HasRows) return false; else return true;
         }
         catch (System.Exception ex)
         {
            // Failures propagate here instead of being stored in ErrorSource and ErrorMessage.
            // InsertUpdate's catch turns them into -1.
            throw ex;
         }
         finally
         {
            Cnn.Close();
         }
         
      }
      /// <summary>
      /// Insert/Update a list of SpecialOffer records. This function is useful for
      /// batch insert/update.
      /// The SpecialOffer's property, HasChanges, is checked. If its value is true, then
      /// the object is inserted or updated. Otherwise, it is ignored.
      /// If an object failed to be inserted/updated, the object is added to the
      /// property InsertUpdateErrorList, which can be viewed later on.
      /// </summary>
      /// <param name="ObjList">List<SpecialOffer> object to be inserted/updated</param>
      /// <param name="UseTransaction">true to set transactional</param>
      /// <param name="sqlTransaction">if UseTransaction is true, then this param must be != null</param>
      /// <returns>-1 : an error occured </returns>
      /// <returns>0 : no record inserted/updated occured</returns>
      /// <returns> > 0 : successfully updated/inserted </returns>
      public int InsertUpdate(System.Collections.Generic.List<SpecialOffer> ObjList, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
      {
         // Each changed object is updated when its SpecialOfferID is found and inserted otherwise.
         // A -1 from either call is logged and the loop continues, and the total counts only the
         // other results. Example: three changed objects where the second fails and the others
         // each affect one row return 2, and one ErrorObj is added.
         int RetVal = 0;
         int Total = 0;
         try
         {
            foreach (SpecialOffer SpecialOfferObj in ObjList)
            {
               // Unchanged objects never reach IsExist and add nothing to the total.
               if (!SpecialOfferObj.HasChanges) continue;
               if (IsExist(SpecialOfferObj.SpecialOfferID)) RetVal = Update(SpecialOfferObj, UseTransaction, sqlTransaction);
               else RetVal = Insert(SpecialOfferObj, UseTransaction, sqlTransaction);
               if (RetVal == -1)
               {
                  // The list is created on the first failure and never cleared. It stays null
                  // until something fails, then accumulates entries across calls on the same
                  // instance.
                  if (InsertUpdateErrorList == null) InsertUpdateErrorList = new System.Collections.Generic.List<ErrorObj>();
                  // ErrorSource and ErrorMessage still hold what the failed Insert or Update just
                  // set.
                  InsertUpdateErrorList.Add(new ErrorObj(SpecialOfferObj, ErrorSource, ErrorMessage));
               }
               else Total += RetVal;
            }
            // Clearing here drops the last item's error text. Per-item details survive only in
            // InsertUpdateErrorList.
            ErrorSource = null;
            ErrorMessage = null;
            return Total;
         }
         catch (System.Exception ex)
         {
            ErrorSource = ex.Source;
            ErrorMessage = ex.Message;
            // -1 comes only from an exception outside the per-item calls, such as from IsExist or
            // a null ObjList. Objects handled before it have already been sent to the database.
            return -1;
         }
         finally
         {
            Cnn.Close();
         }
      }
	}
}
