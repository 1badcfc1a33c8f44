/*
 * Holds one guarantee, keyed by GRN, as a change-tracked entity: every setter stores its value and
 * then calls the inherited OnPropertyChanged with the property name, while HasChanges and
 * SetUnchanged only read or clear the inherited IsChanged flag.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Guarantee (GRN) that the company uses in its declarations.
    /// </summary>
    [Serializable]
    public class NCTSGuarantee : StateTrackingEntity
    {
        private string _gRN;
        public string GRN
        {
            get { return _gRN; }
            set
            {
                _gRN = value;
                // GRN is the key in NCTSGuaranteeMap, and EF6 rejects a changed key on an entity
                // it already tracks, so set GRN before the entity is added or attached.
                OnPropertyChanged("GRN");
            }
        }

        private string _gType;
        public string GType
        {
            get { return _gType; }
            set
            {
                _gType = value;
                OnPropertyChanged("GType");
            }
        }

        private string _descr;
        public string Descr
        {
            get { return _descr; }
            set
            {
                _descr = value;
                OnPropertyChanged("Descr");
            }
        }

        private string _customsOffice;
        public string CustomsOffice
        {
            get { return _customsOffice; }
            set
            {
                _customsOffice = value;
                OnPropertyChanged("CustomsOffice");
            }
        }

        private bool _isValid;
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                OnPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// Looks at no field values; it returns IsChanged as it stands.
        /// </summary>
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
