/*
 * Holds one purchase order header row as a plain data object with change tracking: each field
 * lives in a private backing member, and the property setters mark the object dirty. The
 * controller builds instances from query results through the full constructor, which leaves
 * HasChanges false because it writes the backing fields directly. It later reads HasChanges to
 * decide whether Update or InsertUpdate should send the object to the database. A caller that
 * edits properties therefore sees HasChanges become true, and a successful save clears it again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class PurchaseOrderHeader
    {
        #region Members
        private int _PurchaseOrderID;
        private byte _RevisionNumber;
        private byte _Status;
        private int _EmployeeID;
        private int _VendorID;
        private int _ShipMethodID;
        private DateTime _OrderDate;
        private DateTime _ShipDate;
        private decimal _SubTotal;
        private decimal _TaxAmt;
        private decimal _Freight;
        private decimal _TotalDue;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Dirty flag read by the controller. True means at least one property was assigned since
        /// construction or since the last successful save, even if the assigned value equals the
        /// old one.
        /// </summary>
        private Boolean _HasChanges;
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: IDs and money at 0 and all dates at
        /// DateTime.MinValue, so an unset ShipDate is later sent to the database as NULL.
        /// </summary>
        public PurchaseOrderHeader()
        {
            _HasChanges = false;
        }

        // This overloaded constructor instantiates the object directly after a Select or SelectWhere returns a PurchaseOrderHeader object that cannot have changes. This also works if the item is added to a List<PurchaseOrderHeader>.
        public PurchaseOrderHeader(int PurchaseOrderID, byte RevisionNumber, byte Status, int EmployeeID, int VendorID, int ShipMethodID, DateTime OrderDate, DateTime ShipDate, decimal SubTotal, decimal TaxAmt, decimal Freight, decimal TotalDue, DateTime ModifiedDate)
        {
            _PurchaseOrderID = PurchaseOrderID;
            _RevisionNumber = RevisionNumber;
            _Status = Status;
            _EmployeeID = EmployeeID;
            _VendorID = VendorID;
            _ShipMethodID = ShipMethodID;
            _OrderDate = OrderDate;
            _ShipDate = ShipDate;
            _SubTotal = SubTotal;
            _TaxAmt = TaxAmt;
            _Freight = Freight;
            _TotalDue = TotalDue;
            _ModifiedDate = ModifiedDate;
            // The backing fields above are written directly rather than through the setters, so
            // the flag is not raised and a freshly loaded row starts clean.
            _HasChanges = false;
        }

        // This overloaded constructor instantiates the object for use as a reference to a set of primary keys. For example, if trying to determine if a primary key value exists
        public PurchaseOrderHeader(int PurchaseOrderID )
        {
            _PurchaseOrderID = PurchaseOrderID;
            _HasChanges = false;
        }
        #endregion

        #region Accessors
            // HasChanges is set on every public set except itself
        public int PurchaseOrderID
        {
            get
            {
                return _PurchaseOrderID;
            }
            set
            {
                _PurchaseOrderID = value;
                // This also runs when the controller's Insert writes back the generated key, which
                // is why Insert clears the flag only after that assignment.
                _HasChanges = true;
            }
        }

        public byte RevisionNumber
        {
            get
            {
                return _RevisionNumber;
            }
            set
            {
                _RevisionNumber = value;
                _HasChanges = true;
            }
        }

        public byte Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
                _HasChanges = true;
            }
        }

        public int EmployeeID
        {
            get
            {
                return _EmployeeID;
            }
            set
            {
                _EmployeeID = value;
                _HasChanges = true;
            }
        }

        public int VendorID
        {
            get
            {
                return _VendorID;
            }
            set
            {
                _VendorID = value;
                _HasChanges = true;
            }
        }

        public int ShipMethodID
        {
            get
            {
                return _ShipMethodID;
            }
            set
            {
                _ShipMethodID = value;
                _HasChanges = true;
            }
        }

        public DateTime OrderDate
        {
            get
            {
                return _OrderDate;
            }
            set
            {
                _OrderDate = value;
                _HasChanges = true;
            }
        }

        public DateTime ShipDate
        {
            get
            {
                return _ShipDate;
            }
            set
            {
                // DateTime.MinValue here means no ship date: the controller sends it as NULL and
                // maps a NULL column back to MinValue when reading.
                _ShipDate = value;
                _HasChanges = true;
            }
        }

        public decimal SubTotal
        {
            get
            {
                return _SubTotal;
            }
            set
            {
                _SubTotal = value;
                _HasChanges = true;
            }
        }

        public decimal TaxAmt
        {
            get
            {
                return _TaxAmt;
            }
            set
            {
                _TaxAmt = value;
                _HasChanges = true;
            }
        }

        public decimal Freight
        {
            get
            {
                return _Freight;
            }
            set
            {
                _Freight = value;
                _HasChanges = true;
            }
        }

        public decimal TotalDue
        {
            get
            {
                return _TotalDue;
            }
            set
            {
                _TotalDue = value;
                _HasChanges = true;
            }
        }

        public DateTime ModifiedDate
        {
            get
            {
                return _ModifiedDate;
            }
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
        }
            // HasChanges lets the controller know if a record needs updating. This public set allows the consumer to determine status outside an Insert, Update or Delete method
        public Boolean HasChanges
        {
            get
            {
                return _HasChanges;
            }
            set
            {
                // Unlike the other setters, this writes the flag directly. Setting it to false
                // makes Update return 0 without touching the database and makes InsertUpdate skip
                // the object.
                _HasChanges = value;
            }
        }

        #endregion

    }
}
