/*
 * Holds one inventory row, identified by a product and a location, together with its shelf, bin,
 * quantity, row GUID and modification time, and tracks edits in a change flag. Every constructor
 * leaves the flag cleared, every data setter sets it, and only an explicit HasChanges assignment
 * clears it. ProductInventoryController reads the flag to skip unchanged rows and clears it after
 * a successful write.
 */
using System;

namespace ElnoZa
{
    //*************** ProductInventory Class ***************//
    public class ProductInventory
    {
        //-------------------- Class Members -------------------
        //_XX Private Members
        private int _ProductID;
        /// <summary>
        /// LocationID and Quantity are 16-bit and Bin is 8-bit, so values must fit those ranges; a
        /// Bin above 255 cannot be held here.
        /// </summary>
        private short _LocationID;
        private string _Shelf;
        private byte _Bin;
        private short _Quantity;
        private Guid _rowguid;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Starts false in every constructor and becomes true on any data property assignment, even
        /// when the value does not change.
        /// </summary>
        private bool _HasChanges;

        //_Default Constructor
        public ProductInventory()
        {
            _HasChanges = false;
        }
        //---------------- All Parameterized Constructor -----------------------
        public ProductInventory(
            int ProductID,
            short LocationID,
            string Shelf,
            byte Bin,
            short Quantity,
            Guid rowguid,
            DateTime ModifiedDate
            )
        {
            _ProductID = ProductID;
            _LocationID = LocationID;
            _Shelf = Shelf;
            _Bin = Bin;
            _Quantity = Quantity;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;
            // Assigning fields rather than properties keeps a record built from database values
            // marked as unchanged.
            _HasChanges = false;
        }
        //---------------- Primay Key Paranilized Constructor -----------------------
        public ProductInventory(int ProductID, short LocationID)
        {
            _ProductID = ProductID;
            _LocationID = LocationID;
            // Only the two key parts are filled; Shelf stays null and the other fields keep their
            // defaults, for example a ModifiedDate of DateTime.MinValue.
            _HasChanges = false;
        }
        //------------------------------ ProductID Getter/Setter Property ------------------
        public int ProductID
        {
            get { return _ProductID; }
            set
            {
                _ProductID = value;
                // Changing a key part also marks the object changed, so a later InsertUpdate looks
                // the row up by the new key and inserts it if no row matches.
                _HasChanges = true;
            }
        }//eof ProductID Method
        //------------------------------ LocationID Getter/Setter Property ------------------
        public short LocationID
        {
            get { return _LocationID; }
            set
            {
                _LocationID = value;
                _HasChanges = true;
            }
        }//eof LocationID Method
        //------------------------------ Shelf Getter/Setter Property ------------------
        public string Shelf
        {
            get { return _Shelf; }
            set
            {
                _Shelf = value;
                _HasChanges = true;
            }
        }//eof Shelf Method
        //------------------------------ Bin Getter/Setter Property ------------------
        public byte Bin
        {
            get { return _Bin; }
            set
            {
                _Bin = value;
                _HasChanges = true;
            }
        }//eof Bin Method
        //------------------------------ Quantity Getter/Setter Property ------------------
        public short Quantity
        {
            get { return _Quantity; }
            set
            {
                _Quantity = value;
                _HasChanges = true;
            }
        }//eof Quantity Method
        //------------------------------ rowguid Getter/Setter Property ------------------
        public Guid rowguid
        {
            get { return _rowguid; }
            set
            {
                _rowguid = value;
                _HasChanges = true;
            }
        }//eof rowguid Method
        //------------------------------ ModifiedDate Getter/Setter Property ------------------
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
        }//eof ModifiedDate Method
        //------------------------------ HasChanges Getter/Setter Property ------------------
        public bool HasChanges
        {
            get { return _HasChanges; }
            // Setting this directly is how the controller clears the flag after a successful
            // insert, update or delete.
            set { _HasChanges = value; }
        }//eof HasChanges Property
    }//eof ProductInventory Class
}//eof Name Space
