using System;
namespace ElnoZa
{
using System;
using System.Data.SqlClient;
  ///<summary>
	/// This object represents the properties and methods of a StoreContact.
	///</summary>
public class StoreContact
{
 private int _CustomerID;
 private int _ContactID;
 private int _ContactTypeID;
 private System.Guid _rowguid;
 private System.DateTime _ModifiedDate;
 private bool _HasChanges;

 public StoreContact()
 {
  _HasChanges = false;
 }
 ///<summary>
 ///This is a constructor.
 /// It instantiates the clssof this object with paramerized objects.
 ///</summary>
	///<param name="CustomerID">This value will be assigned to CustomerID property.</param>
	///<param name="ContactID">This value will be assigned to ContactID property.</param>
	///<param name="ContactTypeID">This value will be assigned to ContactTypeID property.</param>
	///<param name="rowguid">This value will be assigned to rowguid property.</param>
	///<param name="ModifiedDate">This value will be assigned to ModifiedDate property.</param>
 public StoreContact(int CustomerID, int ContactID, int ContactTypeID, System.Guid rowguid, System.DateTime ModifiedDate)
 {
  _CustomerID = CustomerID;
  _ContactID = ContactID;
  _ContactTypeID = ContactTypeID;
  _rowguid = rowguid;
  _ModifiedDate = ModifiedDate;
  _HasChanges = false;
 }
 ///<summary>
 ///This is another constructor.
 /// It instantiates the clssof this object with some parameters.
 ///</summary>
	///<param name="CustomerID">This value will be assigned to CustomerID property.</param>
	///<param name="ContactID">This value will be assigned to ContactID property.</param>
 public StoreContact(int CustomerID, int ContactID)
 {
  _CustomerID = CustomerID;
  _ContactID = ContactID;
  _HasChanges = false;
 }


 public int CustomerID
 {
  get
  {
   return _CustomerID;
  }
  set
  {
   _CustomerID = value;
   _HasChanges = true;
  }
 }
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
 public System.Guid rowguid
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
 public System.DateTime ModifiedDate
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
 set
 {
  _HasChanges = value;
 }
 }
}
}
