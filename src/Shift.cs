/*
 * Holds one shift row as plain fields and tracks whether any of them was assigned after the object
 * was built or last saved. Each of the five data setters raises the change flag, the constructors
 * leave it false, and the controller clears it once a write affects a row.
 */
using System;
using System.Data.SqlClient;

namespace ElnoZa
{
	public class Shift
	{
		private Byte _ShiftID;
		private string _Name;
		private DateTime _StartTime;
		private DateTime _EndTime;
		private DateTime _ModifiedDate;

		/// <summary>
		/// Set by any data setter even when the new value equals the old one, because values are
		/// never compared.
		/// </summary>
		private bool _HasChanges;

		#region Constructors

        public Shift()
        {
            _HasChanges = false;
        }

		public Shift(Byte ShiftID, string Name, DateTime StartTime, DateTime EndTime, DateTime ModifiedDate)
		{
			this._ShiftID = ShiftID;
			this._Name = Name;
            this._StartTime = StartTime;
            this._EndTime = EndTime;
			this._ModifiedDate = ModifiedDate;
			_HasChanges = false;
		}

		public Shift(Byte ShiftID)
		{
			this._ShiftID = ShiftID;
			_HasChanges = false;
		}

		#endregion Constructors

		#region Public Properties

		public Byte ShiftID
		{
			get { return this._ShiftID; }
			set {  
				this._ShiftID = value;
                _HasChanges = true;
			}
		}

		public string Name
		{
			get { return this._Name; }
			set {  
				this._Name = value;
                _HasChanges = true;
			}
}

		public DateTime StartTime
		{
			get { return this._StartTime; }
			set {  
				this._StartTime = value;
                _HasChanges = true;
			}
}

		public DateTime EndTime
		{
			get { return this._EndTime; }
			set {  
				this._EndTime = value;
                _HasChanges = true;
			}
}

		public DateTime ModifiedDate
		{
			get { return this._ModifiedDate; }
			set {  
				this._ModifiedDate = value;
                _HasChanges = true;
			}
		}

		/// <summary>
		/// Writable so the controller can mark the object saved after a successful database call.
		/// </summary>
		public bool HasChanges
		{
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
		#endregion Public Properties
	}
}
