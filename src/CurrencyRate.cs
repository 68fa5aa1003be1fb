/*
 * Holds one currency-rate row in memory and tracks whether it has been changed since it was built
 * or last written. Every property setter except HasChanges stores its value and also raises the
 * change flag. All three constructors leave the flag false, so an object built from a database row
 * starts out clean. The controller reads the flag to skip unchanged objects and clears it after a
 * successful write.
 */
using System;
using System.Data.SqlClient;

namespace ElnoZa
{
    public class CurrencyRate
    {
        int _CurrencyRateID;
        DateTime _CurrencyRateDate;
        string _FromCurrencyCode;
        string _ToCurrencyCode;
        decimal _AverageRate;
        decimal _EndOfDayRate;
        DateTime _ModifiedDate;
        /// <summary>
        /// Raised by any data setter. Cleared by the constructors, or by the controller once a
        /// write reports affected rows.
        /// </summary>
        bool _HasChanges;

        public CurrencyRate()
        {
            _HasChanges = false;
        }
        /// <summary>
        /// Used when materialising a database row. The fields are assigned directly rather than
        /// through the setters, so the new object is not marked as changed.
        /// </summary>
        public CurrencyRate(int CurrencyRateID, DateTime CurrencyRateDate, string FromCurrencyCode, string ToCurrencyCode, decimal AverageRate, decimal EndOfDayRate, DateTime ModifiedDate)
        {
            _CurrencyRateID = CurrencyRateID;
            _CurrencyRateDate = CurrencyRateDate;
            _FromCurrencyCode = FromCurrencyCode;
            _ToCurrencyCode = ToCurrencyCode;
            _AverageRate = AverageRate;
            _EndOfDayRate = EndOfDayRate;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }
        /// <summary>
        /// Fills only the key. The codes stay null, the rates stay zero and the dates stay
        /// DateTime.MinValue until they are set.
        /// </summary>
        public CurrencyRate(int CurrencyRateID)
        {
            _CurrencyRateID = CurrencyRateID;
            _HasChanges = false;
        }

        /// <summary>
        /// Changing the key marks the object as changed. Assigning the ID that comes back from an
        /// insert therefore raises the flag again.
        /// </summary>
        public int CurrencyRateID{get{return _CurrencyRateID;} set{_CurrencyRateID = value; _HasChanges = true;}}
        public DateTime CurrencyRateDate{get{return _CurrencyRateDate;} set{_CurrencyRateDate = value; _HasChanges = true;}}
        public string FromCurrencyCode{get{return _FromCurrencyCode;} set{_FromCurrencyCode = value; _HasChanges = true;}}
        public string ToCurrencyCode{get{return _ToCurrencyCode;} set{_ToCurrencyCode = value; _HasChanges = true;}}
        public decimal AverageRate{get{return _AverageRate;} set{_AverageRate = value; _HasChanges = true;}}
        public decimal EndOfDayRate{get{return _EndOfDayRate;} set{_EndOfDayRate = value; _HasChanges = true;}}
        public DateTime ModifiedDate{get{return _ModifiedDate;} set{_ModifiedDate = value; _HasChanges = true;}}
        public bool HasChanges{get{return _HasChanges;} set{_HasChanges = value;}}
    }
}
