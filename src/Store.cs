/*
 * Holds one store record in memory, with a dirty flag that tracks edits. All three constructors
 * leave HasChanges false, even when they fill every field, so freshly loaded data counts as
 * unchanged. Each property setter sets the flag to true, even if the new value equals the old one.
 * Only the HasChanges setter can clear it again.
 */
using System;

namespace ElnoZa
{
	public class Store
	{
		private int			_CustomerID;
		private string		_Name;
		private int			_SalesPersonID;
		private string		_Demographics;
		private Guid		_rowguid;
		private DateTime	_ModifiedDate;

		private bool		_HasChanges = false;

		public Store()
		{ 
			_HasChanges = false;
		}

		public Store( int CustomerID, string Name, int SalesPersonID, string Demographics, Guid rowguid, DateTime ModifiedDate )
		{
			_CustomerID	= CustomerID;
			_Name	= Name;
			_SalesPersonID	= SalesPersonID;
			_Demographics	= Demographics;
			_rowguid	= rowguid;
			_ModifiedDate	= ModifiedDate;

			_HasChanges = false;
		}

		/// <summary>
		/// Sets only the key; the other fields keep their defaults: null strings, 0, Guid.Empty and
		/// DateTime.MinValue.
		/// </summary>
		public Store( int CustomerID )
		{
			_CustomerID	= CustomerID;
			_HasChanges = false;
		}

		public int CustomerID
		{
			get{ return _CustomerID; }
			set{ _CustomerID = value; _HasChanges = true; }
		}
		public string Name
		{
			get{ return _Name; }
			set{ _Name = value; _HasChanges = true; }
		}
		public int SalesPersonID
		{
			get{ return _SalesPersonID; }
			set{ _SalesPersonID = value; _HasChanges = true; }
		}
		public string Demographics
		{
			get{ return _Demographics; }
			set{ _Demographics = value; _HasChanges = true; }
		}
		public Guid rowguid
		{
			get{ return _rowguid; }
			set{ _rowguid = value; _HasChanges = true; }
		}
		public DateTime ModifiedDate
		{
			get{ return _ModifiedDate; }
			set{ _ModifiedDate = value; _HasChanges = true; }
		}

		/// <summary>
		/// The public setter lets a controller mark the object saved after a successful write, or
		/// force a save by setting it to true.
		/// </summary>
		public bool HasChanges 
		{
			get{ return _HasChanges; }
			set{ _HasChanges = value; }
		}
	}
}
