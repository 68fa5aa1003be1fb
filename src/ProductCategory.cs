/*
 * Holds one product category row as plain fields plus a dirty flag. All three constructors leave
 * HasChanges false, so an object filled from stored values counts as unchanged. Each data property
 * setter sets the flag true on any assignment, even of the same value, and only the HasChanges
 * setter can clear it again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;


namespace ElnoZa
{
	public class ProductCategory
	{
		private int _ProductCategoryID;
		private string _Name;
		private Guid _rowguid;
		private DateTime _ModifiedDate;
		private bool _HasChanges;

		//Constructor(s)
		public ProductCategory()
		{
			_HasChanges = false ;
		}

		public ProductCategory(int ProductCategoryID, string Name, Guid rowguid, DateTime ModifiedDate) 
		{
			_ProductCategoryID = ProductCategoryID;
			_Name = Name;
			_rowguid = rowguid;
			_ModifiedDate = ModifiedDate;
			_HasChanges = false ;
		}

		/// <summary>
		/// Only the key is set, so Name stays null, rowguid Guid.Empty and ModifiedDate
		/// DateTime.MinValue.
		/// </summary>
		public ProductCategory(int ProductCategoryID) 
		{
			_ProductCategoryID = ProductCategoryID;
			_HasChanges = false ;
		}

		//Property(s)
		public int ProductCategoryID
		{
			get { return _ProductCategoryID; }
			set { 
				_ProductCategoryID = value;
				_HasChanges = true ;
				}
		}

		public string Name
		{
			get { return _Name; }
			set { 
				_Name = value;
				_HasChanges = true ;
				}
		}

		public Guid rowguid
		{
			get { return _rowguid; }
			set { 
				_rowguid = value;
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
