/*
 * Holds one contact type record in memory with a dirty flag. The constructors leave HasChanges
 * false, and each property setter sets it true, even when the new value equals the old one.
 */
using System;

namespace ElnoZa
{
	public class ContactType
	{
		private int			_ContactTypeID;
		private string		_Name;
		private DateTime	_ModifiedDate;

		private bool		_HasChanges = false;

		public ContactType()
		{ 
			_HasChanges = false;
		}

		public ContactType( int ContactTypeID, string Name, DateTime ModifiedDate )
		{
			_ContactTypeID	= ContactTypeID;
			_Name	= Name;
			_ModifiedDate	= ModifiedDate;

			_HasChanges = false;
		}

		public ContactType( int ContactTypeID )
		{
			_ContactTypeID	= ContactTypeID;
			_HasChanges = false;
		}

		public int ContactTypeID
		{
			get{ return _ContactTypeID; }
			set{ _ContactTypeID = value; _HasChanges = true; }
		}
		public string Name
		{
			get{ return _Name; }
			set{ _Name = value; _HasChanges = true; }
		}
		public DateTime ModifiedDate
		{
			get{ return _ModifiedDate; }
			set{ _ModifiedDate = value; _HasChanges = true; }
		}

		/// <summary>
		/// The public setter lets a controller clear the flag after a successful write.
		/// ContactTypeController.Update sends nothing to the database while this is false.
		/// </summary>
		public bool HasChanges 
		{
			get{ return _HasChanges; }
			set{ _HasChanges = value; }
		}
	}
}
