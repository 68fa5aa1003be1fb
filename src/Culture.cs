/*
 * Holds a culture record made of an ID, a name and a modified date, and tracks edits to it. Every
 * property setter marks the record as changed, while all three constructors leave it unchanged, so
 * callers can check HasChanges and reset it themselves.
 */
using System;

namespace ElnoZa
{
    public class Culture
    {
        private string _CultureID;
        private string _Name;
        private DateTime _ModifiedDate;
        private bool _HasChanges;
        public Culture()
        {
            _HasChanges = false;
        }
        public Culture(
           string CultureID
            , string Name
            , DateTime ModifiedDate)
        {
            _CultureID = CultureID;
            _Name = Name;
            _ModifiedDate = ModifiedDate;

            _HasChanges = false;
        }

        /// <summary>
        /// With only an ID given, Name stays null and ModifiedDate stays at DateTime.MinValue.
        /// </summary>
        public Culture(
            string CultureID)
        {
            _CultureID = CultureID;

            _HasChanges = false;
        }

        public string CultureID
        {
            set
            {
                _CultureID = value;
                // Any assignment sets the flag, even one that stores the same value again.
                _HasChanges = true;
            }
            get
            {
                return _CultureID;
            }
        }


        public string Name
        {
            set
            {
                _Name = value;
                _HasChanges = true;
            }
            get
            {
                return _Name;
            }
        }


        public DateTime ModifiedDate
        {
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
            get
            {
                return _ModifiedDate;
            }
        }


        public bool HasChanges
        {
            get { return _HasChanges; }
            // A caller can clear the flag here, for example after saving; any later property
            // assignment sets it again.
            set { _HasChanges = value; }
        }
    }
}
