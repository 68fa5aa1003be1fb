/*
 * Holds one subcategory record as plain fields behind properties and tracks whether any of them
 * was altered after construction. Every constructor leaves the change flag false, and every data
 * setter sets it true. A caller can build an object from known values, edit it, and then read
 * HasChanges to decide whether it needs saving.
 */
using System;

namespace ElnoZa
{
    public class ProductSubcategory
    {
        private int _ProductSubcategoryID;
        private int _ProductCategoryID;
        private string _Name;
        private System.Guid _rowguid;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Only the data setters set this true; once an object is constructed, it goes back to
        /// false only when a caller assigns HasChanges.
        /// </summary>
        private bool _HasChanges;

        /// <summary>
        /// Default constructor
        /// Use this when inserting
        /// </summary>
        public ProductSubcategory()
        {
            _HasChanges = false;
        }

        /// <summary>
        /// Overloaded constructor
        /// Use this when updating
        /// </summary>
        public ProductSubcategory(int ProductSubcategoryID, int ProductCategoryID, string Name, System.Guid rowguid,
            DateTime ModifiedDate)
        {
            // Common members
            _ProductSubcategoryID = ProductSubcategoryID;
            _ProductCategoryID = ProductCategoryID;
            _Name = Name;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;
            // Fields are assigned directly rather than through the properties, which keeps the
            // flag false; going through the setters would mark a freshly loaded object as changed.
            _HasChanges = false;
        }

        /// <summary>
        /// Partial Constructor
        /// For use with the Delete method
        /// </summary>
        public ProductSubcategory(int ProductSubcategoryID)
        {
            // Primary Key(s)
            _ProductSubcategoryID = ProductSubcategoryID;
            // Only the key is filled; the category, name, guid and date keep their type defaults,
            // so the object carries nothing but the identifier.
            _HasChanges = false;
        }

        /// <summary>
        /// ProductSubcategoryID
        /// </summary>
        public int ProductSubcategoryID
        {
            get { return _ProductSubcategoryID; }
            set
            {
                _ProductSubcategoryID = value;
                // No comparison with the old value is made, so assigning 5 over a stored 5 still
                // marks the object changed.
                _HasChanges = true;
            }
        }

        /// <summary>
        /// ProductCategoryID
        /// </summary>
        public int ProductCategoryID
        {
            get { return _ProductCategoryID; }
            set
            {
                _ProductCategoryID = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// rowguid
        /// </summary>
        public System.Guid rowguid
        {
            get { return _rowguid; }
            set
            {
                _rowguid = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// ModifiedDate
        /// </summary>
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
        }

        /// <summary>
        /// Has Changes boolean
        /// </summary>
        public bool HasChanges
        {
            get { return _HasChanges; }
            // A caller can clear the flag after saving or force it true; no other field is
            // touched.
            set { _HasChanges = value; }
        }
    }
}
