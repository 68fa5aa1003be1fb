namespace ElnoZa
{
public class SpecialOffer
{
   #region Class Member Declarations

    private int _SpecialOfferID;
    private string _Description;
    private decimal _DiscountPct;
    private string _Type;
    private string _Category;
    private System.DateTime _StartDate;
    private System.DateTime _EndDate;
    private int _MinQty;
    private int _MaxQty;
    private System.Guid _rowguid;
    private System.DateTime _ModifiedDate;
    /// <summary>
    /// Change flag for the object's properties. Only the property setters raise it and only the
    /// HasChanges setter lowers it. The constructors leave it false.
    /// </summary>
    bool _HasChanges;
   #endregion
   #region Constructors

	public SpecialOffer() { _HasChanges = false; }
	public SpecialOffer(int SpecialOfferID,string Description,decimal DiscountPct,string Type,string Category,System.DateTime StartDate,System.DateTime EndDate,int MinQty,int MaxQty,System.Guid rowguid,System.DateTime ModifiedDate)
	{
		// Fields are assigned directly rather than through the properties, so building an object
		// from stored values does not mark it as changed.
		this._SpecialOfferID = SpecialOfferID;
		this._Description = Description;
		this._DiscountPct = DiscountPct;
		this._Type = Type;
		this._Category = Category;
		this._StartDate = StartDate;
		this._EndDate = EndDate;
		this._MinQty = MinQty;
		this._MaxQty = MaxQty;
		this._rowguid = rowguid;
		this._ModifiedDate = ModifiedDate;
		_HasChanges = false;
	}
	public SpecialOffer(int SpecialOfferID)
	{
		// Only the key is set. Other fields keep their type defaults: null strings, zero numbers
		// and DateTime.MinValue dates.
		this._SpecialOfferID = SpecialOfferID;
		_HasChanges = false;
	}
   #endregion
   #region Public Properties

   /// <summary>
   /// Specifies the value for the Primary Key field - SpecialOfferID.
   /// </summary>
    public int SpecialOfferID 
    { 
        get { return _SpecialOfferID; }
        // Every setter raises the flag without comparing old and new values, so assigning the
        // current value again still reports a change.
        set { _SpecialOfferID = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - Description.
   /// </summary>
    public string Description 
    { 
        get { return _Description; }
        set { _Description = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - DiscountPct.
   /// </summary>
    public decimal DiscountPct 
    { 
        get { return _DiscountPct; }
        set { _DiscountPct = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - Type.
   /// </summary>
    public string Type 
    { 
        get { return _Type; }
        set { _Type = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - Category.
   /// </summary>
    public string Category 
    { 
        get { return _Category; }
        set { _Category = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - StartDate.
   /// </summary>
    public System.DateTime StartDate 
    { 
        get { return _StartDate; }
        set { _StartDate = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - EndDate.
   /// </summary>
    public System.DateTime EndDate 
    { 
        get { return _EndDate; }
        set { _EndDate = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - MinQty.
   /// </summary>
    public int MinQty 
    { 
        get { return _MinQty; }
        set { _MinQty = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - MaxQty.
   /// </summary>
    public int MaxQty 
    { 
        get { return _MaxQty; }
        set { _MaxQty = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - rowguid.
   /// </summary>
    public System.Guid rowguid 
    { 
        get { return _rowguid; }
        set { _rowguid = value; _HasChanges=true; }
    }

   /// <summary>
   /// Specifies the value for the  field - ModifiedDate.
   /// </summary>
    public System.DateTime ModifiedDate 
    { 
        get { return _ModifiedDate; }
        set { _ModifiedDate = value; _HasChanges=true; }
    }
   /// <summary>
   /// Specifies if there is any changes of the object's properties after the object 
   /// is retrieved from the database.
   /// </summary>
    public bool HasChanges
    { 
        get { return _HasChanges; }
        // Writable so callers can clear the flag once the changes are saved, or set it to force
        // one.
        set { _HasChanges = value; }
    }
   #endregion
}
}
