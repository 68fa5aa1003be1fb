/*
 * Holds one location row in memory and tracks whether it has changed since it was loaded or saved.
 * Every public setter except HasChanges marks the object dirty, and all three constructors leave
 * it clean, so the controller can skip unchanged objects and clear the flag after a write.
 */
using System;

namespace ElnoZa
{
	public class Location
	{
		#region fields

		short _LocationID;
		string _Name;
		decimal _CostRate;
		decimal _Availability;
		DateTime _ModifiedDate;

		#endregion

		    /// <summary>
		    /// Dirty flag. Any property assignment sets it, even one that assigns an equal value.
		    /// Only the constructors and the HasChanges setter clear it.
		    /// </summary>
		    bool _HasChanges;
				public Location()
		{
			_HasChanges = false;
		}

		/// <summary>
		/// Leaves the object clean. An object built here for a new row is therefore not written by
		/// InsertUpdate until a property is assigned or HasChanges is set to true.
		/// </summary>
		public Location( short LocationID, string Name, decimal CostRate, decimal Availability, DateTime ModifiedDate)
		{
			this._LocationID = LocationID;
			this._Name = Name;
			this._CostRate = CostRate;
			this._Availability = Availability;
			this._ModifiedDate = ModifiedDate;
			_HasChanges = false;
		}

			public Location(short LocationID)
		{
			this._LocationID = LocationID;
			_HasChanges = false;
		}

		#region properties
		public short LocationID
		{
			get { return _LocationID; }
			set 
			{ 
				this._LocationID = value;
				_HasChanges = true;
			}
		}
		
		public string Name
		{
			get { return _Name; }
			set 
			{ 
				this._Name = value;
				_HasChanges = true;
			}
		}
		
		public decimal CostRate
		{
			get { return _CostRate; }
			set 
			{ 
				this._CostRate = value;
				_HasChanges = true;
			}
		}
		
		public decimal Availability
		{
			get { return _Availability; }
			set 
			{ 
				this._Availability = value;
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
