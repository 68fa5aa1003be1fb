/*
 * Holds the column values of one product cost history row, plus a flag recording edits. Every
 * property setter other than HasChanges stores its value and sets the flag. The three constructors
 * leave it false, so rows built by ProductCostHistoryController's selects start clean and its
 * InsertUpdate skips them until edited. ProductID and StartDate together pick out the row in that
 * controller's calls.
 */
using System;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class ProductCostHistory
    {
        //Fields
        private int _ProductID;
        private DateTime _StartDate;
        /// <summary>
        /// Holds DateTime.MinValue when the stored end date is NULL; the controller sends MinValue
        /// back as NULL.
        /// </summary>
        private DateTime _EndDate;
        private decimal _StandardCost;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Dirty flag, set by any property write, even of an unchanged value, and cleared only from
        /// outside.
        /// </summary>
        private bool _HasChanges;

        //Properties
        public int ProductID
        {
            get { return this._ProductID; }
            set
            {
                {
                    this._ProductID = value;
                    this._HasChanges = true;
                }
            }
        }
        public DateTime StartDate
        {
            get { return this._StartDate; }
            set
            {
                {
                    this._StartDate = value;
                    this._HasChanges = true;
                }
            }
        }
        public DateTime EndDate
        {
            get { return this._EndDate; }
            set
            {
                {
                    this._EndDate = value;
                    this._HasChanges = true;
                }
            }
        }
        public decimal StandardCost
        {
            get { return this._StandardCost; }
            set
            {
                {
                    this._StandardCost = value;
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
        public ProductCostHistory()
        {
            this._HasChanges = false;
        }
        /// <summary>
        /// Takes every column and leaves the object clean; the controller's select methods build
        /// results through it.
        /// </summary>
        public ProductCostHistory(int ProductID, DateTime StartDate, DateTime EndDate, decimal StandardCost, DateTime ModifiedDate)
        {
            this._ProductID = ProductID;
            this._StartDate = StartDate;
            this._EndDate = EndDate;
            this._StandardCost = StandardCost;
            this._ModifiedDate = ModifiedDate;
            this._HasChanges = false;
        }
        /// <summary>
        /// Sets only the two key columns, which is all the controller's Delete sends.
        /// </summary>
        public ProductCostHistory(int ProductID, DateTime StartDate)
        {
            this._ProductID = ProductID;
            this._StartDate = StartDate;
            this._HasChanges = false;
        }
    }
}
