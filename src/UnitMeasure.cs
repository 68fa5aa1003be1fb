/*
 * Holds one unit-of-measure row in memory and tracks whether it was edited. The constructor loads
 * the three values with HasChanges false, and each property setter raises the flag, which callers
 * can read or reset directly.
 */
using System;

namespace ElnoZa
{
    public class UnitMeasure
    {
        private string _UnitMeasureCode;
        private string _Name;
        private DateTime _ModifiedDate;
        private bool _HasChanges;
        public UnitMeasure(
           string UnitMeasureCode
            , string Name
            , DateTime ModifiedDate)
        {
            _UnitMeasureCode = UnitMeasureCode;
            _Name = Name;
            _ModifiedDate = ModifiedDate;

            // A freshly built object reports no edits until a setter runs.
            _HasChanges = false;
        }

        public string UnitMeasureCode
        {
            set
            {
                _UnitMeasureCode = value;
                // The flag is set on any assignment, even when the new value equals the old one.
                _HasChanges = true;
            }
            get
            {
                return _UnitMeasureCode;
            }
        }


        public string Name
        {
            set
            {
                _Name = value;
                _HasChanges = true;
            }
            get
            {
                return _Name;
            }
        }


        public DateTime ModifiedDate
        {
            set
            {
                _ModifiedDate = value;
                _HasChanges = true;
            }
            get
            {
                return _ModifiedDate;
            }
        }


        public bool HasChanges
        {
            get { return _HasChanges; }
            // Outside the constructor, this public setter is the only way to clear the flag.
            set { _HasChanges = value; }
        }
    }
}
