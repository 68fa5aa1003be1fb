/*
 * Holds a link between a product ID and a document ID, with a modification date and a change flag.
 * Assigning any of the three data properties sets the flag, while every constructor leaves it
 * false.
 */
using System;

namespace ElnoZa
{
    public class ProductDocument
    {
        private int _ProductID;
        private int _DocumentID;
        private DateTime _ModifiedDate;

        /// <summary>
        /// The controller-side save logic reads this flag, so an object built by a constructor
        /// counts as unchanged until a property is assigned.
        /// </summary>
        private bool _HasChanges;

        public ProductDocument()
        {
            _HasChanges = false;
        }
        public ProductDocument(int ProductID, int DocumentID, DateTime ModifiedDate)
        {
            _ProductID = ProductID;
            _DocumentID = DocumentID;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// ModifiedDate is not set here, so it keeps its default of DateTime.MinValue.
        /// </summary>
        public ProductDocument(int ProductID, int DocumentID)
        {
            _ProductID = ProductID;
            _DocumentID = DocumentID;
            _HasChanges = false;
        }
     
        public int ProductID
        {
            get { return _ProductID; }
            set { _ProductID = value; HasChanges = true; }
        }
        public int DocumentID
        {
            get { return _DocumentID; }
            set { _DocumentID = value; HasChanges = true; }
        }
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; HasChanges = true; }
        }
        /// <summary>
        /// Assigning this property does not mark a change, so callers can set the object clean or
        /// dirty directly.
        /// </summary>
        public  bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }

    }
}
