/*
 * Holds the column values of one customer record, plus a flag saying whether the object was edited
 * since it was built or last saved. Every property setter other than HasChanges stores its value
 * and raises the flag. All three constructors leave the flag false, so objects filled from query
 * results start clean. CustomerController skips objects whose flag is false and clears the flag
 * after a successful write.
 */
using System;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class Customer
    {
        //Fields
        private int _CustomerID;
        private int _TerritoryID;
        private string _AccountNumber;
        private string _CustomerType;
        private Guid _rowguid;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Dirty flag. It turns true on any property assignment, even one that writes the value
        /// already held, and only outside code turns it back to false.
        /// </summary>
        private bool _HasChanges;

        //Properties
        public int CustomerID
        {
            get { return this._CustomerID; }
            set
            {
                {
                    this._CustomerID = value;
                    this._HasChanges = true;
                }
            }
        }
        public int TerritoryID
        {
            get { return this._TerritoryID; }
            set
            {
                {
                    this._TerritoryID = value;
                    this._HasChanges = true;
                }
            }
        }
        public string AccountNumber
        {
            get { return this._AccountNumber; }
            set
            {
                {
                    this._AccountNumber = value;
                    this._HasChanges = true;
                }
            }
        }
        public string CustomerType
        {
            get { return this._CustomerType; }
            set
            {
                {
                    this._CustomerType = value;
                    this._HasChanges = true;
                }
            }
        }
        public Guid rowguid
        {
            get { return this._rowguid; }
            set
            {
                {
                    this._rowguid = value;
                    this._HasChanges = true;
                }
            }
        }
        public DateTime ModifiedDate
        {
            get { return this._ModifiedDate; }
            set
            {
                {
                    this._ModifiedDate = value;
                    this._HasChanges = true;
                }
            }
        }
        public bool HasChanges
        {
            get { return this._HasChanges; }
            set { this._HasChanges = value; }
        }

        //Constructor
        public Customer()
        {
            this._HasChanges = false;
        }
        /// <summary>
        /// Fills every column without marking the object dirty; the controller's select methods
        /// build their results through this constructor.
        /// </summary>
        public Customer(int CustomerID, int TerritoryID, string AccountNumber, string CustomerType, Guid rowguid, DateTime ModifiedDate)
        {
            this._CustomerID = CustomerID;
            this._TerritoryID = TerritoryID;
            this._AccountNumber = AccountNumber;
            this._CustomerType = CustomerType;
            this._rowguid = rowguid;
            this._ModifiedDate = ModifiedDate;
            this._HasChanges = false;
        }
        /// <summary>
        /// Sets only the key and leaves the other fields at their defaults (0, null, Guid.Empty,
        /// DateTime.MinValue). That is enough for CustomerController.Delete, which sends nothing
        /// but CustomerID.
        /// </summary>
        public Customer(int CustomerID)
        {
            this._CustomerID = CustomerID;
            this._HasChanges = false;
        }
    }
}
