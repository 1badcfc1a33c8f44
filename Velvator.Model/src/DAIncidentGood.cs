using System;

namespace Velvator.Model
{
    /*CREATE TABLE [DAIncidentGood]
(
 [GRID] Int IDENTITY(1,1) NOT NULL,
 [EID] Int NOT NULL,
 [SequenceNumber] Int NOT NULL,
 [GoodsItemNumber] Int NOT NULL,
 CONSTRAINT [PK_DAIncidentGood] PRIMARY KEY([GRID]),
 CONSTRAINT [FK_DAIncidentGood_DAIncidentTransportEquip] FOREIGN KEY ([EID])		REFERENCES [DAIncidentTransportEquip] ([EID]) ON UPDATE NO ACTION ON DELETE NO ACTION)*/

    [Serializable]
    public class DAIncidentGood : StateTrackingEntity
    {
        /// <summary>
        /// Goods reference within an arrival incident, owned by one transport-equipment row through
        /// EID. It has no children, so its change state is only its own flag.
        /// </summary>
        private int _gRID;
        private int _eID;
        private int _sequenceNumber;
        private int _goodsItemNumber;

        ///////////////////////////////////////
        //---- EntityFramework properties ---- 
        ///////////////////////////////////////

        public int GRID
        {
            get { return _gRID; }
            set
            {
                _gRID = value;
                OnPropertyChanged("GRID");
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

        public int GoodsItemNumber
        {
            get { return _goodsItemNumber; }
            set
            {
                _goodsItemNumber = value;
                OnPropertyChanged("GoodsItemNumber");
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
