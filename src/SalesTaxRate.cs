using System;
using System.Linq;

namespace ElnoZa
{
	/// <summary>
	/// Holds one sales tax rate row and tracks whether any property was assigned since construction
	/// or since HasChanges was last set.
	/// </summary>
	public class SalesTaxRate
    {
		#region Private Fields
		/// <summary>
		/// _SalesTaxRateID Field Stores SalesTaxRateID Value
		/// </summary>
		private int _SalesTaxRateID;
		/// <summary>
		/// _StateProvinceID Field Stores StateProvinceID Value
		/// </summary>
		private int _StateProvinceID;
		/// <summary>
		/// _TaxType Field Stores TaxType Value
		/// </summary>
		private byte _TaxType;
		/// <summary>
		/// _TaxRate Field Stores TaxRate Value
		/// </summary>
		private decimal _TaxRate;
		/// <summary>
		/// _Name Field Stores Name Value
		/// </summary>
		private string _Name;
		/// <summary>
		/// _rowguid Field Stores rowguid Value
		/// </summary>
		private System.Guid _rowguid;
		/// <summary>
		/// _ModifiedDate Field Stores ModifiedDate Value
		/// </summary>
		private System.DateTime _ModifiedDate;
		/// <summary>
		/// _HasChanges Field to flag the object if it changed
		/// </summary>
		private bool _HasChanges;
		#endregion
		
		#region Constructors
		
		
		
		/// <summary>
		/// Default Constructor , Cllled When Creating New Object
		/// </summary>
        public SalesTaxRate()
		{
			/// make Default False , to avoid sending empty objects
			_HasChanges = false;
		}
		
		
		/// <summary>
		/// Constructor with Properties from class
		/// </summary>
		/// <param name="SalesTaxRateID">SalesTaxRateID</param>
		/// <param name="StateProvinceID">StateProvinceID</param>
		/// <param name="TaxType">TaxType</param>
		/// <param name="TaxRate">TaxRate</param>
		/// <param name="Name">Name</param>
		/// <param name="rowguid">rowguid</param>
		/// <param name="ModifiedDate">ModifiedDate</param>
		/// <returns>return SalesTaxRate</returns>

        public SalesTaxRate(int SalesTaxRateID, int StateProvinceID, byte TaxType, decimal TaxRate, string Name, System.Guid rowguid, System.DateTime ModifiedDate)
		{
			// Fields are written directly rather than through the properties, so building the
			// object does not raise HasChanges.
			_SalesTaxRateID = SalesTaxRateID;
			_StateProvinceID = StateProvinceID;
			_TaxType = TaxType;
			_TaxRate = TaxRate;
			_Name = Name;
			_rowguid = rowguid;
			_ModifiedDate = ModifiedDate;
			/// make Default False , to avoid sending empty objects
			_HasChanges = false;
		}

        /// <summary>
        /// Only SalesTaxRateID is set here; every other field keeps its type default, so Name stays
        /// null, and HasChanges stays false until a setter runs.
        /// </summary>
        public SalesTaxRate(int SalesTaxRateID)
        {
            _SalesTaxRateID = SalesTaxRateID;
            /// make Default False , to avoid sending empty objects
            _HasChanges = false;
        }
        #endregion
		
        #region Properties
        /// <summary>
        /// Gets or Sets the value for SalesTaxRateID
        /// </summary>
        public int SalesTaxRateID
		{
			set
			{
				_SalesTaxRateID = value;
				_HasChanges = true;
			}
			get
			{
				return _SalesTaxRateID;
			}
		}


		/// <summary>
        /// Gets or Sets the value for StateProvinceID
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


		/// <summary>
        /// Gets or Sets the value for TaxType
        /// </summary>
        public byte TaxType
		{
			set
			{
				// TaxType is a byte, so only 0 to 255 fit; no narrower range is checked here.
				_TaxType = value;
				_HasChanges = true;
			}
			get
			{
				return _TaxType;
			}
		}


		/// <summary>
        /// Gets or Sets the value for TaxRate
        /// </summary>
        public decimal TaxRate
		{
			set
			{
				// No range check is made, so a negative or very large rate is stored as given and
				// still raises the flag.
				_TaxRate = value;
				_HasChanges = true;
			}
			get
			{
				return _TaxRate;
			}
		}


		/// <summary>
        /// Gets or Sets the value for Name
        /// </summary>
        public string Name
		{
			set
			{
				// Null and empty strings are stored unchanged and still raise HasChanges.
				_Name = value;
				_HasChanges = true;
			}
			get
			{
				return _Name;
			}
		}


		/// <summary>
        /// Gets or Sets the value for rowguid
        /// </summary>
        public System.Guid rowguid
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
        /// Gets or Sets the value for ModifiedDate
        /// </summary>
        public System.DateTime ModifiedDate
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
        /// Gets or Sets the value of the Changes in the Current SalesTaxRate
        /// </summary>
        public bool HasChanges
		{
			// Writes only the flag and no field; this is the only way to clear the flag once a
			// setter has raised it.
			set
			{
				_HasChanges = value;
			}
			get
			{
				return _HasChanges;
			}
		}

		#endregion
    }
}
