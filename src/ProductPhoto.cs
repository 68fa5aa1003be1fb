/*
 * Holds one product photo record in memory: an integer id, thumbnail and large image bytes with
 * their file names, a modification time, and a change flag. Every constructor leaves the flag
 * false, and each data property setter sets it true, even when the new value equals the old one.
 * Only assigning HasChanges resets the flag.
 */
using System;

namespace ElnoZa
{
    public class ProductPhoto
    {
        #region Private Fields

        private int _ProductPhotoID; //[Int]
        private byte[] _ThumbNailPhoto; //[Binary]
        private string _ThumbnailPhotoFileName; //[NVarChar]
        private byte[] _LargePhoto; //[Binary]
        private string _LargePhotoFileName; //[NVarChar]
        private DateTime _ModifiedDate; //[DateTime]
           
        /// <summary>
        /// True once any data property setter runs after construction; no constructor sets it.
        /// </summary>
        private bool _HasChanges;

        #endregion

        #region Constructors

        public ProductPhoto()
        {
            _HasChanges = false;
       }

        /// <summary>
        /// Arrays are stored by reference without copying, so later edits to the caller's arrays
        /// show through the getters without touching HasChanges.
        /// </summary>
        public ProductPhoto(int ProductPhotoID, byte[] ThumbNailPhoto, string ThumbnailPhotoFileName, byte[] LargePhoto, string LargePhotoFileName, DateTime ModifiedDate)
        {
            _ProductPhotoID = ProductPhotoID;
            _ThumbNailPhoto = ThumbNailPhoto;
            _ThumbnailPhotoFileName = ThumbnailPhotoFileName;
            _LargePhoto = LargePhoto;
            _LargePhotoFileName = LargePhotoFileName;
            _ModifiedDate = ModifiedDate;
            _HasChanges = false;
        }

        /// <summary>
        /// Other fields keep their defaults: null for the arrays and strings, DateTime.MinValue for
        /// ModifiedDate.
        /// </summary>
        public ProductPhoto(int ProductPhotoID)
        {
            _ProductPhotoID = ProductPhotoID;
            _HasChanges = false;
        }

        #endregion

        #region Properties

        public int ProductPhotoID
        {
            get { return _ProductPhotoID; }
            set { _ProductPhotoID = value; _HasChanges = true; }
        }
        public byte[] ThumbNailPhoto
        {
            get { return _ThumbNailPhoto; }
            // Replacing the array marks a change, but writing into the returned array does not.
            set { _ThumbNailPhoto = value; _HasChanges = true; }
        }
        public string ThumbnailPhotoFileName
        {
            get { return _ThumbnailPhotoFileName; }
            set { _ThumbnailPhotoFileName = value; _HasChanges = true; }
        }
        public byte[] LargePhoto
        {
            get { return _LargePhoto; }
            set { _LargePhoto = value; _HasChanges = true; }
        }
        public string LargePhotoFileName
        {
            get { return _LargePhotoFileName; }
            set { _LargePhotoFileName = value; _HasChanges = true; }
        }
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; _HasChanges = true; }
        }

        public bool HasChanges
        {
            get {return _HasChanges;}
            // This setter has no side effects, so it can clear the flag or force it on.
            set {_HasChanges = value;}
        }

        #endregion
    }
}
