/*
 * Holds one purchase order line as plain fields plus a dirty flag. Every property setter stores
 * its value and sets _HasChanges to true. Every constructor leaves the flag false, so an object
 * filled from stored values starts clean and only later assignments mark it changed. HasChanges
 * has a public setter so code that persists the object can clear the flag after a successful
 * write.
 */
namespace ElnoZa
{
    using System;

    public class PurchaseOrderDetail
    {
		/// <summary>
		/// These two ints identify the line; the two-argument constructor sets only them.
		/// </summary>
		private int _PurchaseOrderID;
		private int _PurchaseOrderDetailID;
		private System.DateTime _DueDate;
		/// <summary>
		/// OrderQty is a short, so it cannot exceed 32767; the received, rejected and stocked
		/// quantities are decimals with no such limit.
		/// </summary>
		private short _OrderQty;
		private int _ProductID;
		private decimal _UnitPrice;
		/// <summary>
		/// LineTotal is stored exactly as given. Nothing in this class keeps it equal to OrderQty
		/// times UnitPrice: with 5 units at 2.50 it still holds whatever value was assigned.
		/// </summary>
		private decimal _LineTotal;
		private decimal _ReceivedQty;
		private decimal _RejectedQty;
		private decimal _StockedQty;
		private System.DateTime _ModifiedDate;
        /// <summary>
        /// The dirty flag: false after any constructor, true after any property assignment.
        /// </summary>
        private bool _HasChanges;

        public PurchaseOrderDetail() 
        {
            _HasChanges = false;
        }

        public PurchaseOrderDetail(int PurchaseOrderID, int PurchaseOrderDetailID, System.DateTime DueDate, short OrderQty, int ProductID, decimal UnitPrice, decimal LineTotal, decimal ReceivedQty, decimal RejectedQty, decimal StockedQty, System.DateTime ModifiedDate)
        {
             _PurchaseOrderID = PurchaseOrderID;
             _PurchaseOrderDetailID = PurchaseOrderDetailID;
             _DueDate = DueDate;
             _OrderQty = OrderQty;
             _ProductID = ProductID;
             _UnitPrice = UnitPrice;
             _LineTotal = LineTotal;
             _ReceivedQty = ReceivedQty;
             _RejectedQty = RejectedQty;
             _StockedQty = StockedQty;
             _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Every other field keeps its default: zero for the numbers and DateTime.MinValue for both
        /// dates, with HasChanges false.
        /// </summary>
        public PurchaseOrderDetail(int PurchaseOrderID, int PurchaseOrderDetailID)
        {
            this._PurchaseOrderID = PurchaseOrderID;
            this._PurchaseOrderDetailID = PurchaseOrderDetailID;
            _HasChanges = false;
        }

        public int PurchaseOrderID
        {
            get { return _PurchaseOrderID; }
            set
            {
                _PurchaseOrderID = value;
                // Set even when the new value equals the old one, so any assignment marks the
                // object dirty.
                _HasChanges = true;
            }
        }
        public int PurchaseOrderDetailID
        {
            get { return _PurchaseOrderDetailID; }
            set
            {
                _PurchaseOrderDetailID = value;
                _HasChanges = true;
            }
        }
        public System.DateTime DueDate
        {
            get { return _DueDate; }
            set
            {
                _DueDate = value;
                _HasChanges = true;
            }
        }
        public short OrderQty
        {
            get { return _OrderQty; }
            set
            {
                _OrderQty = value;
                _HasChanges = true;
            }
        }
        public int ProductID
        {
            get { return _ProductID; }
            set
            {
                _ProductID = value;
                _HasChanges = true;
            }
        }
        public decimal UnitPrice
        {
            get { return _UnitPrice; }
            set
            {
                _UnitPrice = value;
                _HasChanges = true;
            }
        }
        public decimal LineTotal
        {
            get { return _LineTotal; }
            set
            {
                _LineTotal = value;
                _HasChanges = true;
            }
        }
        public decimal ReceivedQty
        {
            get { return _ReceivedQty; }
            set
            {
                _ReceivedQty = value;
                _HasChanges = true;
            }
        }
        public decimal RejectedQty
        {
            get { return _RejectedQty; }
            set
            {
                _RejectedQty = value;
                _HasChanges = true;
            }
        }
        public decimal StockedQty
        {
            get { return _StockedQty; }
            set
            {
                _StockedQty = value;
                _HasChanges = true;
            }
        }
        public System.DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
        }
        /// <summary>
        /// The setter changes only the flag; assigning false drops the dirty mark without restoring
        /// earlier field values.
        /// </summary>
        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
    }
}
