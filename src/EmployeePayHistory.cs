/*
 * Holds one pay-history row in memory. The pair EmployeeID and RateChangeDate identifies the row
 * for the controller's select, update and delete calls, and the other fields carry its data. Every
 * property setter also raises a change flag. The controller reads that flag to decide whether a
 * write is needed and clears it after a successful one.
 */
using System;

namespace ElnoZa
{
    public class EmployeePayHistory
    {

        private int _EmployeeID;
        private DateTime _RateChangeDate;
        private decimal _Rate;
        private byte _PayFrequency;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Becomes true once any property setter runs, even when the new value equals the old one.
        /// Every constructor leaves it false, so an object just built from stored values counts as
        /// unchanged.
        /// </summary>
        private bool _HasChanges;

        public EmployeePayHistory()
        {
            _HasChanges = false;
        }
        public EmployeePayHistory(int EmployeeID, DateTime RateChangeDate, decimal Rate, byte PayFrequency, DateTime ModifiedDate)
        {
            _EmployeeID = EmployeeID;
            _RateChangeDate = RateChangeDate;
            _Rate = Rate;
            _PayFrequency = PayFrequency;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        // To find a record of db with EmployeeID,RateChangeDate properties
        public EmployeePayHistory(int EmployeeID, DateTime RateChangeDate)
        {
            // Only the key fields are set here. Rate and PayFrequency stay 0, and ModifiedDate
            // stays DateTime.MinValue.
            _EmployeeID = EmployeeID;
            _RateChangeDate = RateChangeDate;
            _HasChanges = false;
        }

        public int EmployeeID
        {
            get
            { return _EmployeeID; }
            set
            { _EmployeeID = value; _HasChanges = true; }
        }

        public DateTime RateChangeDate
        {
            get
            { return _RateChangeDate; }
            set
            { _RateChangeDate = value; _HasChanges = true; }
        }

        public decimal Rate
        {
            get
            { return _Rate; }
            set
            { _Rate = value; _HasChanges = true; }
        }

        public byte PayFrequency
        {
            get
            { return _PayFrequency; }
            set
            { _PayFrequency = value; _HasChanges = true; }
        }

        public DateTime ModifiedDate
        {
            get
            { return _ModifiedDate; }
            set
            { _ModifiedDate = value; _HasChanges = true; }
        }

        public bool HasChanges
        {
            get
            { return _HasChanges; }
            // Assigning here touches no other field. The controllers use it to mark the object
            // unchanged after a write reports success.
            set
            { _HasChanges = value; }
        }
    }
}
