/*
 * Holds one routing step of a work order: the work order, product and operation sequence that the
 * controller uses together as the row's key, a location, scheduled and actual start and end dates,
 * resource hours, planned and actual cost, and a modification time. Each property setter stores
 * its value and raises a change flag, while the constructors leave the flag cleared.
 * WorkOrderRoutingController reads and writes these objects, skips unchanged ones in Update and
 * InsertUpdate, and clears the flag after a successful write; it treats DateTime.MinValue in the
 * actual dates as a missing value.
 */
using System;

namespace ElnoZa
{
    public class WorkOrderRouting
    {
        #region Private Data Members
        private int _WorkOrderID;
        private int _ProductID;
        private short _OperationSequence;
        private short _LocationID;
        private DateTime _ScheduledStartDate;
        private DateTime _ScheduledEndDate;
        private DateTime _ActualStartDate;
        private DateTime _ActualEndDate;
        private decimal _ActualResourceHrs;
        private decimal _PlannedCost;
        private decimal _ActualCost;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Raised by every setter below, even when the assigned value equals the current one;
        /// lowered only by the constructors or by assigning HasChanges directly.
        /// </summary>
        private bool _HasChanges;
        #endregion

        #region Default Constructor
        public WorkOrderRouting()
        {
            _HasChanges = false;
        }
        #endregion
        #region Constructor with parameters
        /// <summary>
        /// Used when rebuilding a row from the database: the controller passes 0 or
        /// DateTime.MinValue for NULL columns, and the flag ends cleared so a freshly read object
        /// is not written back.
        /// </summary>
        public WorkOrderRouting(int WorkOrderID, int ProductID, short OperationSequence, short LocationID, DateTime ScheduledStartDate, DateTime ScheduledEndDate, DateTime ActualStartDate, DateTime ActualEndDate, decimal ActualResourceHrs, decimal PlannedCost, decimal ActualCost, DateTime ModifiedDate)
        {
            _WorkOrderID = WorkOrderID;
            _ProductID = ProductID;
            _OperationSequence = OperationSequence;
            _LocationID = LocationID;
            _ScheduledStartDate = ScheduledStartDate;
            _ScheduledEndDate = ScheduledEndDate;
            _ActualStartDate = ActualStartDate;
            _ActualEndDate = ActualEndDate;
            _ActualResourceHrs = ActualResourceHrs;
            _PlannedCost = PlannedCost;
            _ActualCost = ActualCost;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }
        #endregion

        /// <summary>
        /// Sets only the three key fields, which is all Delete sends; every other field keeps its
        /// default, so all dates are DateTime.MinValue and costs and hours are zero.
        /// </summary>
        public WorkOrderRouting(int WorkOrderID, int ProductID, short OperationSequence)
        {
            _WorkOrderID = WorkOrderID;
            _ProductID = ProductID;
            _OperationSequence = OperationSequence;
            _HasChanges = false;
        }

        #region Public Properties
         
        public int WorkOrderID
        {
            get { return _WorkOrderID; }
            set { _WorkOrderID = value; _HasChanges = true; }
        }

        public int ProductID
        {
            get { return _ProductID; }
            set { _ProductID = value; _HasChanges = true; }
        }

        public short OperationSequence
        {
            get { return _OperationSequence; }
            set { _OperationSequence = value; _HasChanges = true; }
        }

        public short LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; _HasChanges = true; }
        }

        public DateTime ScheduledStartDate
        {
            get { return _ScheduledStartDate; }
            set { _ScheduledStartDate = value; _HasChanges = true; }
        }

        public DateTime ScheduledEndDate
        {
            get { return _ScheduledEndDate; }
            set { _ScheduledEndDate = value; _HasChanges = true; }
        }

        /// <summary>
        /// DateTime.MinValue here and in ActualEndDate means no actual date; Insert and Update send
        /// it to the database as NULL.
        /// </summary>
        public DateTime ActualStartDate
        {
            get { return _ActualStartDate; }
            set { _ActualStartDate = value; _HasChanges = true; }
        }

        public DateTime ActualEndDate
        {
            get { return _ActualEndDate; }
            set { _ActualEndDate = value; _HasChanges = true; }
        }

        public decimal ActualResourceHrs
        {
            get { return _ActualResourceHrs; }
            set { _ActualResourceHrs = value; _HasChanges = true; }
        }

        public decimal PlannedCost
        {
            get { return _PlannedCost; }
            set { _PlannedCost = value; _HasChanges = true; }
        }

        public decimal ActualCost
        {
            get { return _ActualCost; }
            set { _ActualCost = value; _HasChanges = true; }
        }

        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; _HasChanges = true; }
        }

        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
        #endregion
    }
}
