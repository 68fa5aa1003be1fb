/*
 * Holds four values of a customer record together with a change flag. Each property setter marks
 * the object changed, every constructor leaves it unchanged, and callers read or reset the flag
 * through HasChanges.
 */
using System;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class Individual
    {
        private int _CustomerID;


        private int _ContactID;


        private string _Demographics;


        private DateTime _ModifiedDate;
        /// <summary>
        /// Becomes true when any of the four property setters runs, even if the new value equals
        /// the old one; values given to a constructor do not count as changes.
        /// </summary>
        private bool _HasChanges;
        public Individual()
        {
            _HasChanges = false;
        }
        public Individual(int CustomerID, int ContactID, string Demographics, DateTime ModifiedDate)
        {
            _CustomerID = CustomerID;
            _ContactID = ContactID;
            _Demographics = Demographics;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }
        /// <summary>
        /// Sets only CustomerID, so ContactID stays 0, Demographics null and ModifiedDate
        /// DateTime.MinValue.
        /// </summary>
        public Individual(int CustomerID)
        {
            _CustomerID = CustomerID;
            _HasChanges = false;
        }
        public int CustomerID
        {
            get
            { return _CustomerID; }
            set
            {
                _CustomerID = value;
                _HasChanges = true;
            }
        }

        public int ContactID
        {
            get
            { return _ContactID; }
            set
            {
                _ContactID = value;
                _HasChanges = true;
            }
        }

        public string Demographics
        {
            get
            { return _Demographics; }
            set
            {
                _Demographics = value;
                _HasChanges = true;
            }
        }

        public DateTime ModifiedDate
        {
            get
            { return _ModifiedDate; }
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
        }

        public bool HasChanges
        {
            get { return _HasChanges; }
            // This setter is the only way to clear the flag once any property setter has run.
            set { _HasChanges = value; }
        }
    }
}
