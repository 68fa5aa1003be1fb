/*
 * Holds one product record as a plain data object whose fields mirror the constructor parameters
 * one for one. Every property setter except HasChanges also raises a change flag, so code holding
 * the object can tell whether anything was assigned since construction. Each constructor leaves
 * that flag false, so a record built from stored values starts out unchanged. Code that saves the
 * object is expected to clear the flag again through the HasChanges setter.
 */
using System;

namespace ElnoZa
{
	/// <summary>
	/// Has no validation; any value, including null strings or negative quantities, is stored as
	/// given.
	/// </summary>
	public class Product
	{
		#region Private Attributes
		/// <summary>
		/// Each backing field below is read and written only through its matching property, which
		/// keeps the change flag in step.
		/// </summary>
		private Int32 _ProductID;
		private String _Name;
		private String _ProductNumber;
		private Boolean _MakeFlag;
		private Boolean _FinishedGoodsFlag;
		private String _Color;
		private Int16 _SafetyStockLevel;
		private Int16 _ReorderPoint;
		private Decimal _StandardCost;
		private Decimal _ListPrice;
		private String _Size;
		private String _SizeUnitMeasureCode;
		private String _WeightUnitMeasureCode;
		private Decimal _Weight;
		private Int32 _DaysToManufacture;
		private String _ProductLine;
		private String _Class;
		private String _Style;
		private Int32 _ProductSubcategoryID;
		private Int32 _ProductModelID;
		/// <summary>
		/// These dates are non-nullable DateTime values, so a record built by the ID-only or
		/// parameterless constructor holds DateTime.MinValue in each until assigned.
		/// </summary>
		private DateTime _SellStartDate;
		private DateTime _SellEndDate;
		private DateTime _DiscontinuedDate;
		private System.Guid _rowguid;
		private DateTime _ModifiedDate;
		/// <summary>
		/// True once any data property has been assigned since construction or since the flag was
		/// last cleared.
		/// </summary>
		private bool _HasChanges;

		#endregion

		#region Constructors
		
		/// <summary>
		/// Builds an empty record: strings null, numbers zero, dates DateTime.MinValue, and no
		/// pending changes.
		/// </summary>
		public Product()
		{
			_HasChanges = false;
		}

		/// <summary>
		/// Copies each argument into its field without going through the setters, so the flag stays
		/// false and a freshly loaded record does not look edited.
		/// </summary>
		public Product(Int32 ProductID, String Name, String ProductNumber, Boolean MakeFlag, Boolean FinishedGoodsFlag, String Color, Int16 SafetyStockLevel, Int16 ReorderPoint, Decimal StandardCost, Decimal ListPrice, String Size, String SizeUnitMeasureCode, String WeightUnitMeasureCode, Decimal Weight, Int32 DaysToManufacture, String ProductLine, String Class, String Style, Int32 ProductSubcategoryID, Int32 ProductModelID, DateTime SellStartDate, DateTime SellEndDate, DateTime DiscontinuedDate, System.Guid rowguid, DateTime ModifiedDate)
		{
			_ProductID = ProductID;
			_Name = Name;
			_ProductNumber = ProductNumber;
			_MakeFlag = MakeFlag;
			_FinishedGoodsFlag = FinishedGoodsFlag;
			_Color = Color;
			_SafetyStockLevel = SafetyStockLevel;
			_ReorderPoint = ReorderPoint;
			_StandardCost = StandardCost;
			_ListPrice = ListPrice;
			_Size = Size;
			_SizeUnitMeasureCode = SizeUnitMeasureCode;
			_WeightUnitMeasureCode = WeightUnitMeasureCode;
			_Weight = Weight;
			_DaysToManufacture = DaysToManufacture;
			_ProductLine = ProductLine;
			_Class = Class;
			_Style = Style;
			_ProductSubcategoryID = ProductSubcategoryID;
			_ProductModelID = ProductModelID;
			_SellStartDate = SellStartDate;
			_SellEndDate = SellEndDate;
			_DiscontinuedDate = DiscontinuedDate;
			_rowguid = rowguid;
			_ModifiedDate = ModifiedDate;
			// Set explicitly after the assignments; the field would default to false anyway, but
			// this keeps the unchanged state obvious.
			_HasChanges = false;
		}

