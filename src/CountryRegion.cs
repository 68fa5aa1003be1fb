/*
 * Holds one country or region record as a code, a name and a modification time, and tracks whether
 * any value was set after construction. Every constructor leaves HasChanges false, and each
 * property setter sets it true, even when the new value equals the old one.
 */
using System;


namespace ElnoZa
{
	public class CountryRegion
	{
		private string _CountryRegionCode;
		private string _Name;
		private DateTime _ModifiedDate;
		private bool _HasChanges; 
		
		public CountryRegion()
		{
			_HasChanges = false;
		}
		
		public CountryRegion(string CountryRegionCode, string Name, DateTime ModifiedDate)
		{
			_CountryRegionCode = CountryRegionCode;
			_Name = Name;
			_ModifiedDate = ModifiedDate;
			_HasChanges = false;
		} 
		
		public CountryRegion(string CountryRegionCode)
		{
			_CountryRegionCode = CountryRegionCode;
			_HasChanges = false;
		}
 

		public string CountryRegionCode
		{
			get { return _CountryRegionCode; }
			set { _CountryRegionCode = value; _HasChanges = true; }
		} 
		
		public string Name
		{
			get { return _Name; }
			set { _Name = value; _HasChanges = true; }
		} 
		
		public DateTime ModifiedDate
		{
			get { return _ModifiedDate; }
			set { _ModifiedDate = value; _HasChanges = true; }
		} 
		
		/// <summary>
		/// This setter is the only way to clear the flag once a property setter has raised it.
		/// </summary>
		public bool HasChanges
		{
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
	}
}
