using System;
namespace ElnoZa
{
public class ContactCreditCard{
    private  int  _ContactID;
    private  int  _CreditCardID;
    private DateTime _ModifiedDate;

    private bool _HasChanges;
    /// <summary>
    /// Default Empty Constructor
    /// </summary>
    public ContactCreditCard(){
        _HasChanges = false;
    }
    /// <summary>
    /// All Parameters Constructor or Primary Key and Non Nullable Field
    /// </summary>

    public ContactCreditCard(int ContactID,int CreditCardID,DateTime ModifiedDate)
    {
        _ContactID = ContactID;
        _CreditCardID = CreditCardID;
        _ModifiedDate = ModifiedDate;
        
        _HasChanges = false;
    }
    /// <summary>
    /// Only Primary Key Constructor or identity fiel
    /// </summary>
    public ContactCreditCard(int ContactID,int CreditCardID)
    {
        _ContactID = ContactID;
        _CreditCardID = CreditCardID;
        _HasChanges = false;
    }
    public int ContactID{
        get { return _ContactID; }
        set 
        { 
             _ContactID = value; 
            _HasChanges = true;
        }
    }
    public int CreditCardID{
        get { return _CreditCardID; }
        set 
        { 
             _CreditCardID = value; 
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
