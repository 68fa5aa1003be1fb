namespace ElnoZa
{
	/// <summary>
	/// Controller for VendorContact objects that implements CRUD Operation on the database.
	/// </summary>
	public class VendorContactController
	{      
		/// <summary>
		/// One connection and one command serve every method of the instance. Calls on the same
		/// controller must not overlap, since each call rewrites the command's text, parameters and
		/// transaction.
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
      public VendorContactController()
		{
			// Local default SQL Server instance with Windows authentication.
			Cnn = new System.Data.SqlClient.SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");
			Cmd = new System.Data.SqlClient.SqlCommand();
			// The select methods and IsExist never assign Cmd.Connection. They depend on this link
			// plus the reset in the write methods' finally blocks.
			Cmd.Connection= Cnn;
		}
      /// <summary>
      /// Inserts a VendorContact record.
      /// </summary>
      /// <param name="VendorContactObj">VendorContact object to be inserted</param>
      /// <param name="UseTransaction">true to set transactional</param>
      /// <param name="sqlTransaction">if UseTransaction is true, then this param must be != null</param>
      /// <returns>-1 : an error occured </returns>
      /// <returns>0 : no record inserted</returns>
      /// <returns> > 0 : success </returns>
      public int Insert(VendorContact VendorContactObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
      {
         int RetVal = 0;
         try
         {
            Cmd.Parameters.Clear();
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // With UseTransaction true, a null sqlTransaction throws here and is reported as -1.
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "VendorContactInsert";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            Cmd.Parameters.AddWithValue("@VendorID", VendorContactObj.VendorID);
            Cmd.Parameters.AddWithValue("@ContactID", VendorContactObj.ContactID);
            Cmd.Parameters.AddWithValue("@ContactTypeID", VendorContactObj.ContactTypeID);
            Cmd.Parameters.AddWithValue("@ModifiedDate", VendorContactObj.ModifiedDate);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            RetVal = Cmd.ExecuteNonQuery();
				// Zero rows leaves HasChanges set, so the next InsertUpdate tries the object
				// again.
				if (RetVal>0) VendorContactObj.HasChanges = false;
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
            // Resetting Transaction and Connection stops later calls that don't assign them from
            // running on the transaction's connection.
            Cnn.Close();
            Cmd.Transaction = null;
            Cmd.Connection = Cnn;
         }
      }
      /// <summary>
      /// Updates a VendorContact record.
      /// </summary>
      /// <param name="VendorContactObj">VendorContact object to be updated</param>
      /// <param name="UseTransaction">true to set transactional</param>
      /// <param name="sqlTransaction">if UseTransaction is true, then this param must be != null</param>
      /// <returns>-1 : an error occured </returns>
      /// <returns>0 : no record updated</returns>
      /// <returns> > 0 : success </returns>
      public int Update(VendorContact VendorContactObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
      {
			// Unchanged objects return 0 before any database work, the same value as an update
			// that matched no row.
			if (!VendorContactObj.HasChanges) return 0;
         int RetVal = 0;
         try
         {
            Cmd.Parameters.Clear();
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "VendorContactUpdate";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            Cmd.Parameters.AddWithValue("@VendorID", VendorContactObj.VendorID);
            Cmd.Parameters.AddWithValue("@ContactID", VendorContactObj.ContactID);
            Cmd.Parameters.AddWithValue("@ContactTypeID", VendorContactObj.ContactTypeID);
            Cmd.Parameters.AddWithValue("@ModifiedDate", VendorContactObj.ModifiedDate);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            RetVal = Cmd.ExecuteNonQuery();
            // Only a single-row update clears HasChanges; 0 rows or more than one leaves it set.
            if (RetVal==1) VendorContactObj.HasChanges = false;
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
      /// Deletes a VendorContact record based on table's primary key.
      /// </summary>
      /// <param name="VendorContactObj">VendorContact object to be deleted</param>
      /// <param name="UseTransaction">true to set transactional</param>
      /// <param name="sqlTransaction">if UseTransaction is true, then this param must be != null</param>
      /// <returns> 0 : no record deleted</returns>
      /// <returns> 1 : success </returns>
      public int Delete(VendorContact VendorContactObj, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
      {
         int RetVal = 0;
         try
         {
            Cmd.Parameters.Clear();
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
            Cmd.CommandText = "VendorContactDelete";
            if (UseTransaction) Cmd.Transaction = sqlTransaction;
            // Rows are addressed by the VendorID and ContactID pair only.
            Cmd.Parameters.AddWithValue("@VendorID", VendorContactObj.VendorID);
            Cmd.Parameters.AddWithValue("@ContactID", VendorContactObj.ContactID);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            RetVal = Cmd.ExecuteNonQuery();
            if (RetVal==1) VendorContactObj.HasChanges = false;
            ErrorSource = null;
            ErrorMessage = null;
            return RetVal;
         }
         catch (System.Exception ex)
         {
            ErrorSource = ex.Source;
            ErrorMessage = ex.Message;
            // An exception also returns 0, with ErrorMessage set. A non-null ErrorMessage is what
            // separates a failure from a missing row.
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
      /// Select all records from VendorContact table.
      /// </summary>
      /// <returns>List<VendorContact> type containing all records </returns>
      public System.Collections.Generic.List<VendorContact> SelectAll()
		{
         try
         { 
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "VendorContactSelectAll";
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            System.Data.SqlClient.SqlDataReader dr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            // Returns null rather than an empty list when nothing matches. The catch also returns
            // null.
            if(!dr.HasRows) return null;
			   System.Collections.Generic.List<VendorContact> ObjList = new System.Collections.Generic.List<VendorContact>();
				while (dr.Read())
				{
                // NULL columns become 0 or DateTime.MinValue. A non-null value of a CLR type other
                // than the one cast here makes the cast throw, and the method returns null.
                VendorContact VendorContactObj = new VendorContact(
						dr["VendorID"] == System.DBNull.Value ? 0 : (int)dr["VendorID"], 
						dr["ContactID"] == System.DBNull.Value ? 0 : (int)dr["ContactID"], 
						dr["ContactTypeID"] == System.DBNull.Value ? 0 : (int)dr["ContactTypeID"], 
						dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["ModifiedDate"]
						);
                 ObjList.Add(VendorContactObj);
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
      /// Select all records from VendorContact table based on table's primary key.
      /// </summary>
      /// <returns>List<VendorContact> type containing all records </returns>
      public System.Collections.Generic.List<VendorContact> Select(int VendorID, int ContactID)
		{
         try
         { 
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "VendorContactSelect";
            Cmd.Parameters.AddWithValue("@VendorID", VendorID);
            Cmd.Parameters.AddWithValue("@ContactID", ContactID);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            System.Data.SqlClient.SqlDataReader dr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            if(!dr.HasRows) return null;
			   System.Collections.Generic.List<VendorContact> ObjList = new System.Collections.Generic.List<VendorContact>();
				while (dr.Read())
				{
                VendorContact VendorContactObj = new VendorContact(
						dr["VendorID"] == System.DBNull.Value ? 0 : (int)dr["VendorID"], 
						dr["ContactID"] == System.DBNull.Value ? 0 : (int)dr["ContactID"], 
						dr["ContactTypeID"] == System.DBNull.Value ? 0 : (int)dr["ContactTypeID"], 
						dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["ModifiedDate"]
						);
                 ObjList.Add(VendorContactObj);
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
      /// Select all records from VendorContact table based on an SQL where expression.
      /// </summary>
      /// <returns>List<VendorContact> type containing all records </returns>
      public System.Collections.Generic.List<VendorContact> SelectWhere(string whereExpression)
		{
         try
         { 
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "VendorContactSelectWhere";
            // Passed as one string parameter; its syntax is whatever VendorContactSelectWhere
            // accepts.
            Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            System.Data.SqlClient.SqlDataReader dr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            if(!dr.HasRows) return null;
			   System.Collections.Generic.List<VendorContact> ObjList = new System.Collections.Generic.List<VendorContact>();
				while (dr.Read())
				{
                VendorContact VendorContactObj = new VendorContact(
						dr["VendorID"] == System.DBNull.Value ? 0 : (int)dr["VendorID"], 
						dr["ContactID"] == System.DBNull.Value ? 0 : (int)dr["ContactID"], 
						dr["ContactTypeID"] == System.DBNull.Value ? 0 : (int)dr["ContactTypeID"], 
						dr["ModifiedDate"] == System.DBNull.Value ? System.DateTime.MinValue : (System.DateTime)dr["ModifiedDate"]
						);
                 ObjList.Add(VendorContactObj);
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
      /// Checks if a VendorContact record is already exist based on table's primary key.
      /// </summary>
      /// <returns>true if VendorContact record is already exist, else false</returns>
      public bool IsExist(int VendorID, int ContactID)
      {
         try
         {
            Cmd.CommandType = System.Data.CommandType.StoredProcedure;
            Cmd.Parameters.Clear();
            Cmd.CommandText = "VendorContactSelect";
            Cmd.Parameters.AddWithValue("@VendorID", VendorID);
            Cmd.Parameters.AddWithValue("@ContactID", ContactID);
            if (Cnn.State != System.Data.ConnectionState.Open) Cnn.Open();
            System.Data.SqlClient.SqlDataReader dr = Cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            if(!dr.HasRows) return false; else return true;
         }
         catch (System.Exception ex)
         {
            // Rethrown instead of being stored in ErrorMessage, so a failure here escapes to
            // InsertUpdate's catch and ends the batch.
            throw ex;
         }
         finally
         {
            Cnn.Close();
         }
         
      }
      /// <summary>
      /// Insert/Update a list of VendorContact records. This function is useful for
      /// batch insert/update.
      /// The VendorContact's property, HasChanges, is checked. If its value is true, then
      /// the object is inserted or updated. Otherwise, it is ignored.
      /// If an object failed to be inserted/updated, the object is added to the
      /// property InsertUpdateErrorList, which can be viewed later on.
      /// </summary>
      /// <param name="ObjList">List<VendorContact> object to be inserted/updated</param>
      /// <param name="UseTransaction">true to set transactional</param>
      /// <param name="sqlTransaction">if UseTransaction is true, then this param must be != null</param>
      /// <returns>-1 : an error occured </returns>
      /// <returns>0 : no record inserted/updated occured</returns>
      /// <returns> > 0 : successfully updated/inserted </returns>
      public int InsertUpdate(System.Collections.Generic.List<VendorContact> ObjList, bool UseTransaction, System.Data.SqlClient.SqlTransaction sqlTransaction)
      {
         int RetVal = 0;
         int Total = 0;
         try
         {
            foreach (VendorContact VendorContactObj in ObjList)
            {
               if (!VendorContactObj.HasChanges) continue;
               // Existence is checked on the controller's own connection, not inside
               // sqlTransaction. A pair that isn't found leads to Insert.
               if (IsExist(VendorContactObj.VendorID, VendorContactObj.ContactID)) RetVal = Update(VendorContactObj, UseTransaction, sqlTransaction);
               else RetVal = Insert(VendorContactObj, UseTransaction, sqlTransaction);
               // A failed object is logged and skipped, and its -1 is not added to Total. For
               // example, results 1, -1, 1 give a Total of 2 and one ErrorObj.
               if (RetVal == -1)
               {
                  // The list is never cleared here, so failures from earlier calls remain in it.
                  if (InsertUpdateErrorList == null) InsertUpdateErrorList = new System.Collections.Generic.List<ErrorObj>();
                  InsertUpdateErrorList.Add(new ErrorObj(VendorContactObj, ErrorSource, ErrorMessage));
               }
               else Total += RetVal;
            }
            // Cleared even after per-object failures, which are recorded only in
            // InsertUpdateErrorList.
            ErrorSource = null;
            ErrorMessage = null;
            return Total;
         }
         catch (System.Exception ex)
         {
            // Reached when IsExist throws or ObjList is null. Writes already made remain unless
            // the caller rolls back sqlTransaction.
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
