/*
 * Holds one vendor row in memory, identified by VendorID, and tracks whether any field has been
 * assigned since construction. The full constructor fills every field from stored values, and the
 * key-only one sets just VendorID. Both leave the object marked unchanged. Only a property setter
 * marks it changed, and HasChanges itself can be reset from outside.
 */
using System;

namespace ElnoZa
{
    public class Vendor
    {

        private int _VendorID;
        private string _AccountNumber;
        private string _Name;
        private byte _CreditRating;
        private bool _PreferredVendorStatus;
        private bool _ActiveFlag;
        private string _PurchasingWebServiceURL;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Raised by every data setter, even when the value is unchanged. Within this class, only
        /// the HasChanges setter sets it back to false.
        /// </summary>
        private bool _HasChanges;

        public Vendor()
        {
            _HasChanges = false;
        }
        public Vendor(int VendorID, string AccountNumber, string Name, byte CreditRating, bool PreferredVendorStatus, bool ActiveFlag, string PurchasingWebServiceURL, DateTime ModifiedDate)
        {
            _VendorID = VendorID;
            _AccountNumber = AccountNumber;
            _Name = Name;
            _CreditRating = CreditRating;
            _PreferredVendorStatus = PreferredVendorStatus;
            _ActiveFlag = ActiveFlag;
            _PurchasingWebServiceURL = PurchasingWebServiceURL;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        // To find a record of db with VendorID properties
        public Vendor(int VendorID)
        {
            // The strings stay null, CreditRating is 0, both flags are false and ModifiedDate is
            // DateTime.MinValue.
            _VendorID = VendorID;
            _HasChanges = false;
        }

        public int VendorID
        {
            get
            { return _VendorID; }
            set
            { _VendorID = value; _HasChanges = true; }
        }

        public string AccountNumber
        {
            get
            { return _AccountNumber; }
            set
            { _AccountNumber = value; _HasChanges = true; }
        }

        public string Name
        {
            get
            { return _Name; }
            set
            { _Name = value; _HasChanges = true; }
        }

        public byte CreditRating
        {
            get
            { return _CreditRating; }
            set
            { _CreditRating = value; _HasChanges = true; }
        }

        public bool PreferredVendorStatus
        {
            get
            { return _PreferredVendorStatus; }
            set
            { _PreferredVendorStatus = value; _HasChanges = true; }
        }

        public bool ActiveFlag
        {
            get
            { return _ActiveFlag; }
            set
            { _ActiveFlag = value; _HasChanges = true; }
        }

        public string PurchasingWebServiceURL
        {
            get
            { return _PurchasingWebServiceURL; }
            set
            { _PurchasingWebServiceURL = value; _HasChanges = true; }
        }

        public DateTime ModifiedDate
        {
            get
            { return _ModifiedDate; }
            set
            { _ModifiedDate = value; _HasChanges = true; }
        }

        public bool HasChanges
        {
            get
            { return _HasChanges; }
            // Assigning here changes no other field, so a caller can mark the object as saved or
            // force it to be written again.
            set
            { _HasChanges = value; }
        }
    }
}
