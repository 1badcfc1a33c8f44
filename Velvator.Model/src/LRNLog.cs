/*
 * Holds one LRN log row as a serializable entity. Its setters assign the value and then call
 * OnPropertyChanged with the property name, and HasChanges and SetUnchanged read and clear only
 * the inherited IsChanged flag.
 */
namespace Velvator.Model {
    using System;
    
    [Serializable]
    public class LRNLog : StateTrackingEntity
    {
        private int _dID;

        private string _lRN;

        private int _lRNNo;

        /// <summary>
        /// A non-nullable DateTime, so until CDT is assigned it holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _cDT;

        private string _empID;


        public int DID
        {
            get { return _dID; }
            set { _dID = value; OnPropertyChanged("DID"); }
        }

        /// <summary>
        /// LRN is a string kept beside the separate integer LRNNo; the two are set independently,
        /// and nothing here keeps them in step.
        /// </summary>
        public string LRN
        {
            get { return _lRN; }
            set { _lRN = value; OnPropertyChanged("LRN"); }
        }

        public int LRNNo
        {
            get { return _lRNNo; }
            set { _lRNNo = value; OnPropertyChanged("LRNNo"); }
        }

        public DateTime CDT
        {
            get { return _cDT; }
            set { _cDT = value; OnPropertyChanged("CDT"); }
        }

        public string EmpID
        {
            get { return _empID; }
            set { _empID = value; OnPropertyChanged("EmpID"); }
        }

        #region Change Tracking
        
        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
