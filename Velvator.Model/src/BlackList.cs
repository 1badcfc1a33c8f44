/*
 * Holds one partner's list entry as a change-tracked entity: each setter stores the value and
 * raises a property-change notification, and HasChanges and SetUnchanged read and clear only the
 * inherited IsChanged flag.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Partner on the black or grey list (StatusID 1 is the grey list) with a remark.
    /// </summary>
    [Serializable]
    public class BlackList : StateTrackingEntity
    {
        /// <summary>
        /// PartnerTIN is the key in BlackListMap, so one partner has at most one entry.
        /// </summary>
        private string _partnerTIN;
        public string PartnerTIN
        {
            get { return _partnerTIN; }
            set
            {
                _partnerTIN = value;
                OnPropertyChanged("PartnerTIN");
            }
        }

        /// <summary>
        /// A non-nullable int, so a new entry starts with StatusID 0 until it is set.
        /// </summary>
        private int _statusID;
        public int StatusID
        {
            get { return _statusID; }
            set
            {
                _statusID = value;
                OnPropertyChanged("StatusID");
            }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                OnPropertyChanged("Remark");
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
