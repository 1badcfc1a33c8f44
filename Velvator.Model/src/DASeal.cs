/*
 * Holds one seal record with two integer identifiers and a seal string. Each setter stores its
 * value and calls OnPropertyChanged with the property's name, and both change-state overrides look
 * only at this object's own IsChanged flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DASeal: StateTrackingEntity
    {
        #region Primitive Properties

        private int _dASID;
        public int DASID
        {
            get { return _dASID; }
            set { _dASID = value; OnPropertyChanged("DASID"); }
        }

        private int _dAEID;
        public int DAEID
        {
            get { return _dAEID; }
            set { _dAEID = value; OnPropertyChanged("DAEID"); }
        }

        private string _sealID;
        public string SealID
        {
            get { return _sealID; }
            set { _sealID = value; OnPropertyChanged("SealID"); }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no child collections, so the result is just the object's own flag.
        /// </summary>
        public override bool HasChanges()
        {
            return (IsChanged);
        }
        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
    }
}
