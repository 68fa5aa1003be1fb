using System;
using System.Linq;

namespace ElnoZa
{
	/// <summary>
	/// Holds one customer address row and tracks whether any property was assigned since
	/// construction or since HasChanges was last set.
	/// </summary>
	public class CustomerAddress
    {
		#region Private Fields
		/// <summary>
		/// _CustomerID Field Stores CustomerID Value
		/// </summary>
		private int _CustomerID;
		/// <summary>
		/// _AddressID Field Stores AddressID Value
		/// </summary>
		private int _AddressID;
		/// <summary>
		/// _AddressTypeID Field Stores AddressTypeID Value
		/// </summary>
		private int _AddressTypeID;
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
        public CustomerAddress()
		{
			/// make Default False , to avoid sending empty objects
			_HasChanges = false;
		}
		
		
		/// <summary>
		/// Constructor with Properties from class
		/// </summary>
		/// <param name="CustomerID">CustomerID</param>
		/// <param name="AddressID">AddressID</param>
		/// <param name="AddressTypeID">AddressTypeID</param>
		/// <param name="rowguid">rowguid</param>
		/// <param name="ModifiedDate">ModifiedDate</param>
		/// <returns>return CustomerAddress</returns>

        public CustomerAddress(int CustomerID, int AddressID, int AddressTypeID, System.Guid rowguid, System.DateTime ModifiedDate)
		{
			// Fields are written directly rather than through the properties, so building the
			// object does not raise HasChanges.
			_CustomerID = CustomerID;
			_AddressID = AddressID;
			_AddressTypeID = AddressTypeID;
			_rowguid = rowguid;
			_ModifiedDate = ModifiedDate;
			/// make Default False , to avoid sending empty objects
			_HasChanges = false;
		}

        /// <summary>
        /// Only the two IDs are set here; AddressTypeID, rowguid and ModifiedDate keep their type
        /// defaults, and HasChanges stays false until a setter runs.
        /// </summary>
        public CustomerAddress(int CustomerID, int AddressID)
        {
            _CustomerID = CustomerID;
            _AddressID = AddressID;
            /// make Default False , to avoid sending empty objects
            _HasChanges = false;
        }
        #endregion
		
        #region Properties
        /// <summary>
        /// Gets or Sets the value for CustomerID
        /// </summary>
        public int CustomerID
		{
			set
			{
				_CustomerID = value;
				// Any assignment raises the flag, even one that stores the value already held.
				_HasChanges = true;
			}
			get
			{
				return _CustomerID;
			}
		}


		/// <summary>
        /// Gets or Sets the value for AddressID
        /// </summary>
        public int AddressID
		{
			set
			{
				_AddressID = value;
				_HasChanges = true;
			}
			get
			{
				return _AddressID;
			}
		}


		/// <summary>
        /// Gets or Sets the value for AddressTypeID
        /// </summary>
        public int AddressTypeID
		{
			set
			{
				_AddressTypeID = value;
				_HasChanges = true;
			}
			get
			{
				return _AddressTypeID;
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
        /// Gets or Sets the value of the Changes in the Current CustomerAddress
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
