/*
 * Holds a currency's code, name and modification time and tracks edits: every constructor leaves
 * HasChanges false and every property setter sets it true, so only assignments made after
 * construction mark the object as changed.
 */
using System;
namespace ElnoZa
{
    public class Currency
    {
        #region Constructors

        public Currency()
        {

            _HasChanges = false;
        }
        public Currency(string CurrencyCode, string Name, DateTime ModifiedDate)
        {
             _CurrencyCode=CurrencyCode;
              _Name=Name;
              _ModifiedDate=ModifiedDate;
    
            _HasChanges = false;
        }
        public Currency(string CurrencyCode)
        {
             _CurrencyCode=CurrencyCode;

            _HasChanges = false;
        }
        #endregion
        #region Fields
        string _CurrencyCode;    
        string _Name;   
        DateTime _ModifiedDate;
        #endregion

        #region Properties
        public string CurrencyCode
        {
            get { return _CurrencyCode; }
            set { _CurrencyCode = value;_HasChanges = true; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value;_HasChanges = true; }
        }
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value;_HasChanges = true; }
        }
        #endregion

        #region Set HasChanges Properties
        bool _HasChanges;
        /// <summary>
        /// The setters do not compare old and new values, so assigning a property its current value
        /// still sets HasChanges true; this public setter is the only way to clear the flag once it
        /// is set.
        /// </summary>
        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
        #endregion
     
        

    }//FIM Class
}
