/*
 * Holds one product model record: an ID, a name, two free-text strings, a row Guid and a
 * modification time. A dirty flag is shared by the six data properties. Any constructor leaves the
 * flag false, including the full-argument one, so a freshly loaded object reports no changes.
 * Assigning any property afterwards sets the flag, and the flag stays true until a caller sets
 * HasChanges back to false.
 */
using System;

namespace ElnoZa
{
		public class ProductModel
        {          
                 private int _ProductModelID;
        private string _Name;
        private string _CatalogDescription;
        private string _Instructions;
        private Guid _rowguid;
        private DateTime _ModifiedDate;
        
		/// <summary>
		/// Starts false in every constructor and is raised by each data setter, whether or not the
		/// assigned value differs from the stored one.
		/// </summary>
		private bool _HasChanges;

        public ProductModel()
        {
	        _HasChanges = false;
        }

        public ProductModel(int ProductModelID,string Name,string CatalogDescription,string Instructions,Guid rowguid,DateTime ModifiedDate )
        {
            _ProductModelID = ProductModelID;
            _Name = Name;
            _CatalogDescription = CatalogDescription;
            _Instructions = Instructions;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;
            
			_HasChanges = false;
        }

        /// <summary>
        /// Fills only the ID. Name and both text fields stay null, rowguid keeps the default Guid
        /// value, and ModifiedDate stays DateTime.MinValue until set.
        /// </summary>
        public ProductModel(int ProductModelID)
        {
            _ProductModelID = ProductModelID;
			
			_HasChanges = false;
        }

	        public int ProductModelID
        {
            get
            {
                return _ProductModelID;
            }
            set
            {
                _ProductModelID = value;
                _HasChanges = true;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                _HasChanges = true;
            }
        }

        public string CatalogDescription
        {
            get
            {
                return _CatalogDescription;
            }
            set
            {
                _CatalogDescription = value;
                _HasChanges = true;
            }
        }

        public string Instructions
        {
            get
            {
                return _Instructions;
            }
            set
            {
                _Instructions = value;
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
                // Like the other setters, this marks the record changed. Copying in an identical
                // Guid still flips HasChanges to true.
                _HasChanges = true;
            }
        }

        public DateTime ModifiedDate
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
		/// The flag is writable from outside because nothing in the class ever clears it after
		/// construction; callers reset it themselves.
		/// </summary>
		public bool HasChanges
        {
            get
            {
                return _HasChanges;
            }
            set { _HasChanges = value; }
        }
        
        }

}
