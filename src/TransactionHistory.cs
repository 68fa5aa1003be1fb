/*
 * Holds one transaction-history record in memory and tracks whether it has been edited since it
 * was built or last saved. Each data property setter marks the object changed, while every
 * constructor leaves it clean. TransactionHistoryController reads the flag to skip unchanged
 * objects and clears it after a successful write.
 */
using System;

namespace ElnoZa
{
    public class TransactionHistory
    {
        private int _TransactionID;
        private int _ProductID;
        private int _ReferenceOrderID;
        private int _ReferenceOrderLineID;
        private DateTime _TransactionDate;
        private string _TransactionType;
        private int _Quantity;
        private decimal _ActualCost;
        private DateTime _ModifiedDate;

        /// <summary>
        /// InsertUpdate and Update skip the object while this is false, and a successful Insert,
        /// Update or Delete resets it to false.
        /// </summary>
        private bool _HasChanges;

        public TransactionHistory()
        {
            _HasChanges = false;
        }
        /// <summary>
        /// The controller's select methods use this constructor when loading rows, so objects read
        /// from the database start unchanged and InsertUpdate ignores them until they are edited.
        /// </summary>
        public TransactionHistory(int TransactionID, int ProductID, int ReferenceOrderID, int ReferenceOrderLineID, DateTime TransactionDate, string TransactionType, int Quantity, decimal ActualCost, DateTime ModifiedDate)
        {
            _TransactionID = TransactionID;
            _ProductID = ProductID;
            _ReferenceOrderID = ReferenceOrderID;
            _ReferenceOrderLineID = ReferenceOrderLineID;
            _TransactionDate = TransactionDate;
            _TransactionType = TransactionType;
            _Quantity = Quantity;
            _ActualCost = ActualCost;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Sets only the key; the other fields keep their defaults (0, null, DateTime.MinValue),
        /// and the object starts clean.
        /// </summary>
        public TransactionHistory(int TransactionID)
        {
            _TransactionID = TransactionID;
            _HasChanges = false;
        }
     
        /// <summary>
        /// Like every data setter, assigning the key marks the object changed, even if the same
        /// value is assigned again.
        /// </summary>
        public int TransactionID
        {
            get { return _TransactionID; }
            set { _TransactionID = value; HasChanges = true; }
        }
        public int ProductID
        {
            get { return _ProductID; }
            set { _ProductID = value; HasChanges = true; }
        }
        public int ReferenceOrderID
        {
            get { return _ReferenceOrderID; }
            set { _ReferenceOrderID = value; HasChanges = true; }
        }
        public int ReferenceOrderLineID
        {
            get { return _ReferenceOrderLineID; }
            set { _ReferenceOrderLineID = value; HasChanges = true; }
        }
        public DateTime TransactionDate
        {
            get { return _TransactionDate; }
            set { _TransactionDate = value; HasChanges = true; }
        }
        /// <summary>
        /// Can hold null. The controller sends a null as DBNull.Value, and on reading it turns a
        /// NULL column into an empty string.
        /// </summary>
        public string TransactionType
        {
            get { return _TransactionType; }
            set { _TransactionType = value; HasChanges = true; }
        }
        public int Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; HasChanges = true; }
        }
        public decimal ActualCost
        {
            get { return _ActualCost; }
            set { _ActualCost = value; HasChanges = true; }
        }
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; HasChanges = true; }
        }
        /// <summary>
        /// This setter bypasses change tracking, so assigning it only records the given state.
        /// </summary>
        public  bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }


    }
}
