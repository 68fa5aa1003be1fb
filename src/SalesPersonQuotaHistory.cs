/*
 * Holds one sales-quota history record in fields exposed through properties, and tracks whether
 * any of them has been assigned since construction. Every constructor clears the change flag, each
 * property setter raises it, and callers read or reset it through HasChanges.
 */
using System;

namespace ElnoZa
{
    public class SalesPersonQuotaHistory
    {        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SalesPersonQuotaHistory()
        {
            _HasChanges = false;
        }


         			private Int32 _SalesPersonID;
			private DateTime _QuotaDate;
			private Decimal _SalesQuota;
			private Guid _rowguid;
			private DateTime _ModifiedDate;
			
			/// <summary>
			/// False after any constructor, and true after any property setter runs, until it is
			/// reset through HasChanges.
			/// </summary>
			private Boolean _HasChanges;

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        public SalesPersonQuotaHistory(Int32 SalesPersonID,DateTime QuotaDate,Decimal SalesQuota,Guid rowguid,DateTime ModifiedDate)
        {
            _SalesPersonID= SalesPersonID;
            _QuotaDate= QuotaDate;
            _SalesQuota= SalesQuota;
            _rowguid= rowguid;
            _ModifiedDate= ModifiedDate;
            _HasChanges = false;
        }
        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        public SalesPersonQuotaHistory( Int32 SalesPersonID, DateTime QuotaDate )
        {
			// Only the two identifying values are set here, so SalesQuota, rowguid and
			// ModifiedDate keep their type defaults; for example, SalesQuota is 0.
			_SalesPersonID = SalesPersonID;
			_QuotaDate = QuotaDate;
			_HasChanges = false;
        }
                
    
			public Int32 SalesPersonID 
			{
				get 
				{ 
					return _SalesPersonID; 
				}

				set 
				{ 
					_SalesPersonID = value;
					// Any assignment raises the flag, so setting SalesPersonID to the value it
					// already holds still marks the record changed.
					_HasChanges = true;
				}
			}

			public DateTime QuotaDate 
			{
				get 
				{ 
					return _QuotaDate; 
				}

				set 
				{ 
					_QuotaDate = value;
					_HasChanges = true;
				}
			}

			public Decimal SalesQuota 
			{
				get 
				{ 
					return _SalesQuota; 
				}

				set 
				{ 
					_SalesQuota = value;
					_HasChanges = true;
				}
			}

			public Guid rowguid 
			{
				get 
				{ 
					return _rowguid; 
				}

				set 
				{ 
					_rowguid = value;
					_HasChanges = true;
				}
			}

			public DateTime ModifiedDate 
			{
				get 
				{ 
					return _ModifiedDate; 
				}

				set 
				{ 
					_ModifiedDate = value;
					_HasChanges = true;
				}
			}

            public Boolean HasChanges
            {
                get
                {
                    return _HasChanges;
                }
                set
                {
                    // Only this setter can clear the flag once a property setter has raised it.
                    _HasChanges = value;
                }
            }
		
    }

}
