/*
 * Holds one PartnerCAID row as a change-tracked entity whose two setters store a value and call
 * the inherited OnPropertyChanged; HasChanges and SetUnchanged read and clear the inherited
 * IsChanged flag.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Customs access identifier (CAID) of a partner with its password.
    /// </summary>
    [Serializable]
    public class PartnerCAID : StateTrackingEntity
    {
        private string _cAID;
        public string CAID
        {
            get { return _cAID; }
            set
            {
                _cAID = value;
                // CAID is the key in PartnerCAIDMap, so it must be set before the row is added and
                // can appear only once in the table.
                OnPropertyChanged("CAID");
            }
        }

        private string _pPass;
        public string PPass
        {
            get { return _pPass; }
            set
            {
                _pPass = value;
                OnPropertyChanged("PPass");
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
