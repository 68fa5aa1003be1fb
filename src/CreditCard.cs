/*
 * Holds one credit card's values in private fields behind public properties, and tracks whether
 * any were assigned after construction. Every constructor leaves HasChanges false, so an object
 * built from existing values starts clean. Each property setter then raises the flag. Only the
 * caller clears it again, through the HasChanges setter, for example once the values have been
 * stored.
 */
using System;

namespace ElnoZa
{
		public class CreditCard
        {          
                 private int _CreditCardID;
        private string _CardType;
        private string _CardNumber;
        private byte _ExpMonth;
        private short _ExpYear;
        private DateTime _ModifiedDate;
        
		/// <summary>
		/// Dirty flag written by all six setters; it returns to false only through a constructor or
		/// the HasChanges setter.
		/// </summary>
		private bool _HasChanges;

        public CreditCard()
        {
	        _HasChanges = false;
        }

        public CreditCard(int CreditCardID,string CardType,string CardNumber,byte ExpMonth,short ExpYear,DateTime ModifiedDate )
        {
            _CreditCardID = CreditCardID;
            _CardType = CardType;
            _CardNumber = CardNumber;
            _ExpMonth = ExpMonth;
            _ExpYear = ExpYear;
            _ModifiedDate = ModifiedDate;
            
			_HasChanges = false;
        }

        /// <summary>
        /// Only the ID is filled here; the other fields keep their type defaults (null strings,
        /// zero numbers, DateTime.MinValue) until assigned.
        /// </summary>
        public CreditCard(int CreditCardID)
        {
            _CreditCardID = CreditCardID;
			
			_HasChanges = false;
        }

	        public int CreditCardID
        {
            get
            {
                return _CreditCardID;
            }
            set
            {
                _CreditCardID = value;
                // Set even when the value is unchanged, so assigning CreditCardID = 5 to a card
                // already holding 5 still marks it changed.
                _HasChanges = true;
            }
        }

        public string CardType
        {
            get
            {
                return _CardType;
            }
            set
            {
                _CardType = value;
                _HasChanges = true;
            }
        }

        public string CardNumber
        {
            get
            {
                return _CardNumber;
            }
            set
            {
                _CardNumber = value;
                _HasChanges = true;
            }
        }

        public byte ExpMonth
        {
            get
            {
                return _ExpMonth;
            }
            set
            {
                _ExpMonth = value;
                _HasChanges = true;
            }
        }

        public short ExpYear
        {
            get
            {
                return _ExpYear;
            }
            set
            {
                _ExpYear = value;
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


		/// <summary>
		/// Public setter lets a caller reset the flag after saving, or force it true.
		/// </summary>
		public bool HasChanges
        {
            get
            {
                return _HasChanges;
            }
            set { _HasChanges = value; }
        }
        
        }
}
