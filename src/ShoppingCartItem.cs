/*
 * Holds one shopping cart row in memory: an item ID, the cart it belongs to, a product with its
 * quantity, and creation and modification times. Every property setter also raises a change flag,
 * while all three constructors leave it cleared, so an object built from stored values starts
 * clean and any later assignment marks it as needing a save.
 */
using System;

namespace ElnoZa
{
    public class ShoppingCartItem
    {
        #region Private Data Members
        private int _ShoppingCartItemID;
        private string _ShoppingCartID;
        private int _Quantity;
        private int _ProductID;
        private DateTime _DateCreated;
        private DateTime _ModifiedDate;
        /// <summary>
        /// Raised by every property setter below, even one that assigns the value already held; on
        /// an existing object only the HasChanges setter lowers it again.
        /// </summary>
        private bool _HasChanges;
        #endregion

        #region Default Constructor
        public ShoppingCartItem()
        {
            _HasChanges = false;
        }
        #endregion
        #region Constructor with parameters
        public ShoppingCartItem(int ShoppingCartItemID, string ShoppingCartID, int Quantity, int ProductID, DateTime DateCreated, DateTime ModifiedDate)
        {
            _ShoppingCartItemID = ShoppingCartItemID;
            _ShoppingCartID = ShoppingCartID;
            _Quantity = Quantity;
            _ProductID = ProductID;
            _DateCreated = DateCreated;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }
        #endregion

        /// <summary>
        /// Fills only the item ID; the other fields keep their defaults (null cart ID, zero
        /// quantity and product, DateTime.MinValue dates) and the object starts unchanged.
        /// </summary>
        public ShoppingCartItem(int ShoppingCartItemID)
        {
            _ShoppingCartItemID = ShoppingCartItemID;
            _HasChanges = false;
        }

        #region Public Properties
         
        public int ShoppingCartItemID
        {
            get { return _ShoppingCartItemID; }
            set { _ShoppingCartItemID = value; _HasChanges = true; }
        }

        public string ShoppingCartID
        {
            get { return _ShoppingCartID; }
            set { _ShoppingCartID = value; _HasChanges = true; }
        }

        public int Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; _HasChanges = true; }
        }

        public int ProductID
        {
            get { return _ProductID; }
            set { _ProductID = value; _HasChanges = true; }
        }

        public DateTime DateCreated
        {
            get { return _DateCreated; }
            set { _DateCreated = value; _HasChanges = true; }
        }

        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; _HasChanges = true; }
        }

        public bool HasChanges
        {
            get { return _HasChanges; }
            // Assigning this changes no other field.
            set { _HasChanges = value; }
        }
        #endregion
    }
}
