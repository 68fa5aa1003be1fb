/*
 * Holds one sales person record as private fields behind properties and tracks whether any value
 * was set after creation. Every property setter except HasChanges stores its value and sets the
 * flag. All three constructors leave the flag false, so an object built from loaded values starts
 * clean. HasChanges can be written directly, so saving code can mark the object clean again.
 */
#region Using Directives
using System;
#endregion
namespace ElnoZa
{
	public class SalesPerson
	{
		private int _SalesPersonID;
		private int _TerritoryID;
		private decimal _SalesQuota;
		private decimal _Bonus;
		private decimal _CommissionPct;
		private decimal _SalesYTD;
		private decimal _SalesLastYear;
		private Guid _rowguid;
		private System.DateTime _ModifiedDate;

		/// <summary>
		/// Becomes true once any property setter other than HasChanges runs; constructor
		/// assignments do not count.
		/// </summary>
		private bool _HasChanges;

		public SalesPerson()
		{
			_HasChanges = false;
		}

		/// <summary>
		/// Assigns the backing fields directly rather than through the properties, which is why the
		/// flag stays false.
		/// </summary>
		public SalesPerson(int SalesPersonID, int TerritoryID, decimal SalesQuota, decimal Bonus, decimal CommissionPct, decimal SalesYTD, decimal SalesLastYear, Guid rowguid, System.DateTime ModifiedDate)
		{
			_SalesPersonID = SalesPersonID;
			_TerritoryID = TerritoryID;
			_SalesQuota = SalesQuota;
			_Bonus = Bonus;
			_CommissionPct = CommissionPct;
			_SalesYTD = SalesYTD;
			_SalesLastYear = SalesLastYear;
			_rowguid = rowguid;
			_ModifiedDate = ModifiedDate;

			_HasChanges = false;
		}

		/// <summary>
		/// Only the key is set; the other fields keep their defaults, such as 0, Guid.Empty and
		/// DateTime.MinValue.
		/// </summary>
		public SalesPerson(int SalesPersonID)
		{
			_SalesPersonID = SalesPersonID;
			_HasChanges = false;
		}

		#region Public Properties
		public int SalesPersonID
		{
			get
			{
				return _SalesPersonID;
			}
			set
			{
				_SalesPersonID = value;
				_HasChanges = true;
			}
		}

		public int TerritoryID
		{
			get
			{
				return _TerritoryID;
			}
			set
			{
				_TerritoryID = value;
				_HasChanges = true;
			}
		}

		public decimal SalesQuota
		{
			get
			{
				return _SalesQuota;
			}
			set
			{
				_SalesQuota = value;
				_HasChanges = true;
			}
		}

		public decimal Bonus
		{
			get
			{
				return _Bonus;
			}
			set
			{
				_Bonus = value;
				_HasChanges = true;
			}
		}

		public decimal CommissionPct
		{
			get
			{
				return _CommissionPct;
			}
			set
			{
				_CommissionPct = value;
				_HasChanges = true;
			}
		}

		public decimal SalesYTD
		{
			get
			{
				return _SalesYTD;
			}
			set
			{
				_SalesYTD = value;
				_HasChanges = true;
			}
		}

		public decimal SalesLastYear
		{
			get
			{
				return _SalesLastYear;
			}
			set
			{
				_SalesLastYear = value;
				_HasChanges = true;
			}
		}

		public Guid rowguid
		{
			get
			{
				return _rowguid;
			}
			set
			{
				_rowguid = value;
				_HasChanges = true;
			}
		}

		public System.DateTime ModifiedDate
		{
			get
			{
				return _ModifiedDate;
			}
			set
			{
				_ModifiedDate = value;
				_HasChanges = true;
			}
		}


		/// <summary>
		/// A plain setter with no side effect, and the only way to clear the flag after a change.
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
