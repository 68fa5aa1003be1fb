/*
 * Maps shopping cart item rows to and from ShoppingCartItem objects through stored procedures
 * named after the type plus an action. The controller keeps one connection and one reusable
 * command. Each method clears the parameters, opens the connection if needed and closes it in
 * finally, and the write methods also put the command back on the owned connection. Insert, Update
 * and Delete return affected row counts and leave error details in the public fields. The selects
 * return null for no rows or failure. InsertUpdate sends each changed item to Update or Insert
 * after an IsExist lookup.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;

namespace ElnoZa
{
    public class ShoppingCartItemController
    {
        /// <summary>
        /// Each controller has its own connection object, so writes through several controllers
        /// share a database transaction only when the same SqlTransaction is passed to each.
        /// </summary>
        SqlConnection Cnn = new SqlConnection("Data Source=.;Initial Catalog=elnoza;Integrated Security=True");

        /// <summary>
        /// Parameters are cleared at the start of every method so values from the previous call
        /// never carry into the next.
        /// </summary>
        SqlCommand Cmd = new SqlCommand();

        //To store error details in the event of an exception.
        //This property will be set to null if no exception occured.
        public string ErrorSource;
        public string ErrorMessage;

        //Holds errors in InsertUpdate method. Should be read/check after every InsertUpdate method execution
        public List<ErrorObj> InsertUpdateErrorList;

        public ShoppingCartItemController()
        {
            Cmd.Connection = Cnn;
        }

        //Accepts ShoppingCartItem Object and inserts it to database.
        public int Insert(ShoppingCartItem ShoppingCartItemObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Result: rows affected by ShoppingCartItemInsert, or -1 after any exception, with the
            // generated ShoppingCartItemID copied back onto the object.
            int rowsAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                // sqlTransaction is read only when UseTransaction is true; with false it may be
                // null and is ignored.
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ShoppingCartItemInsert";

                //Set the ADO.NET command's Transaction property
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;


                // ShoppingCartID is compared with null, so a missing one goes to the database as
                // DBNull, while Quantity and ProductID are sent as they are.
                Cmd.Parameters.AddWithValue("@ShoppingCartID", ShoppingCartItemObj.ShoppingCartID == null ? (object)DBNull.Value : ShoppingCartItemObj.ShoppingCartID);
                Cmd.Parameters.AddWithValue("@Quantity", ShoppingCartItemObj.Quantity);
                Cmd.Parameters.AddWithValue("@ProductID", ShoppingCartItemObj.ProductID);
                Cmd.Parameters.AddWithValue("@DateCreated", ShoppingCartItemObj.DateCreated);
                Cmd.Parameters.AddWithValue("@ModifiedDate", ShoppingCartItemObj.ModifiedDate);
                // Int output so the procedure can hand back the new key; no input value is
                // supplied for it.
                Cmd.Parameters.Add("@ShoppingCartItemID", SqlDbType.Int).Direction = ParameterDirection.Output;

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                rowsAffected = Cmd.ExecuteNonQuery();
                // Unboxing to int needs the procedure to set the output; if it stays DBNull the
                // cast throws after ExecuteNonQuery has finished, so -1 can follow a written row.
                ShoppingCartItemObj.ShoppingCartItemID = (int)Cmd.Parameters["@ShoppingCartItemID"].Value;
                // Checked after the key is copied in, so the object ends up marked clean only when
                // at least one row was written.
                if (rowsAffected > 0)
                    ShoppingCartItemObj.HasChanges = false;

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return rowsAffected;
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

        //Accepts ShoppingCartItem Object and updates the row in database.
        public int Update(ShoppingCartItem ShoppingCartItemObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // An item with no pending changes returns 0 at once, without a database round trip.
            if (ShoppingCartItemObj.HasChanges == false)
                return 0;
            else
            {
                int rowsAffected = 0;

                try
                {
                    Cmd.Parameters.Clear();
                    Cmd.CommandType = CommandType.StoredProcedure;
                    Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                    Cmd.CommandText = "ShoppingCartItemUpdate";

                    //Set the ADO.NET command's Transaction property
                    if (UseTransaction)
                        Cmd.Transaction = sqlTransaction;


                    // Update sends the key plus the same five values Insert sends, so the two
                    // procedures take matching inputs apart from the key's direction.
                    Cmd.Parameters.AddWithValue("@ShoppingCartItemID", ShoppingCartItemObj.ShoppingCartItemID);
                    Cmd.Parameters.AddWithValue("@ShoppingCartID", ShoppingCartItemObj.ShoppingCartID == null ? (object)DBNull.Value : ShoppingCartItemObj.ShoppingCartID);
                    Cmd.Parameters.AddWithValue("@Quantity", ShoppingCartItemObj.Quantity);
                    Cmd.Parameters.AddWithValue("@ProductID", ShoppingCartItemObj.ProductID);
                    Cmd.Parameters.AddWithValue("@DateCreated", ShoppingCartItemObj.DateCreated);
                    Cmd.Parameters.AddWithValue("@ModifiedDate", ShoppingCartItemObj.ModifiedDate);

                    if (Cnn.State != ConnectionState.Open)
                        Cnn.Open();

                    rowsAffected = Cmd.ExecuteNonQuery();
                    // Only a result of 1 marks the item saved; for example 0, when
                    // ShoppingCartItemID matches no row, leaves HasChanges true.
                    if (rowsAffected == 1)
                        ShoppingCartItemObj.HasChanges = false;

                    //Set exception properties to null
                    ErrorSource = null;
                    ErrorMessage = null;

                    return rowsAffected;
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
        }

        //Accepts ShoppingCartItem Object and Deletes the row in database.
        public int Delete(ShoppingCartItem ShoppingCartItemObj, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            int rowsAffected = 0;

            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Connection = UseTransaction ? sqlTransaction.Connection : Cnn;
                Cmd.CommandText = "ShoppingCartItemDelete";

                //Set the ADO.NET command's Transaction property
                if (UseTransaction)
                    Cmd.Transaction = sqlTransaction;


                Cmd.Parameters.AddWithValue("@ShoppingCartItemID", ShoppingCartItemObj.ShoppingCartItemID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                rowsAffected = Cmd.ExecuteNonQuery();
                // A deleted item is marked clean, so passing it to InsertUpdate afterwards does
                // nothing for it.
                if (rowsAffected == 1)
                    ShoppingCartItemObj.HasChanges = false;

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return rowsAffected;
            }
            catch (Exception ex)
            {
                ErrorSource = ex.Source;
                ErrorMessage = ex.Message;
                // An exception yields 0 here, the same as a key with no row. InsertUpdate never
                // calls Delete, so this value is not checked there.
                return 0;
            }
            finally
            {
                Cnn.Close();
                Cmd.Transaction = null;
                Cmd.Connection = Cnn;
            }
        }

        //Selects all ShoppingCartItem objects.
        public List<ShoppingCartItem> SelectAll()
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ShoppingCartItemSelectAll";

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader dr;

                // The reader is drained into the list inside the try, so closing the connection in
                // finally cannot cut the result short.
                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // An empty table gives null, not an empty list.
                if (dr.HasRows == false)
                    return null;

                List<ShoppingCartItem> ShoppingCartItemList = new List<ShoppingCartItem>();
                ShoppingCartItem ShoppingCartItemObj;

                while (dr.Read())
                {

                    // An integer column that is DBNull becomes 0 and a DBNull date becomes
                    // DateTime.MinValue; ShoppingCartID goes through ToString, so it is not null
                    // in the result even when the column is. For example, a row with a null
                    // Quantity yields an item with Quantity 0.
                    ShoppingCartItemObj = new ShoppingCartItem((dr["ShoppingCartItemID"] == DBNull.Value ? 0 : (int)dr["ShoppingCartItemID"]), dr["ShoppingCartID"].ToString(), (dr["Quantity"] == DBNull.Value ? 0 : (int)dr["Quantity"]), (dr["ProductID"] == DBNull.Value ? 0 : (int)dr["ProductID"]), (dr["DateCreated"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["DateCreated"]), (dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));

                    ShoppingCartItemList.Add(ShoppingCartItemObj);
                }

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return ShoppingCartItemList;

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

        //Selects specific ShoppingCartItem object based on primary key.
        public List<ShoppingCartItem> Select(Int32 ShoppingCartItemID)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ShoppingCartItemSelect";


                // Returns a list of the rows with this key, or null when there are none.
                Cmd.Parameters.AddWithValue("@ShoppingCartItemID", ShoppingCartItemID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader dr;

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (dr.HasRows == false)
                    return null;

                List<ShoppingCartItem> ShoppingCartItemList = new List<ShoppingCartItem>();
                ShoppingCartItem ShoppingCartItemObj;

                while (dr.Read())
                {

                    ShoppingCartItemObj = new ShoppingCartItem((dr["ShoppingCartItemID"] == DBNull.Value ? 0 : (int)dr["ShoppingCartItemID"]), dr["ShoppingCartID"].ToString(), (dr["Quantity"] == DBNull.Value ? 0 : (int)dr["Quantity"]), (dr["ProductID"] == DBNull.Value ? 0 : (int)dr["ProductID"]), (dr["DateCreated"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["DateCreated"]), (dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));

                    ShoppingCartItemList.Add(ShoppingCartItemObj);
                }

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return ShoppingCartItemList;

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

        //Selects specific ShoppingCartItem object(s) based on WHERE expression.
        public List<ShoppingCartItem> SelectWhere(string whereExpression)
        {
            try
            {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Clear();
                Cmd.CommandText = "ShoppingCartItemSelectWhere";

                // The whole filter travels as one parameter value to ShoppingCartItemSelectWhere,
                // and what it matches depends on that procedure.
                Cmd.Parameters.AddWithValue("@whereExpression", whereExpression);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader dr;

                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (dr.HasRows == false)
                    return null;

                List<ShoppingCartItem> ShoppingCartItemList = new List<ShoppingCartItem>();
                ShoppingCartItem ShoppingCartItemObj;

                while (dr.Read())
                {

                    ShoppingCartItemObj = new ShoppingCartItem((dr["ShoppingCartItemID"] == DBNull.Value ? 0 : (int)dr["ShoppingCartItemID"]), dr["ShoppingCartID"].ToString(), (dr["Quantity"] == DBNull.Value ? 0 : (int)dr["Quantity"]), (dr["ProductID"] == DBNull.Value ? 0 : (int)dr["ProductID"]), (dr["DateCreated"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["DateCreated"]), (dr["ModifiedDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ModifiedDate"]));

                    ShoppingCartItemList.Add(ShoppingCartItemObj);
                }

                //Set exception properties to null
                ErrorSource = null;
                ErrorMessage = null;

                return ShoppingCartItemList;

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

        //Returns True if ShoppingCartItem with ShoppingCartItemID exists.
        public bool IsExist(Int32 ShoppingCartItemID)
        {
            // Reuses ShoppingCartItemSelect and only checks HasRows; no item is built.
            try
            {
                Cmd.Parameters.Clear();
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "ShoppingCartItemSelect";


                Cmd.Parameters.AddWithValue("@ShoppingCartItemID", ShoppingCartItemID);

                if (Cnn.State != ConnectionState.Open)
                    Cnn.Open();

                SqlDataReader dr;
                dr = Cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (dr.HasRows == false)
                    return false;
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged, so callers of IsExist handle database errors themselves;
                // InsertUpdate turns them into -1.
                throw;
            }
            finally
            {
                Cnn.Close();
            }
        }

        //Insert or Update an ShoppingCartItem object in the list.
        public int InsertUpdate(List<ShoppingCartItem> ObjList, bool UseTransaction, SqlTransaction sqlTransaction)
        {
            // Each item's result goes into rowsAffected, and only results other than -1 are added
            // to rowsAffected1, which is returned.
            int rowsAffected = 0;
            int rowsAffected1 = 0;

            try
            {
                // Items are handled in list order, each in its own procedure call; with
                // UseTransaction false, earlier items stay written if a later one fails.
                foreach (ShoppingCartItem ShoppingCartItemObj in ObjList)
                {
                    //do our InsertUpdate logic if object ChangeStatus is true
                    if (ShoppingCartItemObj.HasChanges == false)
                        continue;

                    // Example: an item whose ShoppingCartItemID has no row goes to Insert and gets
                    // a new key, while one whose key is found goes to Update. The lookup runs on
                    // the owned connection, not in sqlTransaction.
                    if (IsExist(ShoppingCartItemObj.ShoppingCartItemID))
                        rowsAffected = Update(ShoppingCartItemObj, UseTransaction, sqlTransaction);
                    else
                        rowsAffected = Insert(ShoppingCartItemObj, UseTransaction, sqlTransaction);

                    // Only -1 counts as failure, so a 0 from Update is added as a success.
                    if (rowsAffected == -1)
                    {
                        if (InsertUpdateErrorList == null)
                            InsertUpdateErrorList = new List<ErrorObj>();

                        // The entry pairs the item with the ErrorSource and ErrorMessage that its
                        // failed call just set.
                        InsertUpdateErrorList.Add(new ErrorObj(ShoppingCartItemObj, ErrorSource, ErrorMessage));
                    }
                    else
                        rowsAffected1 += rowsAffected;

                }

                //Set exception properties to null
                ErrorSource = null;
                // Cleared even when failures were recorded, so after this method the failures are
                // found only in InsertUpdateErrorList.
                ErrorMessage = null;

                return rowsAffected1;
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
