/*
 * Holds one container number under a goods item, with a DGIID named like the goods item's key but
 * nullable here. Each setter stores its value and calls OnPropertyChanged, and the goods item's
 * HasChanges and SetUnchanged read and clear this object's IsChanged flag directly rather than
 * calling these overrides.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclItemContainer : StateTrackingEntity
    {
        #region Primitive Properties

        private int _dGICID;
        public int DGICID
        {
            get { return _dGICID; }
            set { _dGICID = value; OnPropertyChanged("DGICID"); }
        }

        private int? _dGIID;
        public int? DGIID
        {
            get { return _dGIID; }
            set { _dGIID = value; OnPropertyChanged("DGIID"); }
        }

        private string _containerNo;
        public string ContainerNo
        {
            get { return _containerNo; }
            set { _containerNo = value; OnPropertyChanged("ContainerNo"); }
        }

        #endregion

        #region Navigation Properties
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
