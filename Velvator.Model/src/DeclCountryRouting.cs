/*
 * Holds one country of a declaration's routing as a change-tracked row: setters store the value
 * and raise a notification, and the row reports changes through its own IsChanged flag alone.
 * Declaration.HasChanges and Declaration.SetUnchanged reach these methods through
 * DeclCountryRoutings.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Country of routing of a declaration (DID), in SequenceNumber order.
    /// </summary>
    [Serializable]
    public class DeclCountryRouting : StateTrackingEntity
    {
        private int _cRID;
        public int CRID
        {
            get { return _cRID; }
            set
            {
                _cRID = value;
                OnPropertyChanged("CRID");
            }
        }

        private int _dID;
        public int DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }

        /// <summary>
        /// SequenceNumber is not kept unique or contiguous by this class.
        /// </summary>
        private int _sequenceNumber;
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }

        /// <summary>
        /// Country is a free string; nothing here checks it against the Country code list.
        /// </summary>
        private string _country;
        public string Country
        {
            get { return _country; }
            set
            {
                _country = value;
                OnPropertyChanged("Country");
            }
        }

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
