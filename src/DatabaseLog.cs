/*
 * Holds the fields of one log row and records whether any of them has changed since the object was
 * built or last saved. Each public setter stores its value and raises the change flag. The
 * constructors write the backing fields directly, so a newly built object starts unchanged. The
 * controller skips unchanged objects and clears the flag after a successful write.
 */
using System;

namespace ElnoZa
{
    public class DatabaseLog
    {
        private int _DatabaseLogID;
        private DateTime _PostTime;
        private string _DatabaseUser;
        private string _Event;
        private string _Schema;
        private string _Object;
        private string _TSQL;
        private string _XmlEvent;
        /// <summary>
        /// Raised by every property setter, including the key's. Cleared by the constructors, and
        /// by the controller after a write affects rows.
        /// </summary>
        private bool _HasChanges;
        public DatabaseLog()
        {
            _HasChanges = false;
        }
        /// <summary>
        /// Used for rows read back from the database. Fields are set directly so the loaded object
        /// does not come back marked as changed.
        /// </summary>
        public DatabaseLog(
           int DatabaseLogID
            , DateTime PostTime
            , string DatabaseUser
            , string Event
            , string Schema
            , string Object
            , string TSQL
            , string XmlEvent)
        {
            _DatabaseLogID = DatabaseLogID;
            _PostTime = PostTime;
            _DatabaseUser = DatabaseUser;
            _Event = Event;
            _Schema = Schema;
            _Object = Object;
            _TSQL = TSQL;
            _XmlEvent = XmlEvent;

            _HasChanges = false;
        }

        /// <summary>
        /// Carries only the key, which is all Delete sends. The other fields keep their defaults:
        /// null strings and DateTime.MinValue for PostTime.
        /// </summary>
        public DatabaseLog(
            int DatabaseLogID)
        {
            _DatabaseLogID = DatabaseLogID;

            _HasChanges = false;
        }

        /// <summary>
        /// Even the key setter raises the flag. The controller's Insert writes the new ID back
        /// through here, so it must clear the flag afterwards.
        /// </summary>
        public int DatabaseLogID
        {
            set
            {
                _DatabaseLogID = value;
                _HasChanges = true;
            }
            get
            {
                return _DatabaseLogID;
            }
        }


        public DateTime PostTime
        {
            set
            {
                _PostTime = value;
                _HasChanges = true;
            }
            get
            {
                return _PostTime;
            }
        }


        public string DatabaseUser
        {
            set
            {
                _DatabaseUser = value;
                _HasChanges = true;
            }
            get
            {
                return _DatabaseUser;
            }
        }


        public string Event
        {
            set
            {
                _Event = value;
                _HasChanges = true;
            }
            get
            {
                return _Event;
            }
        }


        public string Schema
        {
            set
            {
                _Schema = value;
                _HasChanges = true;
            }
            get
            {
                return _Schema;
            }
        }


        public string Object
        {
            set
            {
                _Object = value;
                _HasChanges = true;
            }
            get
            {
                return _Object;
            }
        }


        public string TSQL
        {
            set
            {
                _TSQL = value;
                _HasChanges = true;
            }
            get
            {
                return _TSQL;
            }
        }


        public string XmlEvent
        {
            set
            {
                _XmlEvent = value;
                _HasChanges = true;
            }
            get
            {
                return _XmlEvent;
            }
        }


        /// <summary>
        /// Setting this true by hand makes the next Update or InsertUpdate send the object again.
        /// </summary>
        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
    }
}
