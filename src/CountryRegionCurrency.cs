/*
 * Holds a pairing of a country or region code with a currency code, plus a modification time, and
 * records whether any value was assigned through a property after construction.
 */
using System;


namespace ElnoZa
{
	public class CountryRegionCurrency
	{
		private string _CountryRegionCode;
		private string _CurrencyCode;
		private DateTime _ModifiedDate;
		private bool _HasChanges; 
		
		public CountryRegionCurrency()
		{
			_HasChanges = false;
		}
		
		public CountryRegionCurrency(string CountryRegionCode, string CurrencyCode, DateTime ModifiedDate)
		{
			_CountryRegionCode = CountryRegionCode;
			_CurrencyCode = CurrencyCode;
			_ModifiedDate = ModifiedDate;
			_HasChanges = false;
		} 
		
		/// <summary>
		/// Leaves ModifiedDate at its default, DateTime.MinValue, and HasChanges false.
		/// </summary>
		public CountryRegionCurrency(string CountryRegionCode, string CurrencyCode)
		{
			_CountryRegionCode = CountryRegionCode;
			_CurrencyCode = CurrencyCode;
			_HasChanges = false;
		}
 

		public string CountryRegionCode
		{
			get { return _CountryRegionCode; }
			set { _CountryRegionCode = value; _HasChanges = true; }
		} 
		
		public string CurrencyCode
		{
			get { return _CurrencyCode; }
			set { _CurrencyCode = value; _HasChanges = true; }
		} 
		
		public DateTime ModifiedDate
		{
			get { return _ModifiedDate; }
			set { _ModifiedDate = value; _HasChanges = true; }
		} 
		
		/// <summary>
		/// Setters raise this flag without comparing values, so assigning the same code again still
		/// marks the record changed; only this setter clears it.
		/// </summary>
		public bool HasChanges
		{
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
	}
}
