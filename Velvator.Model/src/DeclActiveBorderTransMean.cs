/*
 * Holds one transport-means record as mutable properties on a StateTrackingEntity subclass. Each
 * setter stores its value in the backing field and then calls the inherited OnPropertyChanged with
 * the property's name. HasChanges and SetUnchanged only read and clear the inherited IsChanged
 * flag, and nothing in this class sets that flag to true, so whether a write counts as a change is
 * decided by the base class.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclActiveBorderTransMean : StateTrackingEntity
    {

        public DeclActiveBorderTransMean()
        {
        }

        #region Private members

        private int _tMID;
        private int _dID;
        private int _sequenceNumber;
        private int _transportMeansType;
        private string _iDNo;
        private string _nationality;
        private string _refNo;
        private string _cOBorder;

        #endregion

        #region Public members
        public int TMID
        {
            get { return _tMID; }
            set
            {
                _tMID = value;
                // OnPropertyChanged runs on every assignment, even when the new value equals the
                // stored one, because nothing compares them first. The name is a string literal,
                // so renaming the property would not update it.
                OnPropertyChanged("TMID");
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
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }

        public int TransportMeansType
        {
            get { return _transportMeansType; }
            set
            {
                _transportMeansType = value;
                OnPropertyChanged("TransportMeansType");
            }
        }

        public string IDNo
        {
            get { return _iDNo; }
            set
            {
                _iDNo = value;
                OnPropertyChanged("IDNo");
            }
        }

        public string Nationality
        {
            get { return _nationality; }
            set
            {
                _nationality = value;
                OnPropertyChanged("Nationality");
            }
        }

        public string RefNo
        {
            get { return _refNo; }
            set
            {
                _refNo = value;
                OnPropertyChanged("RefNo");
            }
        }

        public string COBorder
        {
            get { return _cOBorder; }
            set
            {
                _cOBorder = value;
                OnPropertyChanged("COBorder");
            }
        }
        #endregion

        public override bool HasChanges()
        {
            // Only this object's own flag is reported, since the type has no child collections to
            // inspect.
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
