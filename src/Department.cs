using System;
namespace ElnoZa
{
public class Department{
    private  short  _DepartmentID;
    private string _Name;
    private string _GroupName;
    private DateTime _ModifiedDate;

    private bool _HasChanges;
    /// <summary>
    /// Default Empty Constructor
    /// </summary>
    public Department(){
        _HasChanges = false;
    }
    /// <summary>
    /// All Parameters Constructor or Primary Key and Non Nullable Field
    /// </summary>

    public Department(short DepartmentID,string Name,string GroupName,DateTime ModifiedDate)
    {
        _DepartmentID = DepartmentID;
        _Name = Name;
        _GroupName = GroupName;
        _ModifiedDate = ModifiedDate;
        
        _HasChanges = false;
    }
    /// <summary>
    /// Only Primary Key Constructor or identity fiel
    /// </summary>
    public Department(short DepartmentID)
    {
        _DepartmentID = DepartmentID;
        _HasChanges = false;
    }
    public short DepartmentID{
        get { return _DepartmentID; }
        set 
        { 
             _DepartmentID = value; 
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
    public string GroupName{
        get { return _GroupName; }
        set 
        { 
             _GroupName = value; 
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
