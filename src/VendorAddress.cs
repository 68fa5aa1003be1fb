/*
 * Holds the column values of one vendor address row, plus a flag recording edits. Every property
 * setter except HasChanges stores its value and sets the flag to true. All three constructors
 * leave the flag false, so an object starts clean whatever values it was built with. HasChanges
 * has a plain public setter, so outside code can clear the flag after a save.
 */
using System;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class VendorAddress
    {
        //Fields
        private int _VendorID;
        private int _AddressID;
        private int _AddressTypeID;
        private DateTime _ModifiedDate;
        /// <summary>
        /// True once any property is written, even with the value it already held.
        /// </summary>
        private bool _HasChanges;

        //Properties
        public int VendorID
        {
            get { return this._VendorID; }
            set
            {
                {
                    this._VendorID = value;
                    this._HasChanges = true;
                }
            }
        }
        public int AddressID
        {
            get { return this._AddressID; }
            set
            {
                {
                    this._AddressID = value;
                    this._HasChanges = true;
                }
            }
        }
        public int AddressTypeID
        {
            get { return this._AddressTypeID; }
            set
            {
                {
                    this._AddressTypeID = value;
                    this._HasChanges = true;
                }
            }
        }
        public DateTime ModifiedDate
        {
            get { return this._ModifiedDate; }
            set
            {
                {
                    this._ModifiedDate = value;
                    this._HasChanges = true;
                }
            }
        }
        public bool HasChanges
        {
            get { return this._HasChanges; }
            set { this._HasChanges = value; }
        }

        //Constructor
        public VendorAddress()
        {
            this._HasChanges = false;
        }
        /// <summary>
        /// Takes all four columns without marking the object changed.
        /// </summary>
        public VendorAddress(int VendorID, int AddressID, int AddressTypeID, DateTime ModifiedDate)
        {
            this._VendorID = VendorID;
            this._AddressID = AddressID;
            this._AddressTypeID = AddressTypeID;
            this._ModifiedDate = ModifiedDate;
            this._HasChanges = false;
        }
        /// <summary>
        /// Sets only VendorID and AddressID; AddressTypeID stays 0 and ModifiedDate stays
        /// DateTime.MinValue.
        /// </summary>
        public VendorAddress(int VendorID, int AddressID)
        {
            this._VendorID = VendorID;
            this._AddressID = AddressID;
            this._HasChanges = false;
        }
    }
}
