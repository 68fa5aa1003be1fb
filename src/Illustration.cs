using System;

namespace ElnoZa
{
    /// Summary description for Illustration
    public class Illustration
    {
        #region "#Declarations#"
        private int _IllustrationID;
        private string _Diagram;
        private DateTime _ModifiedDate;
        private bool _HasChanges;
        #endregion
        
        #region "#Constructors#"
        /// This function initial the Illustration values
        public Illustration() 
        {
            _HasChanges = false;
        }
        public Illustration(int IllustrationID,string Diagram,DateTime ModifiedDate)
        {
            _IllustrationID=IllustrationID;_Diagram=Diagram;_ModifiedDate=ModifiedDate;
            _HasChanges = false;
        }
        public Illustration(int IllustrationID)
        {
            _IllustrationID=IllustrationID;
            _HasChanges = false;
        }
        #endregion

        #region "#Propterties#"
        /// This Property gets or sets the _IllustrationID value 
        public int IllustrationID
        {
            get { return _IllustrationID; }
            set { _IllustrationID = value; _HasChanges = true; }
        }
        /// This Property gets or sets the _Diagram value 
        public string Diagram
        {
            get { return _Diagram; }
            set { _Diagram = value; _HasChanges = true; }
        }
        /// This Property gets or sets the _ModifiedDate value 
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; _HasChanges = true; }
        }
        /// This Property gets or sets the _HasChanges value. Default value is false.
        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
        #endregion

    }

}
