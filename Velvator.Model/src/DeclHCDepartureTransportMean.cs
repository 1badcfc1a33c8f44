/*
 * Holds one departure transport entry with TMID, DHCID, a sequence number, an integer TMTypeID and
 * two strings, each exposed through a setter that writes its field and then calls
 * OnPropertyChanged with the literal property name. Instances sit in
 * DeclHouseConsignment.DeclHCDepartureTransportMeans, and that parent reads and clears their
 * inherited IsChanged flag directly.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclHCDepartureTransportMean : StateTrackingEntity
    {
        public DeclHCDepartureTransportMean()
        {
        }

        #region Private members
        private int _tMID;
        private int _dHCID;
        private int _sequenceNumber;
        private int _tMTypeID;
        private string _tMIDNo;
        private string _tMNationality;
        #endregion

        #region Public members
        public int TMID
        {
            get { return _tMID; }
            set
            {
                _tMID = value;
                OnPropertyChanged("TMID");
            }
        }

        public int DHCID
        {
            get { return _dHCID; }
            set
            {
                _dHCID = value;
                OnPropertyChanged("DHCID");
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

        public int TMTypeID
        {
            get { return _tMTypeID; }
            set
            {
                _tMTypeID = value;
                // TMTypeID accepts any int with no check, and reads 0 until assigned.
                OnPropertyChanged("TMTypeID");
            }
        }

        public string TMIDNo
        {
            get { return _tMIDNo; }
            set
            {
                _tMIDNo = value;
                OnPropertyChanged("TMIDNo");
            }
        }

        public string TMNationality
        {
            get { return _tMNationality; }
            set
            {
                _tMNationality = value;
                // Assigning the same string again still calls OnPropertyChanged, because nothing
                // compares the old and new values.
                OnPropertyChanged("TMNationality");
            }
        }
        #endregion

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            // The parent consignment bypasses this method and sets IsChanged to false itself, so
            // code added here would not run on the parent's reset.
            IsChanged = false;
        }
    }
}
