/*
 * Holds one goods reference: GRID, EID, a sequence number and a goods item number, all plain ints.
 * Each setter writes its field and then calls OnPropertyChanged with the property's name.
 * HasChanges returns the inherited IsChanged flag, and SetUnchanged clears it.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclGoodsReference : StateTrackingEntity
    {
        public DeclGoodsReference()
        {
        }

        #region Private members
        private int _gRID;
        private int _eID;
        private int _sequenceNumber;
        private int _goodsItemNumber;
        #endregion

        #region Public members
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
                // No check ties GoodsItemNumber to any list, so any int, including 0, is stored as
                // given.
                OnPropertyChanged("GoodsItemNumber");
            }
        }
        #endregion

        public override bool HasChanges()
        {
            // Only the inherited flag is read here.
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
