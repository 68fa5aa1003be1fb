/*
 * Holds one work order record as private fields behind properties and tracks whether any value was
 * set after creation. Each data property's setter stores its value and marks the object changed.
 * The constructors assign fields directly and leave it unchanged. WorkOrderController builds
 * objects from query rows with the full constructor, so they start clean, and it sets HasChanges
 * back to false after a successful save. It also treats an EndDate of DateTime.MinValue and a
 * ScrapReasonID of 0 as database NULL.
 */
#region Using Directives
using System;
#endregion
namespace ElnoZa
{
	public class WorkOrder
	{
		private int _WorkOrderID;
		private int _ProductID;
		private int _OrderQty;
		private int _StockedQty;
		private short _ScrappedQty;
		private System.DateTime _StartDate;
		private System.DateTime _EndDate;
		private System.DateTime _DueDate;
		private short _ScrapReasonID;
		private System.DateTime _ModifiedDate;

		/// <summary>
		/// Becomes true once any data property is set; WorkOrderController.InsertUpdate skips
		/// objects where it is false.
		/// </summary>
		private bool _HasChanges;

		public WorkOrder()
		{
			_HasChanges = false;
		}

		/// <summary>
		/// Assigns the fields directly, bypassing the setters, so an object loaded from the
		/// database starts with no pending changes.
		/// </summary>
		public WorkOrder(int WorkOrderID, int ProductID, int OrderQty, int StockedQty, short ScrappedQty, System.DateTime StartDate, System.DateTime EndDate, System.DateTime DueDate, short ScrapReasonID, System.DateTime ModifiedDate)
		{
			_WorkOrderID = WorkOrderID;
			_ProductID = ProductID;
			_OrderQty = OrderQty;
			_StockedQty = StockedQty;
			_ScrappedQty = ScrappedQty;
			_StartDate = StartDate;
			_EndDate = EndDate;
			_DueDate = DueDate;
			_ScrapReasonID = ScrapReasonID;
			_ModifiedDate = ModifiedDate;

			_HasChanges = false;
		}

		/// <summary>
		/// Only the key is set; the other fields keep their defaults, 0 for numbers and
		/// DateTime.MinValue for dates.
		/// </summary>
		public WorkOrder(int WorkOrderID)
		{
			_WorkOrderID = WorkOrderID;
			_HasChanges = false;
		}

		#region Public Properties
		/// <summary>
		/// Setting the key also marks the object changed, including when WorkOrderController.Insert
		/// writes back the generated id.
		/// </summary>
		public int WorkOrderID
		{
			get
			{
				return _WorkOrderID;
			}
			set
			{
				_WorkOrderID = value;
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

		public int OrderQty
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

		public int StockedQty
		{
			get
			{
				return _StockedQty;
			}
			set
			{
				_StockedQty = value;
				_HasChanges = true;
			}
		}

		public short ScrappedQty
		{
			get
			{
				return _ScrappedQty;
			}
			set
			{
				_ScrappedQty = value;
				_HasChanges = true;
			}
		}

		public System.DateTime StartDate
		{
			get
			{
				return _StartDate;
			}
			set
			{
				_StartDate = value;
				_HasChanges = true;
			}
		}

		/// <summary>
		/// DateTime.MinValue here is written to the database as NULL by the controller, and a NULL
		/// column is read back as DateTime.MinValue.
		/// </summary>
		public System.DateTime EndDate
		{
			get
			{
				return _EndDate;
			}
			set
			{
				_EndDate = value;
				_HasChanges = true;
			}
		}

		public System.DateTime DueDate
		{
			get
			{
				return _DueDate;
			}
			set
			{
				_DueDate = value;
				_HasChanges = true;
			}
		}

		/// <summary>
		/// The value 0 is written as NULL by the controller, and a NULL column is read back as 0.
		/// </summary>
		public short ScrapReasonID
		{
			get
			{
				return _ScrapReasonID;
			}
			set
			{
				_ScrapReasonID = value;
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


		/// <summary>
		/// A plain setter with no side effect; the controller uses it to clear the flag after a
		/// save.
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
		#endregion
	}
}
