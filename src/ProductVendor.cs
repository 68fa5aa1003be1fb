/*
 * Holds one product-vendor pairing with pricing, lead-time, order-quantity and receipt fields, and
 * tracks whether any of them was altered after construction. The pairing is keyed by two
 * identifiers, so the key-only constructor takes both. Constructors leave the change flag false
 * and each data setter raises it, letting a caller load values, edit them, and check HasChanges
 * before saving. No setter validates its value, so no limits between the quantity fields are
 * enforced here.
 */
using System;

namespace ElnoZa
{
    public class ProductVendor
    {
        private int _ProductID;
        private int _VendorID;
        private int _AverageLeadTime;
        private decimal _StandardPrice;
        private decimal _LastReceiptCost;
        private DateTime _LastReceiptDate;
        private int _MinOrderQty;
        private int _MaxOrderQty;
        private int _OnOrderQty;
        private string _UnitMeasureCode;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Only the data setters set this true; once an object is constructed, it returns to false
        /// only when a caller assigns HasChanges.
        /// </summary>
        private bool _HasChanges;

        /// <summary>
        /// Default constructor
        /// Use this when inserting
        /// </summary>
        public ProductVendor()
        {
            // Every field keeps its type default (zero, null or the default date) until a property
            // is set.
            _HasChanges = false;
        }

        /// <summary>
        /// Overloaded constructor
        /// Use this when updating
        /// </summary>
        public ProductVendor(int ProductID, int VendorID, int AverageLeadTime, decimal StandardPrice,
            decimal LastReceiptCost, DateTime LastReceiptDate, int MinOrderQty, int MaxOrderQty, int OnOrderQty,
            string UnitMeasureCode, DateTime ModifiedDate)
        {
            // Common members
            _ProductID = ProductID;
            _VendorID = VendorID;
            _AverageLeadTime = AverageLeadTime;
            _StandardPrice = StandardPrice;
            _LastReceiptCost = LastReceiptCost;
            _LastReceiptDate = LastReceiptDate;
            _MinOrderQty = MinOrderQty;
            _MaxOrderQty = MaxOrderQty;
            _OnOrderQty = OnOrderQty;
            _UnitMeasureCode = UnitMeasureCode;
            _ModifiedDate = ModifiedDate;
            // Assigning fields directly rather than through the properties is what keeps the flag
            // false here; routing them through the setters would mark a freshly loaded object as
            // changed.
            _HasChanges = false;
        }

        /// <summary>
        /// Partial Constructor
        /// For use with the Delete method
        /// </summary>
        public ProductVendor(int ProductID, int VendorID)
        {
            // Primary Key(s)
            _ProductID = ProductID;
            _VendorID = VendorID;
            // Only ProductID and VendorID are set; prices, quantities, dates and the unit code
            // keep their defaults, so the object identifies a pairing but describes nothing else.
            _HasChanges = false;
        }

        /// <summary>
        /// ProductID
        /// </summary>
        public int ProductID
        {
            get { return _ProductID; }
            set
            {
                _ProductID = value;
                // Changing either part of the key marks the object changed like any other field,
                // and the previous value is overwritten, so the earlier pair is not kept anywhere
                // in the object.
                _HasChanges = true;
            }
        }

        /// <summary>
        /// VendorID
        /// </summary>
        public int VendorID
        {
            get { return _VendorID; }
            set
            {
                _VendorID = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// AverageLeadTime
        /// </summary>
        public int AverageLeadTime
        {
            get { return _AverageLeadTime; }
            set
            {
                _AverageLeadTime = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// StandardPrice
        /// </summary>
        public decimal StandardPrice
        {
            get { return _StandardPrice; }
            set
            {
                _StandardPrice = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// LastReceiptCost
        /// </summary>
        public decimal LastReceiptCost
        {
            get { return _LastReceiptCost; }
            set
            {
                _LastReceiptCost = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// LastReceiptDate
        /// </summary>
        public DateTime LastReceiptDate
        {
            get { return _LastReceiptDate; }
            set
            {
                _LastReceiptDate = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// MinOrderQty
        /// </summary>
        public int MinOrderQty
        {
            get { return _MinOrderQty; }
            set
            {
                _MinOrderQty = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// MaxOrderQty
        /// </summary>
        public int MaxOrderQty
        {
            get { return _MaxOrderQty; }
            set
            {
                _MaxOrderQty = value;
                // Nothing ties MaxOrderQty to MinOrderQty; for example MinOrderQty 10 with
                // MaxOrderQty 5 is accepted, and each assignment raises the flag.
                _HasChanges = true;
            }
        }

        /// <summary>
        /// OnOrderQty
        /// </summary>
        public int OnOrderQty
        {
            get { return _OnOrderQty; }
            set
            {
                _OnOrderQty = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// UnitMeasureCode
        /// </summary>
        public string UnitMeasureCode
        {
            get { return _UnitMeasureCode; }
            set
            {
                _UnitMeasureCode = value;
                // The string is stored as given, null included, with no length or format check.
                _HasChanges = true;
            }
        }

        /// <summary>
        /// ModifiedDate
        /// </summary>
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// Has Changes boolean
        /// </summary>
        public bool HasChanges
        {
            get { return _HasChanges; }
            // Writing false is the only way to reset tracking after a save; writing true marks the
            // object changed without altering any data.
            set { _HasChanges = value; }
        }
    }
}
