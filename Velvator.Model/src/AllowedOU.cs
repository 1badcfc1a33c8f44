/*
 * Holds one allowed pairing of an OUID and a Referat as a change-tracked entity; setters store the
 * value and then notify, and HasChanges and SetUnchanged read and clear only the inherited
 * IsChanged flag.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Position (referat) allowed to an organisational unit; an OU with no rows has no restriction.
    /// </summary>
    [Serializable]
    public class AllowedOU : StateTrackingEntity
    {
        /// <summary>
        /// Both values are free strings; nothing in this class checks them.
        /// </summary>
        private string _oUID;
        public string OUID
        {
            get { return _oUID; }
            set
            {
                _oUID = value;
                OnPropertyChanged("OUID");
            }
        }

        private string _referat;
        public string Referat
        {
            get { return _referat; }
            set
            {
                _referat = value;
                OnPropertyChanged("Referat");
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
