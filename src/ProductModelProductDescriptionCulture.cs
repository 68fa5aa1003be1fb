/*
 * Holds one row linking a product model, a product description and a culture code, with a modified
 * date and a change flag. Every property setter raises the flag and every constructor leaves it
 * false, so freshly built objects count as unchanged until a property is assigned.
 */
using System;
using System.Data.SqlClient;

namespace ElnoZa
{
	public class ProductModelProductDescriptionCulture
	{
		private Int32 _ProductModelID;
		private Int32 _ProductDescriptionID;
		private string _CultureID;
		private DateTime _ModifiedDate;

		private bool _HasChanges;

		#region Constructors

        public ProductModelProductDescriptionCulture()
        {
            _HasChanges = false;
        }

		public ProductModelProductDescriptionCulture(Int32 ProductModelID, Int32 ProductDescriptionID, string CultureID, DateTime ModifiedDate)
		{
			this._ProductModelID = ProductModelID;
			this._ProductDescriptionID = ProductDescriptionID;
			this._CultureID = CultureID;
			this._ModifiedDate = ModifiedDate;
			_HasChanges = false;
		}

		/// <summary>
		/// Leaves ModifiedDate at default(DateTime) and does not raise the change flag.
		/// </summary>
		public ProductModelProductDescriptionCulture(Int32 ProductModelID, Int32 ProductDescriptionID, string CultureID)
		{
			this._ProductModelID = ProductModelID;
            this._ProductDescriptionID = ProductDescriptionID;
			this._CultureID = CultureID;
			_HasChanges = false;
		}

		#endregion Constructors

		#region Public Properties

		public Int32 ProductModelID
		{
			get { return this._ProductModelID; }
			set {  
				this._ProductModelID = value;
                _HasChanges = true;
			}
}

		public Int32 ProductDescriptionID
		{
			get { return this._ProductDescriptionID; }
			set {  
				this._ProductDescriptionID = value;
                _HasChanges = true;
			}
}

		public string CultureID
		{
			get { return this._CultureID; }
			set {  
				this._CultureID = value;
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
		/// The public setter lets a caller mark the object changed or clean directly, without
		/// assigning any other property.
		/// </summary>
		public bool HasChanges
		{
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
		#endregion Public Properties
	}
}
