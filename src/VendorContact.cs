using System;


namespace ElnoZa
{
    /// <summary>
    /// Cross-reference table mapping vendors with the people associated with them.  Based on Human Resources VendorContact  schema from database elnoza.
    /// </summary>
    public class VendorContact
    {
	    private int _VendorID;
	    private int _ContactID;
	    private int _ContactTypeID;
	    private DateTime _ModifiedDate;
	    /// <summary>
	    /// False after construction; each property setter sets it true, even for an unchanged
	    /// value.
	    /// </summary>
	    private bool _HasChanges = false;


	    public VendorContact()
	        {
		        _HasChanges = false;
	        }
         
	    /// <summary>
	    /// Assigns the fields directly, so a fully populated instance starts unflagged.
	    /// </summary>
	    public VendorContact(
  int VendorID,
  int ContactID,
  int ContactTypeID,
  DateTime ModifiedDate		        )
	       {
		        _VendorID = VendorID;
		        _ContactID = ContactID;
		        _ContactTypeID = ContactTypeID;
		        _ModifiedDate = ModifiedDate;
		        _HasChanges = false;
	        }

     /// <summary>
     /// Takes only VendorID and ContactID; ContactTypeID stays 0 and ModifiedDate keeps its type
     /// default.
     /// </summary>
     public VendorContact(
        int VendorID,
         int ContactID)
            {
		        _VendorID = VendorID;
		        _ContactID = ContactID;
		        _HasChanges = false;
	        }
         

       
    /// <summary>
    /// PrimaryKey:  Business entity identification number. Foreign key to Vendor.BusinessEntityID.
    /// </summary>  
	    public int VendorID
	    {
		    get
		    {
			    return _VendorID;
		    }
		    set
            {
			    _VendorID = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// PrimaryKey:  Business entity contact identification number. Foreign key to Person.BusinessEntityID.
    /// </summary>  
	    public int ContactID
	    {
		    get
		    {
			    return _ContactID;
		    }
		    set
            {
			    _ContactID = value;
			    _HasChanges = true;
		    }
	    }

    /// <summary>
    /// PrimaryKey: Contact type identification number. Foreign key to ContactType.ContactTypeID.
    /// </summary>  
	    public int ContactTypeID
	    {
		    get
		    {
			    return _ContactTypeID;
		    }
		    set
            {
			    _ContactTypeID = value;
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
		    // Assigning this flag does not itself count as a change; it is how callers reset it.
		    set
		    {
			    _HasChanges = value;
		    }
	    }


    } //VendorContact
} // namespace
