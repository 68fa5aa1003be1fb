/*
 * Holds one scrap reason row (a short key, a name and a modification time) together with a change
 * flag that ScrapReasonController reads and clears. The constructors leave the flag false. The
 * key, name and date setters set it to true, including the key setter that the controller calls
 * after an insert.
 */
using System;

namespace ElnoZa 
{
    public class ScrapReason 
    {
        private short _ScrapReasonID;
        private String _Name;
        private DateTime _ModifiedDate;
        private Boolean _HasChanges;

        public ScrapReason()
        {
        	this._HasChanges = false;
        }
        
        public ScrapReason(
                short ScrapReasonID, 
                String Name, 
                DateTime ModifiedDate
                ) 
        {
            this._ScrapReasonID = ScrapReasonID;
            this._Name = Name;
            this._ModifiedDate = ModifiedDate;
            this._HasChanges = false;
        }
        
        /// <summary>
        /// Name is left null and ModifiedDate stays at DateTime.MinValue; the controller sends a
        /// null Name to the database as DBNull.
        /// </summary>
        public ScrapReason(
                short ScrapReasonID
                )
        {
        	this._ScrapReasonID = ScrapReasonID;
        	this._HasChanges = false;
        }
        
        public short ScrapReasonID 
        {
            set
            {
                _ScrapReasonID = value;
                this._HasChanges = true;
            }
            get
            {
                return _ScrapReasonID;
            }
        }
        public String Name 
        {
            set
            {
                _Name = value;
                this._HasChanges = true;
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
                this._HasChanges = true;
            }
            get
            {
                return _ModifiedDate;
            }
        }
        /// <summary>
        /// Only this setter writes the flag without setting it to true, and the controller uses it
        /// to mark an object as saved.
        /// </summary>
        public Boolean HasChanges 
        {
            set
            {
                _HasChanges = value;
            }
            get
            {
                return _HasChanges;
            }
        }
    }//class...
}
