/*
 * Holds one link between a sales order and a sales reason, plus a modification time, and tracks
 * whether the object has been edited. Every constructor leaves HasChanges false, and the three
 * data setters set it to true, so only assignments made after construction count as edits. A save
 * routine can skip objects whose flag is still false and reset it after writing.
 */
using System;

namespace ElnoZa 
{
    public class SalesOrderHeaderSalesReason 
    {
        private int _SalesOrderID;
        private int _SalesReasonID;
        private DateTime _ModifiedDate;
        private Boolean _HasChanges;

        public SalesOrderHeaderSalesReason()
        {
        	this._HasChanges = false;
        }
        
        public SalesOrderHeaderSalesReason(
                int SalesOrderID, 
                int SalesReasonID, 
                DateTime ModifiedDate
                ) 
        {
            this._SalesOrderID = SalesOrderID;
            this._SalesReasonID = SalesReasonID;
            this._ModifiedDate = ModifiedDate;
            this._HasChanges = false;
        }
        
        /// <summary>
        /// ModifiedDate is not assigned here and stays at default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        public SalesOrderHeaderSalesReason(
                int SalesOrderID, 
                int SalesReasonID
                )
        {
        	this._SalesOrderID = SalesOrderID;
        	this._SalesReasonID = SalesReasonID;
        	this._HasChanges = false;
        }
        
        public int SalesOrderID 
        {
            set
            {
                _SalesOrderID = value;
                this._HasChanges = true;
            }
            get
            {
                return _SalesOrderID;
            }
        }
        public int SalesReasonID 
        {
            set
            {
                _SalesReasonID = value;
                this._HasChanges = true;
            }
            get
            {
                return _SalesReasonID;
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
        /// Setting this property marks nothing as changed; it is the only way to clear the flag
        /// again after a save.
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
