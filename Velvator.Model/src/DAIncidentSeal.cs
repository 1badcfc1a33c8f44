using System;

namespace Velvator.Model
{
    /*CREATE TABLE [DAIncidentSeal]
    (
     [DSID] Int IDENTITY(1,1) NOT NULL,
     [EID] Int NOT NULL,
     [SequenceNumber] Int NOT NULL,
     [SealID] NVarChar NOT NULL,
     CONSTRAINT [PK_DAIncidentSeal] PRIMARY KEY([DSID]),
     CONSTRAINT [FK_DAIncidentSeal_DAIncidentTransportEquip] FOREIGN KEY ([EID])		REFERENCES [DAIncidentTransportEquip] ([EID]) ON UPDATE NO ACTION ON DELETE NO ACTION)*/

    [Serializable]
    public class DAIncidentSeal : StateTrackingEntity
    {
        /// <summary>
        /// Seal recorded within an arrival incident, owned by one transport-equipment row through
        /// EID. It has no children, so its change state is only its own flag.
        /// </summary>
        private int _dSID;
        private int _eID;
        private int _sequenceNumber;
        private string _sealID;

        ///////////////////////////////////////
        //---- EntityFramework properties ---- 
        ///////////////////////////////////////

        public int DSID
        {
            get { return _dSID; }
            set
            {
                _dSID = value;
                OnPropertyChanged("DSID");
            }
        }

        public int EID
        {
            get { return _eID; }
            set
            {
                _eID = value;
                OnPropertyChanged("EID");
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

        public string SealID
        {
            get { return _sealID; }
            set
            {
                _sealID = value;
                OnPropertyChanged("SealID");
            }
        }

        /// <summary>
        /// HasChanges does not look at this parent. Edits to the equipment are reported only by the
        /// equipment itself.
        /// </summary>
        public virtual DAIncidentTransportEquip DAIncidentTransportEquip { get; set; }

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
