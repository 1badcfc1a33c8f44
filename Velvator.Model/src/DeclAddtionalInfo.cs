/*
 * Holds one information entry as an id, a DID, a sequence number and a code/text string pair.
 * Every setter writes its field and then calls OnPropertyChanged with the property name as a
 * literal. HasChanges simply returns the inherited IsChanged flag, and SetUnchanged sets it to
 * false.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclAddtionalInfo : StateTrackingEntity
    {
        public DeclAddtionalInfo()
        {
        }

        #region Private members
        private int _aIID;
        private int _dID;
        private int _sequenceNumber;
        private string _infoCode;
        private string _infoText;
        #endregion

        #region Public members
        public int AIID
        {
            get { return _aIID; }
            set
            {
                _aIID = value;
                OnPropertyChanged("AIID");
            }
        }

        public int DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                // An unset SequenceNumber reads as 0, the int default, because the constructor
                // assigns nothing.
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }

        public string InfoCode
        {
            get { return _infoCode; }
            set
            {
                _infoCode = value;
                OnPropertyChanged("InfoCode");
            }
        }

        public string InfoText
        {
            get { return _infoText; }
            set
            {
                _infoText = value;
                OnPropertyChanged("InfoText");
            }
        }
        #endregion

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            // Only this object's flag is cleared, since there are no child objects to walk.
            IsChanged = false;
        }
    }
}
