/*
 * Holds one sales order line as in-memory values with a dirty flag that the controller uses to
 * decide whether to save it. Every property setter stores its value and sets the flag, while the
 * constructors leave it cleared, so an object built from a database row starts clean and becomes
 * dirty on the first assignment. The controller clears the flag after a successful insert, update
 * or delete through the public HasChanges setter.
 */
using System;


namespace ElnoZa
{
    /// <summary>
    /// Individual products associated with a specific sales order. See SalesOrderHeader.
     /// </summary>
    public class SalesOrderDetail
    {
	    private int _SalesOrderID;
	    /// <summary>
	    /// Together with the order number this forms the key used by the controller's select,
	    /// exists and delete calls; on insert it is not sent but filled in from the procedure's
	    /// output value.
	    /// </summary>
	    private int _SalesOrderDetailID;
	    /// <summary>
	    /// May be null; the controller writes null as a database NULL and reads a database NULL
	    /// back as null.
	    /// </summary>
	    private string _CarrierTrackingNumber;
	    private short _OrderQty;
	    private int _ProductID;
	    private int _SpecialOfferID;
	    private decimal _UnitPrice;
	    private decimal _UnitPriceDiscount;
	    /// <summary>
	    /// Filled from the database on reads and sent by the controller's update call; the insert
	    /// call does not pass it.
	    /// </summary>
	    private decimal _LineTotal;
	    private Guid _rowguid;
	    private DateTime _ModifiedDate;
	    /// <summary>
	    /// True once any property setter has run since construction or since the controller last
	    /// reset it.
	    /// </summary>
	    private bool _HasChanges = false;


	    public SalesOrderDetail()
	        {
		        _HasChanges = false;
	        }
         
	    /// <summary>
	    /// Used by the controller when turning result rows into objects, so values read from the
	    /// database do not count as changes.
	    /// </summary>
	    public SalesOrderDetail(
  int SalesOrderID,
  int SalesOrderDetailID,
  string CarrierTrackingNumber,
  short OrderQty,
  int ProductID,
  int SpecialOfferID,
  decimal UnitPrice,
  decimal UnitPriceDiscount,
  decimal LineTotal,
  Guid rowguid,
  DateTime ModifiedDate		    )
	       {
		        _SalesOrderID = SalesOrderID;
		        _SalesOrderDetailID = SalesOrderDetailID;
		       if (CarrierTrackingNumber != null) _CarrierTrackingNumber = CarrierTrackingNumber; 
		        else _CarrierTrackingNumber = null;
		        _OrderQty = OrderQty;
		        _ProductID = ProductID;
		        _SpecialOfferID = SpecialOfferID;
		        _UnitPrice = UnitPrice;
		        _UnitPriceDiscount = UnitPriceDiscount;
		        _LineTotal = LineTotal;
		        _rowguid = rowguid;
		        _ModifiedDate = ModifiedDate;
		        _HasChanges = false;
	        }

     /// <summary>
     /// Sets only the two key values; the other fields keep their defaults of zero, null,
     /// Guid.Empty and DateTime.MinValue, and the object starts clean.
     /// </summary>
     public SalesOrderDetail(
        int SalesOrderID,
         int SalesOrderDetailID)
            {
		        _SalesOrderID = SalesOrderID;
		        _SalesOrderDetailID = SalesOrderDetailID;
		        _HasChanges = false;
	        }
         

       
    /// <summary>
    /// PrimaryKey: Primary key. Foreign key to SalesOrderHeader.SalesOrderID.
    /// </summary>  
	    public int SalesOrderID
	    {
		    get
		    {
			    return _SalesOrderID;
		    }
		    set
            {
			    _SalesOrderID = value;
			    // Every setter marks the object dirty even when the new value equals the old one,
			    // so reassigning the same key still makes InsertUpdate write the row.
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// PrimaryKey:  Primary key. One incremental unique number per product sold.
    /// </summary>  
	    public int SalesOrderDetailID
	    {
		    get
		    {
			    return _SalesOrderDetailID;
		    }
		    set
            {
			    _SalesOrderDetailID = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// Allow Nulls: True
    /// </summary>  
	    public string CarrierTrackingNumber
	    {
		    get
		    {
			    return _CarrierTrackingNumber;
		    }
		    set
            {
 			    if (value != null) _CarrierTrackingNumber = value; 
		        else _CarrierTrackingNumber = null;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// Not Nullable
    /// </summary>  
	    public short OrderQty
	    {
		    get
		    {
			    return _OrderQty;
		    }
		    set
            {
			    _OrderQty = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// Not Nullable
    /// </summary>  
	    public int ProductID
	    {
		    get
		    {
			    return _ProductID;
		    }
		    set
            {
			    _ProductID = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// Not Nullable
    /// </summary>  
	    public int SpecialOfferID
	    {
		    get
		    {
			    return _SpecialOfferID;
		    }
		    set
            {
			    _SpecialOfferID = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// Not Nullable
    /// </summary>  
	    public decimal UnitPrice
	    {
		    get
		    {
			    return _UnitPrice;
		    }
		    set
            {
			    _UnitPrice = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// Not Nullable
    /// </summary>  
	    public decimal UnitPriceDiscount
	    {
		    get
		    {
			    return _UnitPriceDiscount;
		    }
		    set
            {
			    _UnitPriceDiscount = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// Not Nullable
    /// </summary>  
	    public decimal LineTotal
	    {
		    get
		    {
			    return _LineTotal;
		    }
		    set
            {
			    _LineTotal = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// Not Nullable
    /// </summary>  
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

    /// <summary>
    /// Not Nullable
    /// </summary>  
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
	    /// Writable so the controller can reset it after a save; setting it true by hand makes the
	    /// next Update or InsertUpdate send the row.
	    /// </summary>
	    public bool HasChanges
	    {
		    get
		    {
			    return _HasChanges;
		    }
		    set
		    {
			    _HasChanges = value;
		    }
	    }


    } //SalesOrderDetail
} // namespace
