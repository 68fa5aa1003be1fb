/*
 * Holds one sales territory history row's six column values in memory and flags whether any has
 * been set since the object was built. All property setters raise HasChanges, while each
 * constructor leaves it false, so an object loaded from a row starts out clean.
 */
namespace ElnoZa
{
    //
    // Lazy Framework 2 CodeGenerator
    // Date - 06/04/2025 19:39:59
    // SalesTerritoryHistory.cs
    //
    using System.Data.SqlClient;

    public class SalesTerritoryHistory
    {
        #region Attributes
        private System.Int32 _SalesPersonID;
        private System.Int32 _TerritoryID;
        private System.DateTime _StartDate;
        private System.DateTime _EndDate;
        private System.Guid _rowguid;
        private System.DateTime _ModifiedDate;
        /// <summary>
        /// Set true by every property setter; a caller resets it through the public HasChanges
        /// property.
        /// </summary>
        private bool _HasChanges;
        #endregion

        #region Constructors
        public SalesTerritoryHistory()
        {
            _HasChanges = false;
        }

        /// <summary>
        /// Assigns the fields directly, bypassing the setters, so the new object reports no
        /// changes.
        /// </summary>
        public SalesTerritoryHistory(System.Int32 SalesPersonID, System.Int32 TerritoryID, System.DateTime StartDate, System.DateTime EndDate, System.Guid rowguid, System.DateTime ModifiedDate)
        {
            _SalesPersonID = SalesPersonID;
            _TerritoryID = TerritoryID;
            _StartDate = StartDate;
            _EndDate = EndDate;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Sets only SalesPersonID, TerritoryID and StartDate. EndDate and ModifiedDate stay at
        /// DateTime.MinValue, and rowguid stays at Guid.Empty.
        /// </summary>
        public SalesTerritoryHistory(System.Int32 SalesPersonID, System.Int32 TerritoryID, System.DateTime StartDate)
        {
            _SalesPersonID = SalesPersonID;
            _TerritoryID = TerritoryID;
            _StartDate = StartDate;
            _HasChanges = false;
        }
        #endregion

        #region Public Properties

        public System.Int32 SalesPersonID
        {
            get { return _SalesPersonID; }
            // Every setter below follows the same pattern: store the value and raise HasChanges,
            // even when the new value equals the old one.
            set { _SalesPersonID = value; _HasChanges = true; }
        }

        public System.Int32 TerritoryID
        {
            get { return _TerritoryID; }
            set { _TerritoryID = value; _HasChanges = true; }
        }

        public System.DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; _HasChanges = true; }
        }

        public System.DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; _HasChanges = true; }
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
            // Writes only the flag and leaves every column value unchanged.
            set { _HasChanges = value; }
        }
        #endregion
    }
}
