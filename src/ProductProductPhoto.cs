/*
 * Holds one product-to-photo link row, keyed by ProductID and ProductPhotoID, with a Primary flag
 * and a dirty flag. Constructors start with HasChanges false and every data setter sets it true.
 * Only the HasChanges setter clears it, which ProductProductPhotoController uses after a
 * successful write.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;


namespace ElnoZa
{
	public class ProductProductPhoto
	{
		private int _ProductID;
		private int _ProductPhotoID;
		private bool _Primary;
		private DateTime _ModifiedDate;
		private bool _HasChanges;

		//Constructor(s)
		public ProductProductPhoto()
		{
			_HasChanges = false ;
		}

		public ProductProductPhoto(int ProductID, int ProductPhotoID, bool Primary, DateTime ModifiedDate) 
		{
			_ProductID = ProductID;
			_ProductPhotoID = ProductPhotoID;
			_Primary = Primary;
			_ModifiedDate = ModifiedDate;
			_HasChanges = false ;
		}

		/// <summary>
		/// Only the key pair is set, so Primary stays false and ModifiedDate stays
		/// DateTime.MinValue.
		/// </summary>
		public ProductProductPhoto(int ProductID, int ProductPhotoID) 
		{
			_ProductID = ProductID;
			_ProductPhotoID = ProductPhotoID;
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

		public int ProductPhotoID
		{
			get { return _ProductPhotoID; }
			set { 
				_ProductPhotoID = value;
				_HasChanges = true ;
				}
		}

		public bool Primary
		{
			get { return _Primary; }
			set { 
				_Primary = value;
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
