/*
 * Holds one archived transaction row and a flag that says whether any field was assigned since
 * construction or the last save. Each of the nine data setters sets the flag and the three
 * constructors clear it. The controller reads the flag to choose which objects to write, and
 * clears it through HasChanges after a successful write.
 */
using System;

namespace ElnoZa
{
	public class TransactionHistoryArchive
	{
		#region fields

		int _TransactionID;
		int _ProductID;
		int _ReferenceOrderID;
		int _ReferenceOrderLineID;
		DateTime _TransactionDate;
		string _TransactionType;
		int _Quantity;
		decimal _ActualCost;
		DateTime _ModifiedDate;

		#endregion

		    /// <summary>
		    /// Set by any data setter, even one that assigns the same value. Cleared only by the
		    /// constructors or the HasChanges setter.
		    /// </summary>
		    bool _HasChanges;
				public TransactionHistoryArchive()
		{
			_HasChanges = false;
		}

		/// <summary>
		/// Used when the controller turns a result row into an object, so freshly loaded objects
		/// start clean.
		/// </summary>
		public TransactionHistoryArchive( int TransactionID, int ProductID, int ReferenceOrderID, int ReferenceOrderLineID, DateTime TransactionDate, string TransactionType, int Quantity, decimal ActualCost, DateTime ModifiedDate)
		{
			this._TransactionID = TransactionID;
			this._ProductID = ProductID;
			this._ReferenceOrderID = ReferenceOrderID;
			this._ReferenceOrderLineID = ReferenceOrderLineID;
			this._TransactionDate = TransactionDate;
			this._TransactionType = TransactionType;
			this._Quantity = Quantity;
			this._ActualCost = ActualCost;
			this._ModifiedDate = ModifiedDate;
			_HasChanges = false;
		}

			/// <summary>
			/// Sets only the key and leaves the object clean. A later InsertUpdate skips it unless
			/// a field is assigned or HasChanges is set.
			/// </summary>
			public TransactionHistoryArchive(int TransactionID)
		{
			this._TransactionID = TransactionID;
			_HasChanges = false;
		}

		#region properties
		public int TransactionID
		{
			get { return _TransactionID; }
			set 
			{ 
				this._TransactionID = value;
				_HasChanges = true;
			}
		}
		
		public int ProductID
		{
			get { return _ProductID; }
			set 
			{ 
				this._ProductID = value;
				_HasChanges = true;
			}
		}
		
		public int ReferenceOrderID
		{
			get { return _ReferenceOrderID; }
			set 
			{ 
				this._ReferenceOrderID = value;
				_HasChanges = true;
			}
		}
		
		public int ReferenceOrderLineID
		{
			get { return _ReferenceOrderLineID; }
			set 
			{ 
				this._ReferenceOrderLineID = value;
				_HasChanges = true;
			}
		}
		
		public DateTime TransactionDate
		{
			get { return _TransactionDate; }
			set 
			{ 
				this._TransactionDate = value;
				_HasChanges = true;
			}
		}
		
		public string TransactionType
		{
			get { return _TransactionType; }
			set 
			{ 
				this._TransactionType = value;
				_HasChanges = true;
			}
		}
		
		public int Quantity
		{
			get { return _Quantity; }
			set 
			{ 
				this._Quantity = value;
				_HasChanges = true;
			}
		}
		
		public decimal ActualCost
		{
			get { return _ActualCost; }
			set 
			{ 
				this._ActualCost = value;
				_HasChanges = true;
			}
		}
		
		public DateTime ModifiedDate
		{
			get { return _ModifiedDate; }
			set 
			{ 
				this._ModifiedDate = value;
				_HasChanges = true;
			}
		}
		    /// <summary>
		    /// Writable so the controller can clear it after a save, or a caller can force a clean
		    /// object to be saved.
		    /// </summary>
		    public bool HasChanges
    {
        get
        {
            return _HasChanges;
        }
        set
        {
            _HasChanges = value;
        }
    }
	    #endregion
	}
}
