/*
 * Holds one shipping method record with the same dirty-flag pattern: setters store the value and
 * set HasChanges, and constructors leave it false. ShipMethodController builds these through the
 * six-argument constructor from reader values, so loaded objects start clean. The controller also
 * clears the flag after a successful write.
 */
namespace ElnoZa
{
    using System;

    public class ShipMethod
    {
		private int _ShipMethodID;
		private string _Name;
		private decimal _ShipBase;
		private decimal _ShipRate;
		/// <summary>
		/// When the source row's rowguid is NULL, the controller's select methods pass Guid.Empty
		/// here.
		/// </summary>
		private System.Guid _rowguid;
		private System.DateTime _ModifiedDate;
        private bool _HasChanges;

        public ShipMethod() 
        {
            _HasChanges = false;
        }

        public ShipMethod(int ShipMethodID, string Name, decimal ShipBase, decimal ShipRate, System.Guid rowguid, System.DateTime ModifiedDate)
        {
             _ShipMethodID = ShipMethodID;
             _Name = Name;
             _ShipBase = ShipBase;
             _ShipRate = ShipRate;
             _rowguid = rowguid;
             _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Name stays null, which Insert and Update send as DBNull, and the other fields keep their
        /// defaults.
        /// </summary>
        public ShipMethod(int ShipMethodID)
        {
            this._ShipMethodID = ShipMethodID;
            _HasChanges = false;
        }

        public int ShipMethodID
        {
            get { return _ShipMethodID; }
            set
            {
                _ShipMethodID = value;
                _HasChanges = true;
            }
        }
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                _HasChanges = true;
            }
        }
        public decimal ShipBase
        {
            get { return _ShipBase; }
            set
            {
                _ShipBase = value;
                _HasChanges = true;
            }
        }
        public decimal ShipRate
        {
            get { return _ShipRate; }
            set
            {
                _ShipRate = value;
                _HasChanges = true;
            }
        }
        public System.Guid rowguid
        {
            get { return _rowguid; }
            set
            {
                _rowguid = value;
                _HasChanges = true;
            }
        }
        public System.DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
        }
        /// <summary>
        /// Cleared by the controller after a successful Insert, Update or Delete; InsertUpdate
        /// skips objects whose flag is false.
        /// </summary>
        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
    }
}
