/*
 * Holds one product description record in memory and tracks whether it has been edited since it
 * was built or last saved. Every constructor starts with the change flag cleared, and each data
 * property setter raises it. The flag is cleared again only by assigning HasChanges directly.
 */
using System;

namespace ElnoZa
{
    //*************** ProductDescription Class ***************//
    public class ProductDescription
    {
        //-------------------- Class Members -------------------
        //_XX Private Members
        private int _ProductDescriptionID;
        private string _Description;
        private Guid _rowguid;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Dirty flag for save logic; it stays false until a data property is assigned, and any
        /// assignment sets it, even one that writes the value already held.
        /// </summary>
        private bool _HasChanges;

        //_Default Constructor
        public ProductDescription()
        {
            // A default-built object has every field at its type default and counts as unchanged,
            // so setting properties afterwards, including through an object initializer, marks it
            // changed.
            _HasChanges = false;
        }
        //---------------- All Parameterized Constructor -----------------------
        public ProductDescription(
            int ProductDescriptionID,
            string Description,
            Guid rowguid,
            DateTime ModifiedDate
            )
        {
            _ProductDescriptionID = ProductDescriptionID;
            _Description = Description;
            _rowguid = rowguid;
            _ModifiedDate = ModifiedDate;
            // Fields are written directly rather than through the properties, so a fully loaded
            // record starts out unchanged.
            _HasChanges = false;
        }
        //---------------- Primay Key Paranilized Constructor -----------------------
        public ProductDescription(int ProductDescriptionID)
        {
            _ProductDescriptionID = ProductDescriptionID;
            _HasChanges = false;
        }
        //------------------------------ ProductDescriptionID Getter/Setter Property ------------------
        public int ProductDescriptionID
        {
            get { return _ProductDescriptionID; }
            set
            {
                _ProductDescriptionID = value;
                _HasChanges = true;
            }
        }//eof ProductDescriptionID Method
        //------------------------------ Description Getter/Setter Property ------------------
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                _HasChanges = true;
            }
        }//eof Description Method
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
            // Unlike the data setters, this touches only the flag, which lets save code reset it
            // after a successful write.
            set { _HasChanges = value; }
        }//eof HasChanges Property
    }//eof ProductDescription Class
}//eof Name Space
