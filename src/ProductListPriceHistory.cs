/*
 * Holds one list-price history row keyed by product and start date, with a dirty flag that
 * ProductListPriceHistoryController reads and resets. Constructors start clean, each data setter
 * marks the object changed, and only the HasChanges setter clears it. The controller saves only
 * objects whose flag is set and clears it after a successful write.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;


namespace ElnoZa
{
	public class ProductListPriceHistory
	{
		private int _ProductID;
		private DateTime _StartDate;
		/// <summary>
		/// DateTime.MinValue here means no end date: the controller reads a NULL EndDate column as
		/// MinValue and writes MinValue back as NULL.
		/// </summary>
		private DateTime _EndDate;
		private decimal _ListPrice;
		private DateTime _ModifiedDate;
		private bool _HasChanges;

		//Constructor(s)
		public ProductListPriceHistory()
		{
			_HasChanges = false ;
		}

		public ProductListPriceHistory(int ProductID, DateTime StartDate, DateTime EndDate, decimal ListPrice, DateTime ModifiedDate) 
		{
			_ProductID = ProductID;
			_StartDate = StartDate;
			_EndDate = EndDate;
			_ListPrice = ListPrice;
			_ModifiedDate = ModifiedDate;
			_HasChanges = false ;
		}

		public ProductListPriceHistory(int ProductID, DateTime StartDate) 
		{
			_ProductID = ProductID;
			_StartDate = StartDate;
			_HasChanges = false ;
		}

		//Property(s)
		public int ProductID
		{
			get { return _ProductID; }
			set { 
				_ProductID = value;
				_HasChanges = true ;
				}
		}

		public DateTime StartDate
		{
			get { return _StartDate; }
			set { 
				_StartDate = value;
				_HasChanges = true ;
				}
		}

		public DateTime EndDate
		{
			get { return _EndDate; }
			set { 
				_EndDate = value;
				_HasChanges = true ;
				}
		}

		public decimal ListPrice
		{
			get { return _ListPrice; }
			set { 
				_ListPrice = value;
				_HasChanges = true ;
				}
		}

		public DateTime ModifiedDate
		{
			get { return _ModifiedDate; }
			set { 
				_ModifiedDate = value;
				_HasChanges = true ;
				}
		}

		public bool HasChanges
		{
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
	}
}
