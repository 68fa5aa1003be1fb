/*
 * A plain in-memory record for one sales order header, with 27 data fields, one public read/write
 * property per field, and a dirty flag. Each property setter assigns its field and raises the
 * flag, while every constructor leaves it false, so a freshly built object reads as unchanged. No
 * setter validates, rounds or derives anything; callers own consistency between related values.
 * The flag is only cleared by assigning HasChanges directly, so code that persists an object is
 * expected to reset it afterwards.
 */
using System;

namespace ElnoZa
{
    public class SalesOrderHeader
    {
        /// <summary>
        /// Backing fields are only ever written by the constructors and the matching setters; no
        /// member reads one field to compute another.
        /// </summary>
        int _SalesOrderID;
        byte _RevisionNumber;
        DateTime _OrderDate;
        DateTime _DueDate;
        DateTime _ShipDate;
        byte _Status;
        bool _OnlineOrderFlag;
        string _SalesOrderNumber;
        string _PurchaseOrderNumber;
        string _AccountNumber;
        int _CustomerID;
        int _ContactID;
        int _SalesPersonID;
        int _TerritoryID;
        int _BillToAddressID;
        int _ShipToAddressID;
        int _ShipMethodID;
        int _CreditCardID;
        string _CreditCardApprovalCode;
        int _CurrencyRateID;
        decimal _SubTotal;
        decimal _TaxAmt;
        decimal _Freight;
        decimal _TotalDue;
        string _Comment;
        Guid _rowguid;
        DateTime _ModifiedDate;

        /// <summary>
        /// Dirty flag shared by all setters: any single assignment turns it true and nothing but
        /// the HasChanges setter or a constructor turns it false.
        /// </summary>
        bool _HasChanges;

        /// <summary>
        /// Leaves every field at its type default: ints and decimals zero, strings null, dates
        /// DateTime.MinValue, and the flag false.
        /// </summary>
        public SalesOrderHeader()
        {
            _HasChanges = false;
        }

        /// <summary>
        /// Writes the fields directly rather than through the properties, which is why loading a
        /// complete header does not mark it as changed.
        /// </summary>
        public SalesOrderHeader(int SalesOrderID, byte RevisionNumber, DateTime OrderDate, DateTime DueDate, DateTime ShipDate, byte Status, bool OnlineOrderFlag, string SalesOrderNumber, string PurchaseOrderNumber, string AccountNumber, int CustomerID, int ContactID, int SalesPersonID, int TerritoryID, int BillToAddressID, int ShipToAddressID, int ShipMethodID, int CreditCardID, string CreditCardApprovalCode, int CurrencyRateID, decimal SubTotal, decimal TaxAmt, decimal Freight, decimal TotalDue, string Comment, Guid rowguid, DateTime ModifiedDate)
        {
            _SalesOrderID = SalesOrderID;
            _RevisionNumber = RevisionNumber;
            _OrderDate = OrderDate;
            _DueDate = DueDate;
            _ShipDate = ShipDate;
            _Status = Status;
            _OnlineOrderFlag = OnlineOrderFlag;
            _SalesOrderNumber = SalesOrderNumber;
            _PurchaseOrderNumber = PurchaseOrderNumber;
            _AccountNumber = AccountNumber;
            _CustomerID = CustomerID;
            _ContactID = ContactID;
            _SalesPersonID = SalesPersonID;
            _TerritoryID = TerritoryID;
            _BillToAddressID = BillToAddressID;
            _ShipToAddressID = ShipToAddressID;
            _ShipMethodID = ShipMethodID;
            _CreditCardID = CreditCardID;
            _CreditCardApprovalCode = CreditCardApprovalCode;
            _CurrencyRateID = CurrencyRateID;
            _SubTotal = SubTotal;
            _TaxAmt = TaxAmt;
            _Freight = Freight;
            _TotalDue = TotalDue;
            _Comment = Comment;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;

            // Set last so the object counts as unmodified once it has been populated from existing
            // values.
            _HasChanges = false;
        }

        /// <summary>
        /// Builds an object carrying only its identifier, for example to refer to a header by key;
        /// all other fields keep their defaults and the flag stays false.
        /// </summary>
        public SalesOrderHeader(int SalesOrderID)
        {
            _SalesOrderID = SalesOrderID;
            _HasChanges = false;
        }

        /// <summary>
        /// The identifier is as writable as any other field, and changing it also raises the dirty
        /// flag.
        /// </summary>
        public int SalesOrderID
        {
            set
            {
                _SalesOrderID = value;
                // No comparison with the old value: assigning the same number again still marks
                // the object as changed.
                _HasChanges = true;
            }
            get
            {
                return _SalesOrderID;
            }
        }

        public byte RevisionNumber
        {
            set
            {
                _RevisionNumber = value;
                _HasChanges = true;
            }
            get
            {
                return _RevisionNumber;
            }
        }

        public DateTime OrderDate
        {
            set
            {
                _OrderDate = value;
                _HasChanges = true;
            }
            get
            {
                return _OrderDate;
            }
        }

        public DateTime DueDate
        {
            set
            {
                _DueDate = value;
                _HasChanges = true;
            }
            get
            {
                return _DueDate;
            }
        }

        public DateTime ShipDate
        {
            set
            {
                _ShipDate = value;
                _HasChanges = true;
            }
            get
            {
                return _ShipDate;
            }
        }

