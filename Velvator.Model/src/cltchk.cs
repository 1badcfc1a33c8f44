/*
 * Entity with a string key RB and a byte array DTS, which cltchkMap configures as a row-version
 * column. Setters call the base OnPropertyChanged, and HasChanges and SetUnchanged use only its
 * own flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class cltchk : StateTrackingEntity
    {
        private string _rB;
        private byte[] _dTS;

        public string RB
        {
            get { return _rB; }
            set
            {
                _rB = value;
                OnPropertyChanged("RB");
            }
        }

        public byte[] DTS
        {
            get { return _dTS; }
            set
            {
                _dTS = value;
                OnPropertyChanged("DTS");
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
