/*
 * Holds one row of version information in memory and tracks whether it has been edited. Every
 * setter except HasChanges raises the change flag. All three constructors leave the flag false, so
 * an object filled from stored values starts clean. The key is a Byte, so SystemInformationID
 * ranges from 0 to 255.
 */
using System;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class MelveRio
    {
        Byte _SystemInformationID;
        string _Database_Version;
        DateTime _VersionDate;
        DateTime _ModifiedDate;
        /// <summary>
        /// Raised by the data setters, and can be cleared directly by whatever code saves the
        /// object.
        /// </summary>
        bool _HasChanges;

        public MelveRio()
        {
            _HasChanges = false;
        }
        /// <summary>
        /// Assigns the fields directly so that building the object does not mark it as changed.
        /// </summary>
        public MelveRio(Byte SystemInformationID, string Database_Version, DateTime VersionDate, DateTime ModifiedDate)
        {
            _SystemInformationID = SystemInformationID;
            _Database_Version = Database_Version;
            _VersionDate = VersionDate;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }
        /// <summary>
        /// Sets only the key. The text stays null and the dates stay DateTime.MinValue.
        /// </summary>
        public MelveRio(Byte SystemInformationID)
        {
            _SystemInformationID = SystemInformationID;
            _HasChanges = false;
        }

        public Byte SystemInformationID{get{return _SystemInformationID;} set{_SystemInformationID = value; _HasChanges = true;}}
        public string Database_Version{get{return _Database_Version;} set{_Database_Version = value; _HasChanges = true;}}
        public DateTime VersionDate{get{return _VersionDate;} set{_VersionDate = value; _HasChanges = true;}}
        public DateTime ModifiedDate{get{return _ModifiedDate;} set{_ModifiedDate = value; _HasChanges = true;}}
        public bool HasChanges{get{return _HasChanges;} set{_HasChanges = value;}}
    }
}