        /// <summary>
        /// Any byte value from 0 to 255 is accepted without checking against a set of allowed
        /// codes.
        /// </summary>
        public byte Status
        {
            set
            {
                _Status = value;
                _HasChanges = true;
            }
            get
            {
                return _Status;
            }
        }

        public bool OnlineOrderFlag
        {
            set
            {
                _OnlineOrderFlag = value;
                _HasChanges = true;
            }
            get
            {
                return _OnlineOrderFlag;
            }
        }

        /// <summary>
        /// String setters accept null as well as any text; no length or format is enforced.
        /// </summary>
        public string SalesOrderNumber
        {
            set
            {
                _SalesOrderNumber = value;
                _HasChanges = true;
            }
            get
            {
                return _SalesOrderNumber;
            }
        }

        public string PurchaseOrderNumber
        {
            set
            {
                _PurchaseOrderNumber = value;
                _HasChanges = true;
            }
            get
            {
                return _PurchaseOrderNumber;
            }
        }

        public string AccountNumber
        {
            set
            {
                _AccountNumber = value;
                _HasChanges = true;
            }
            get
            {
                return _AccountNumber;
            }
        }

        public int CustomerID
        {
            set
            {
                _CustomerID = value;
                _HasChanges = true;
            }
            get
            {
                return _CustomerID;
            }
        }

        public int ContactID
        {
            set
            {
                _ContactID = value;
                _HasChanges = true;
            }
            get
            {
                return _ContactID;
            }
        }

        public int SalesPersonID
        {
            set
            {
                _SalesPersonID = value;
                _HasChanges = true;
            }
            get
            {
                return _SalesPersonID;
            }
        }

        public int TerritoryID
        {
            set
            {
                _TerritoryID = value;
                _HasChanges = true;
            }
            get
            {
                return _TerritoryID;
            }
        }

        public int BillToAddressID
        {
            set
            {
                _BillToAddressID = value;
                _HasChanges = true;
            }
            get
            {
                return _BillToAddressID;
            }
        }

        public int ShipToAddressID
        {
            set
            {
                _ShipToAddressID = value;
                _HasChanges = true;
            }
            get
            {
                return _ShipToAddressID;
            }
        }

        public int ShipMethodID
        {
            set
            {
                _ShipMethodID = value;
                _HasChanges = true;
            }
            get
            {
                return _ShipMethodID;
            }
        }

        public int CreditCardID
        {
            set
            {
                _CreditCardID = value;
                _HasChanges = true;
            }
            get
            {
                return _CreditCardID;
            }
        }

        /// <summary>
        /// Stored exactly as given, like the other strings, with no trimming or masking.
        /// </summary>
        public string CreditCardApprovalCode
        {
            set
            {
                _CreditCardApprovalCode = value;
                _HasChanges = true;
            }
            get
            {
                return _CreditCardApprovalCode;
            }
        }

        public int CurrencyRateID
        {
            set
            {
                _CurrencyRateID = value;
                _HasChanges = true;
            }
            get
            {
                return _CurrencyRateID;
            }
        }

        /// <summary>
        /// The four money properties are independent; setting SubTotal, TaxAmt or Freight does not
        /// recompute TotalDue.
        /// </summary>
        public decimal SubTotal
        {
            set
            {
                _SubTotal = value;
                _HasChanges = true;
            }
            get
            {
                return _SubTotal;
            }
        }

        public decimal TaxAmt
        {
            set
            {
                _TaxAmt = value;
                _HasChanges = true;
            }
            get
            {
                return _TaxAmt;
            }
        }

        public decimal Freight
        {
            set
            {
                _Freight = value;
                _HasChanges = true;
            }
            get
            {
                return _Freight;
            }
        }

        /// <summary>
        /// Holds whatever total the caller supplies. For example, with SubTotal 100, TaxAmt 8 and
        /// Freight 2, TotalDue stays at its earlier value until it is set to 110 explicitly.
        /// </summary>
        public decimal TotalDue
        {
            set
            {
                _TotalDue = value;
                _HasChanges = true;
            }
            get
            {
                return _TotalDue;
            }
        }

        public string Comment
        {
            set
            {
                _Comment = value;
                _HasChanges = true;
            }
            get
            {
                return _Comment;
            }
        }

        /// <summary>
        /// Writable and change-tracked like the business fields; nothing here generates a new
        /// value.
        /// </summary>
        public Guid rowguid
        {
            set
            {
                _rowguid = value;
                _HasChanges = true;
            }
            get
            {
                return _rowguid;
            }
        }

        /// <summary>
        /// Not touched automatically when other properties change; it only moves when assigned, and
        /// that assignment itself raises the flag.
        /// </summary>
        public DateTime ModifiedDate
        {
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
            get
            {
                return _ModifiedDate;
            }
        }

        /// <summary>
        /// Trace: after the full constructor HasChanges is false; setting Status to 5 makes it
        /// true; setting Status to 5 again leaves it true; assigning false here resets it until the
        /// next property assignment.
        /// </summary>
        public bool HasChanges
        {
            set
            {
                // Assigns the flag only, without touching any data field, so clearing it does not
                // undo or save earlier edits.
                _HasChanges = value;
            }
            get
            {
                return _HasChanges;
            }
        }
    }
}
