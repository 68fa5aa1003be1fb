/*
 * Holds one state or province record in private fields exposed through properties, and tracks with
 * HasChanges whether any property has been assigned since the object was built. The constructor
 * fills every field and leaves HasChanges false. Each setter stores its value and sets HasChanges
 * true, and the flag's own public setter lets code that stores the record reset it.
 */
using System;

namespace ElnoZa
{
    public class StateProvince
    {
        private int _StateProvinceID;
        private string _StateProvinceCode;
        private string _CountryRegionCode;
        private bool _IsOnlyStateProvinceFlag;
        private string _Name;
        private int _TerritoryID;
        private Guid _rowguid;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Raised by every setter, including an assignment that repeats the current value. Only the
        /// HasChanges setter lowers it.
        /// </summary>
        private bool _HasChanges;
        public StateProvince(
           int StateProvinceID
            , string StateProvinceCode
            , string CountryRegionCode
            , bool IsOnlyStateProvinceFlag
            , string Name
            , int TerritoryID
            , Guid rowguid
            , DateTime ModifiedDate)
        {
            _StateProvinceID = StateProvinceID;
            _StateProvinceCode = StateProvinceCode;
            _CountryRegionCode = CountryRegionCode;
            _IsOnlyStateProvinceFlag = IsOnlyStateProvinceFlag;
            _Name = Name;
            _TerritoryID = TerritoryID;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;

            // Starts false so that an object built from stored values is not treated as modified.
            _HasChanges = false;
        }

        /// <summary>
        /// The key can be reassigned like any data field, and doing so also marks the record as
        /// changed.
        /// </summary>
        public int StateProvinceID
        {
            set
            {
                _StateProvinceID = value;
                _HasChanges = true;
            }
            get
            {
                return _StateProvinceID;
            }
        }


        public string StateProvinceCode
        {
            set
            {
                _StateProvinceCode = value;
                _HasChanges = true;
            }
            get
            {
                return _StateProvinceCode;
            }
        }


        public string CountryRegionCode
        {
            set
            {
                _CountryRegionCode = value;
                _HasChanges = true;
            }
            get
            {
                return _CountryRegionCode;
            }
        }


        public bool IsOnlyStateProvinceFlag
        {
            set
            {
                _IsOnlyStateProvinceFlag = value;
                _HasChanges = true;
            }
            get
            {
                return _IsOnlyStateProvinceFlag;
            }
        }


        public string Name
        {
            set
            {
                _Name = value;
                _HasChanges = true;
            }
            get
            {
                return _Name;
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


        /// <summary>
        /// Assigning a new Guid marks the record changed like any other field; no value is
        /// generated here.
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
        /// The public setter lets persistence code clear the flag after a save, or set it to force
        /// another save. It changes no other field.
        /// </summary>
        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
    }
}
