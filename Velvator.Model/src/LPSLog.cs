/*
 * Holds one status log entry as a serializable entity with notifying setters, tracked only through
 * its own IsChanged flag.
 */
namespace Velvator.Model {
    using System;
    
    [Serializable]
    public class LPSLog : StateTrackingEntity
    {
        private int _logID;

        /// <summary>
        /// Nullable, unlike the int DID of the declaration entities, so an entry can be stored
        /// without a DID.
        /// </summary>
        private Nullable<int> _dID;

        private int _lPSStatus;

        private string _errorMessage;

        public int LogID
        {
            get { return _logID; }
            set { _logID = value; OnPropertyChanged("LogID"); }
        }

        public Nullable<int> DID
        {
            get { return _dID; }
            set { _dID = value; OnPropertyChanged("DID"); }
        }

        public int LPSStatus
        {
            get { return _lPSStatus; }
            set { _lPSStatus = value; OnPropertyChanged("LPSStatus"); }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; OnPropertyChanged("ErrorMessage"); }
        }


        #region Change Tracking
        
        public override bool HasChanges()
        {
            return IsChanged;
        }

        /// <summary>
        /// Resets only the flag and leaves the stored values as they are.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
