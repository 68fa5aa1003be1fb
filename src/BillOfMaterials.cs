/*
 * Holds one bill-of-materials row in memory and tracks whether it has been edited since it was
 * built or last saved. Every constructor leaves HasChanges false, and every property setter except
 * HasChanges's own sets it to true. The flag therefore records any assignment, even one that
 * stores an equal value. BillOfMaterialsController reads the flag to skip unchanged rows and
 * clears it after a successful write.
 */
using System;

namespace ElnoZa
{
    /// <summary>
    /// The controller's Select, Delete and IsExist calls identify a row by ProductAssemblyID,
    /// ComponentID and StartDate together; BillOfMaterialsID is read back from the database after
    /// an insert.
    /// </summary>
    public  class BillOfMaterials
    {
        private int _BillOfMaterialsID;
        private int _ProductAssemblyID;
        private int _ComponentID;
        private DateTime _StartDate;
        /// <summary>
        /// DateTime.MinValue here means no end date: the controller sends it to the database as
        /// NULL and turns a NULL read back into MinValue.
        /// </summary>
        private DateTime _EndDate;
        /// <summary>
        /// A null code is sent as NULL, but a NULL read back arrives as an empty string.
        /// </summary>
        private string _UnitMeasureCode;
        private Int16 _BOMLevel;
        private decimal _PerAssemblyQty;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Dirty flag. Only the HasChanges setter can clear it; every other setter raises it.
        /// </summary>
        private bool _HasChanges;

        public BillOfMaterials()
        {
            _HasChanges = false;
        }

        /// <summary>
        /// The controller's readers use this constructor. Leaving the flag false means freshly
        /// loaded rows are skipped by InsertUpdate until a property is assigned.
        /// </summary>
        public BillOfMaterials(int BillOfMaterialsID, int ProductAssemblyID, int ComponentID, DateTime StartDate, DateTime EndDate, string UnitMeasureCode, short BOMLevel, decimal PerAssemblyQty, DateTime ModifiedDate)
        {
            _BillOfMaterialsID = BillOfMaterialsID;
            _ProductAssemblyID = ProductAssemblyID;
            _ComponentID = ComponentID;
            _StartDate = StartDate;
            _EndDate = EndDate;
            _UnitMeasureCode = UnitMeasureCode;
            _BOMLevel = BOMLevel;
            _PerAssemblyQty = PerAssemblyQty;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Sets only the three key values. The rest keep their defaults, so a save sends EndDate as
        /// NULL (MinValue), PerAssemblyQty as 0 and UnitMeasureCode as NULL.
        /// </summary>
        public BillOfMaterials(int ProductAssemblyID, int ComponentID, DateTime StartDate)
        {
            _ProductAssemblyID = ProductAssemblyID;
            _ComponentID = ComponentID;
            _StartDate = StartDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Insert assigns the generated id through this setter, which raises the flag; Insert then
        /// clears it only when rows were affected.
        /// </summary>
        public int BillOfMaterialsID
        {
            set
            {
                _BillOfMaterialsID = value; _HasChanges = true;
            }
            get
            {
                return _BillOfMaterialsID;
            }
        }
        public int ProductAssemblyID
        {
            set
            {
                _ProductAssemblyID = value; _HasChanges = true;
            }
            get
            {
                return _ProductAssemblyID;
            }
        }
        public int ComponentID
        {
            set
            {
                _ComponentID = value; _HasChanges = true;
            }
            get
            {
                return _ComponentID;
            }
        }
        public DateTime StartDate
        {
            set
            {
                _StartDate = value; _HasChanges = true;
            }
            get
            {
                return _StartDate;
            }
        }
        public DateTime EndDate
        {
            set
            {
                _EndDate = value; _HasChanges = true;
            }
            get
            {
                return _EndDate;
            }
        }
        public string UnitMeasureCode
        {
            set
            {
                _UnitMeasureCode = value; _HasChanges = true;
            }
            get
            {
                return _UnitMeasureCode;
            }
        }
        public Int16 BOMLevel
        {
            set
            {
                _BOMLevel = value; _HasChanges = true;
            }
            get
            {
                return _BOMLevel;
            }
        }
        public decimal PerAssemblyQty
        {
            set
            {
                _PerAssemblyQty = value; _HasChanges = true;
            }
            get
            {
                return _PerAssemblyQty;
            }
        }
        public DateTime ModifiedDate
        {
            set
            {
                _ModifiedDate = value; _HasChanges = true;
            }
            get
            {
                return _ModifiedDate;
            }
        }
        /// <summary>
        /// Setting this has no other effect. A caller can force a row to be saved, or skipped, by
        /// assigning it directly.
        /// </summary>
        public bool HasChanges
        {
            set
            {
                _HasChanges = value;
            }
            get
            {
                return _HasChanges;
            }
        }
    }
}
