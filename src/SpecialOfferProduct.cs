using System;
namespace ElnoZa
{
using System;
using System.Data.SqlClient;
  ///<summary>
	/// This object represents the properties and methods of a SpecialOfferProduct.
	///</summary>
public class SpecialOfferProduct
{
 private int _SpecialOfferID;
 private int _ProductID;
 private System.Guid _rowguid;
 private System.DateTime _ModifiedDate;
 private bool _HasChanges;

 public SpecialOfferProduct()
 {
  _HasChanges = false;
 }
 ///<summary>
 ///This is a constructor.
 /// It instantiates the clssof this object with paramerized objects.
 ///</summary>
	///<param name="SpecialOfferID">This value will be assigned to SpecialOfferID property.</param>
	///<param name="ProductID">This value will be assigned to ProductID property.</param>
	///<param name="rowguid">This value will be assigned to rowguid property.</param>
	///<param name="ModifiedDate">This value will be assigned to ModifiedDate property.</param>
 public SpecialOfferProduct(int SpecialOfferID, int ProductID, System.Guid rowguid, System.DateTime ModifiedDate)
 {
  _SpecialOfferID = SpecialOfferID;
  _ProductID = ProductID;
  _rowguid = rowguid;
  _ModifiedDate = ModifiedDate;
  _HasChanges = false;
 }
 ///<summary>
 ///This is another constructor.
 /// It instantiates the clssof this object with some parameters.
 ///</summary>
	///<param name="SpecialOfferID">This value will be assigned to SpecialOfferID property.</param>
	///<param name="ProductID">This value will be assigned to ProductID property.</param>
 public SpecialOfferProduct(int SpecialOfferID, int ProductID)
 {
  _SpecialOfferID = SpecialOfferID;
  _ProductID = ProductID;
  _HasChanges = false;
 }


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
