using System;


namespace ElnoZa
{
    /// <summary>
    /// Cross-reference table mapping employee to their address(es).  Based on Human Resources EmployeeAddress  schema from database elnoza.
    /// </summary>
    public class EmployeeAddress
    {
	    private int _EmployeeID;
	    private int _AddressID;
	    private Guid _rowguid;
	    private DateTime _ModifiedDate;
	    /// <summary>
	    /// Stays false through every constructor; only a property setter or the HasChanges setter
	    /// changes it.
	    /// </summary>
	    private bool _HasChanges = false;


	    public EmployeeAddress()
	        {
		        _HasChanges = false;
	        }
         
	    /// <summary>
	    /// Writes the fields directly rather than through the setters, so a fully populated
	    /// instance starts with HasChanges false.
	    /// </summary>
	    public EmployeeAddress(
  int EmployeeID,
  int AddressID,
  Guid rowguid,
  DateTime ModifiedDate		        )
	       {
		        _EmployeeID = EmployeeID;
		        _AddressID = AddressID;
		        _rowguid = rowguid;
		        _ModifiedDate = ModifiedDate;
		        _HasChanges = false;
	        }

     /// <summary>
     /// Sets only the two key fields; rowguid and ModifiedDate keep their type defaults until
     /// assigned.
     /// </summary>
     public EmployeeAddress(
        int EmployeeID,
         int AddressID)
            {
		        _EmployeeID = EmployeeID;
		        _AddressID = AddressID;
		        _HasChanges = false;
	        }
         

       
    /// <summary>
    /// PrimaryKey:  Employee identification number. Foreign key to Employee.BusinessEntityID.
    /// </summary>  
	    public int EmployeeID
	    {
		    get
		    {
			    return _EmployeeID;
		    }
		    // Every setter marks the row as changed, even when the new value equals the old one.
		    set
            {
			    _EmployeeID = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// PrimaryKey: Identifies  the person's mailing address.Foreign key to Address.AddressID.
    /// </summary>  
	    public int AddressID
	    {
		    get
		    {
			    return _AddressID;
		    }
		    set
            {
			    _AddressID = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// ROWGUIDCOL number uniquely identifying the record. Used to support a merge replication sample.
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
    /// Default: getdate()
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

	    public bool HasChanges
	    {
		    get
		    {
			    return _HasChanges;
		    }
		    // This is the only way to clear the flag, and assigning it does not itself count as a
		    // change.
		    set
		    {
			    _HasChanges = value;
		    }
	    }


    } //EmployeeAddress
} // namespace
