/*
 * Holds one contact record in private fields, each exposed through a property of the same name,
 * and tracks whether any of them has been assigned since the object was built. The constructor
 * copies every value in and leaves HasChanges false. Every property setter stores its value and
 * then sets HasChanges true. HasChanges can also be set directly, so code that stores the record
 * can clear it after a successful write.
 */
using System;

namespace ElnoZa
{
	public class Contact
	{
		private int _ContactID;
		private bool _NameStyle;
		private string _Title;
		private string _FirstName;
		private string _MiddleName;
		private string _LastName;
		private string _Suffix;
		private string _EmailAddress;
		private int _EmailPromotion;
		private string _Phone;
		private string _PasswordHash;
		private string _PasswordSalt;
		private string _AdditionalContactInfo;
		private Guid _rowguid;
		private DateTime _ModifiedDate;

		/// <summary>
		/// Dirty flag shared by all setters. It becomes true on any assignment, even one that
		/// writes back the value already held. Only the HasChanges setter turns it false again.
		/// </summary>
		private bool _HasChanges;

		#region Constructors

		public Contact(int ContactID, bool NameStyle, string Title, string FirstName, string MiddleName, string LastName, string Suffix, string EmailAddress, int EmailPromotion, string Phone, string PasswordHash, string PasswordSalt, string AdditionalContactInfo, Guid rowguid, DateTime ModifiedDate)
		{
			this._ContactID = ContactID;
			this._NameStyle = NameStyle;
			this._Title = Title;
			this._FirstName = FirstName;
			this._MiddleName = MiddleName;
			this._LastName = LastName;
			this._Suffix = Suffix;
			this._EmailAddress = EmailAddress;
			this._EmailPromotion = EmailPromotion;
			this._Phone = Phone;
			this._PasswordHash = PasswordHash;
			this._PasswordSalt = PasswordSalt;
			this._AdditionalContactInfo = AdditionalContactInfo;
			this._rowguid = rowguid;
			this._ModifiedDate = ModifiedDate;
			// A newly built object counts as unchanged, so an object filled from stored values is
			// not seen as modified until a property is assigned.
			_HasChanges = false;
		}

		#endregion Constructors

		#region Public Properties

		public int ContactID
		{
			get { return this._ContactID; }
			set
			{
				// The key can be reassigned like any data field, and doing so marks the record
				// changed in the same way.
				this._ContactID = value;
				_HasChanges = true;
			}
		}

		public bool NameStyle
		{
			get { return this._NameStyle; }
			set
			{
				this._NameStyle = value;
				_HasChanges = true;
			}
		}

		public string Title
		{
			get { return this._Title; }
			set
			{
				this._Title = value;
				_HasChanges = true;
			}
		}

		public string FirstName
		{
			get { return this._FirstName; }
			set
			{
				this._FirstName = value;
				_HasChanges = true;
			}
		}

		public string MiddleName
		{
			get { return this._MiddleName; }
			set
			{
				this._MiddleName = value;
				_HasChanges = true;
			}
		}

		public string LastName
		{
			get { return this._LastName; }
			set
			{
				this._LastName = value;
				_HasChanges = true;
			}
		}

		public string Suffix
		{
			get { return this._Suffix; }
			set
			{
				this._Suffix = value;
				_HasChanges = true;
			}
		}

		public string EmailAddress
		{
			get { return this._EmailAddress; }
			set
			{
				this._EmailAddress = value;
				_HasChanges = true;
			}
		}

		public int EmailPromotion
		{
			get { return this._EmailPromotion; }
			set
			{
				this._EmailPromotion = value;
				_HasChanges = true;
			}
		}

		public string Phone
		{
			get { return this._Phone; }
			set
			{
				this._Phone = value;
				_HasChanges = true;
			}
		}

		public string PasswordHash
		{
			get { return this._PasswordHash; }
			set
			{
				// The value is stored and returned exactly as given; this class does no hashing or
				// salting of its own.
				this._PasswordHash = value;
				_HasChanges = true;
			}
		}

		public string PasswordSalt
		{
			get { return this._PasswordSalt; }
			set
			{
				this._PasswordSalt = value;
				_HasChanges = true;
			}
		}

		public string AdditionalContactInfo
		{
			get { return this._AdditionalContactInfo; }
			set
			{
				this._AdditionalContactInfo = value;
				_HasChanges = true;
			}
		}

		public Guid rowguid
		{
			get { return this._rowguid; }
			set
			{
				this._rowguid = value;
				_HasChanges = true;
			}
		}

		public DateTime ModifiedDate
		{
			get { return this._ModifiedDate; }
			set
			{
				this._ModifiedDate = value;
				_HasChanges = true;
			}
		}

		/// <summary>
		/// Public setter so persistence code can clear the flag after saving, or raise it to force
		/// another save. Setting it touches no other field.
		/// </summary>
		public bool HasChanges
		{
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
		#endregion Public Properties
	}
}
