/*
 * Holds one address row's eight column values in memory and tracks whether any of them has been
 * set since the object was built or since a caller last cleared the flag. Every property setter
 * raises HasChanges, while all three constructors leave it false, so an object filled from a
 * database row starts out clean. AddressController reads the flag to skip unchanged objects and
 * clears it after a successful write.
 */
namespace ElnoZa
{
    //
    // Lazy Framework 2 CodeGenerator
    // Date - 06/04/2025 19:40:00
    // Address.cs
    //
    using System.Data.SqlClient;

    public class Address
    {
        #region Attributes
        private System.Int32 _AddressID;
        private System.String _AddressLine1;
        private System.String _AddressLine2;
        private System.String _City;
        private System.Int32 _StateProvinceID;
        private System.String _PostalCode;
        private System.Guid _rowguid;
        private System.DateTime _ModifiedDate;
        /// <summary>
        /// True once any property setter has run; AddressController resets it to false after a
        /// write that affected the expected number of rows.
        /// </summary>
        private bool _HasChanges;
        #endregion

        #region Constructors
        public Address()
        {
            _HasChanges = false;
        }

        /// <summary>
        /// Sets every field directly rather than through the properties, so a fully loaded object
        /// reports HasChanges false; the controller's read methods build each row this way.
        /// </summary>
        public Address(System.Int32 AddressID, System.String AddressLine1, System.String AddressLine2, System.String City, System.Int32 StateProvinceID, System.String PostalCode, System.Guid rowguid, System.DateTime ModifiedDate)
        {
            _AddressID = AddressID;
            _AddressLine1 = AddressLine1;
            _AddressLine2 = AddressLine2;
            _City = City;
            _StateProvinceID = StateProvinceID;
            _PostalCode = PostalCode;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Leaves the other fields at their defaults (null strings, 0, Guid.Empty,
        /// DateTime.MinValue); this is enough for AddressController.Delete, which sends only
        /// AddressID.
        /// </summary>
        public Address(System.Int32 AddressID)
        {
            _AddressID = AddressID;
            _HasChanges = false;
        }
        #endregion

        #region Public Properties

        public System.Int32 AddressID
        {
            get { return _AddressID; }
            // AddressController.Insert assigns the generated ID through this setter, which raises
            // HasChanges again, so Insert clears the flag only after this assignment.
            set { _AddressID = value; _HasChanges = true; }
        }

        public System.String AddressLine1
        {
            get { return _AddressLine1; }
            set { _AddressLine1 = value; _HasChanges = true; }
        }

        public System.String AddressLine2
        {
            get { return _AddressLine2; }
            set { _AddressLine2 = value; _HasChanges = true; }
        }

        public System.String City
        {
            get { return _City; }
            set { _City = value; _HasChanges = true; }
        }

        public System.Int32 StateProvinceID
        {
            get { return _StateProvinceID; }
            set { _StateProvinceID = value; _HasChanges = true; }
        }

        public System.String PostalCode
        {
            get { return _PostalCode; }
            set { _PostalCode = value; _HasChanges = true; }
        }

        public System.Guid rowguid
        {
            get { return _rowguid; }
            set { _rowguid = value; _HasChanges = true; }
        }

        public System.DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; _HasChanges = true; }
        }

        public bool HasChanges
        {
            get { return _HasChanges; }
            // Public so the controller can mark an object clean after saving it; setting it does
            // not touch any column value.
            set { _HasChanges = value; }
        }
        #endregion
    }
}
