using System;
namespace ElnoZa
{
public class SalesReason{
    private  int  _SalesReasonID;
    private string _Name;
    private string _ReasonType;
    private DateTime _ModifiedDate;

    private bool _HasChanges;
    /// <summary>
    /// Default Empty Constructor
    /// </summary>
    public SalesReason(){
        _HasChanges = false;
    }
    /// <summary>
    /// All Parameters Constructor or Primary Key and Non Nullable Field
    /// </summary>

    public SalesReason(int SalesReasonID,string Name,string ReasonType,DateTime ModifiedDate)
    {
        _SalesReasonID = SalesReasonID;
        _Name = Name;
        _ReasonType = ReasonType;
        _ModifiedDate = ModifiedDate;
        
        _HasChanges = false;
    }
    /// <summary>
    /// Only Primary Key Constructor or identity fiel
    /// </summary>
    public SalesReason(int SalesReasonID)
    {
        _SalesReasonID = SalesReasonID;
        _HasChanges = false;
    }
    public int SalesReasonID{
        get { return _SalesReasonID; }
        set 
        { 
             _SalesReasonID = value; 
            _HasChanges = true;
        }
    }
    public string Name{
        get { return _Name; }
        set 
        { 
             _Name = value; 
            _HasChanges = true;
        }
    }
    public string ReasonType{
        get { return _ReasonType; }
        set 
        { 
             _ReasonType = value; 
            _HasChanges = true;
        }
    }
    public DateTime ModifiedDate{
        get { return _ModifiedDate; }
        set 
        { 
             _ModifiedDate = value; 
            _HasChanges = true;
        }
    }
    // End of Public Property
    // <summary>
    /// Set Has Changes false for those who has false
    /// </summary>

    public bool HasChanges
    {
        get { return _HasChanges; }
        set { _HasChanges = value; }
    }
    
}
}