		/// <summary>
		/// Sets only the key; all other fields keep their defaults. This is enough for operations
		/// that need only the ID.
		/// </summary>
		public Product(Int32 ProductID)
		{
			_ProductID = ProductID;
			_HasChanges = false;
		}
		#endregion

		#region Public Properties
		public Int32 ProductID
		{
			get {return _ProductID;} 
			// The flag is raised even when the new value equals the old one, so assigning Name =
			// Name still marks the record as changed.
			set {_ProductID=value;_HasChanges=true;}
		}

		public String Name
		{
			get {return _Name;} 
			set {_Name=value;_HasChanges=true;}
		}

		public String ProductNumber
		{
			get {return _ProductNumber;} 
			set {_ProductNumber=value;_HasChanges=true;}
		}

		public Boolean MakeFlag
		{
			get {return _MakeFlag;} 
			set {_MakeFlag=value;_HasChanges=true;}
		}

		public Boolean FinishedGoodsFlag
		{
			get {return _FinishedGoodsFlag;} 
			set {_FinishedGoodsFlag=value;_HasChanges=true;}
		}

		public String Color
		{
			get {return _Color;} 
			set {_Color=value;_HasChanges=true;}
		}

		public Int16 SafetyStockLevel
		{
			get {return _SafetyStockLevel;} 
			set {_SafetyStockLevel=value;_HasChanges=true;}
		}

		public Int16 ReorderPoint
		{
			get {return _ReorderPoint;} 
			set {_ReorderPoint=value;_HasChanges=true;}
		}

		public Decimal StandardCost
		{
			get {return _StandardCost;} 
			set {_StandardCost=value;_HasChanges=true;}
		}

		public Decimal ListPrice
		{
			get {return _ListPrice;} 
			set {_ListPrice=value;_HasChanges=true;}
		}

		public String Size
		{
			get {return _Size;} 
			set {_Size=value;_HasChanges=true;}
		}

		public String SizeUnitMeasureCode
		{
			get {return _SizeUnitMeasureCode;} 
			set {_SizeUnitMeasureCode=value;_HasChanges=true;}
		}

		public String WeightUnitMeasureCode
		{
			get {return _WeightUnitMeasureCode;} 
			set {_WeightUnitMeasureCode=value;_HasChanges=true;}
		}

		public Decimal Weight
		{
			get {return _Weight;} 
			set {_Weight=value;_HasChanges=true;}
		}

		public Int32 DaysToManufacture
		{
			get {return _DaysToManufacture;} 
			set {_DaysToManufacture=value;_HasChanges=true;}
		}

		public String ProductLine
		{
			get {return _ProductLine;} 
			set {_ProductLine=value;_HasChanges=true;}
		}

		public String Class
		{
			get {return _Class;} 
			set {_Class=value;_HasChanges=true;}
		}

		public String Style
		{
			get {return _Style;} 
			set {_Style=value;_HasChanges=true;}
		}

		public Int32 ProductSubcategoryID
		{
			get {return _ProductSubcategoryID;} 
			set {_ProductSubcategoryID=value;_HasChanges=true;}
		}

		public Int32 ProductModelID
		{
			get {return _ProductModelID;} 
			set {_ProductModelID=value;_HasChanges=true;}
		}

		public DateTime SellStartDate
		{
			get {return _SellStartDate;} 
			set {_SellStartDate=value;_HasChanges=true;}
		}

		public DateTime SellEndDate
		{
			get {return _SellEndDate;} 
			set {_SellEndDate=value;_HasChanges=true;}
		}

		public DateTime DiscontinuedDate
		{
			get {return _DiscontinuedDate;} 
			set {_DiscontinuedDate=value;_HasChanges=true;}
		}

		public System.Guid rowguid
		{
			get {return _rowguid;} 
			set {_rowguid=value;_HasChanges=true;}
		}

		public DateTime ModifiedDate
		{
			get {return _ModifiedDate;} 
			set {_ModifiedDate=value;_HasChanges=true;}
		}

		/// <summary>
		/// The only property whose setter does not touch the flag, which lets saving code reset it
		/// to false after a successful write.
		/// </summary>
		public Boolean HasChanges
		{
			get { return _HasChanges; }
			set { _HasChanges = value; }
		}
		#endregion
	}

}
