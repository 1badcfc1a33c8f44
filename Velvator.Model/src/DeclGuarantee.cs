/*
 * Guarantee entry of a declaration that holds a list of DeclGuaranteeReference children. Setters
 * store the value and notify through OnPropertyChanged. HasChanges looks at this object and its
 * direct children, and SetUnchanged clears the same flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{
    [Serializable]
    public class DeclGuarantee : StateTrackingEntity
    {
        #region Primitive Properties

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

        private int _dGID;

        public int DGID
        {
            get { return _dGID; }
            set
            {
                _dGID = value;
                OnPropertyChanged("DGID");
            }
        }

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

        private string _guaranteeType;

        public string GuaranteeType
        {
            get { return _guaranteeType; }
            set
            {
                _guaranteeType = value;
                OnPropertyChanged("GuaranteeType");
            }
        }

        private string _otherGuaranteeReference;

        public string OtherGuaranteeReference
        {
            get { return _otherGuaranteeReference; }
            set
            {
                _otherGuaranteeReference = value;
                OnPropertyChanged("OtherGuaranteeReference");
            }
        }

        #endregion
        #region Navigation Properties

        public virtual List<DeclGuaranteeReference> DeclGuaranteeReferences { get; set; }

        #endregion

        public DeclGuarantee()
        {
            // The list starts empty so HasChanges and SetUnchanged can enumerate it; both throw if
            // the list is later set to null.
            DeclGuaranteeReferences = new List<DeclGuaranteeReference>();
        }
        public override bool HasChanges()
        {
            // The non-short-circuit | still evaluates Any after IsChanged is true, but the result
            // is the same as with ||. For example, IsChanged false with one of three references
            // changed gives true. Only each child's IsChanged is read, not its own HasChanges.
            return IsChanged | DeclGuaranteeReferences.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
            DeclGuaranteeReferences.ForEach(p => p.IsChanged = false);
        }
    }
}
