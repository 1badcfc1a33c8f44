/*
 * Serializable entity for one row linking an SGI code and a decimal quantity to a goods item
 * through an optional DGIID. Each setter stores the value and raises a change notification with
 * the property name. Change state comes only from the inherited IsChanged flag.
 */
namespace Velvator.Model
{
    using System;

    [Serializable]
    public class DeclItemSGI : StateTrackingEntity
    {
        #region Primitive Properties
    
        private int _sGIID;
    
        public int SGIID
        {
            get
            {
                return _sGIID;
            }
            set
            {
                _sGIID = value;
                OnPropertyChanged("SGIID");
            }
        }
    
        /// <summary>
        /// DGIID is nullable, so a row with no goods item link is valid. It is the only nullable
        /// property in this class.
        /// </summary>
        private Nullable<int> _dGIID;
    
        public Nullable<int> DGIID
        {
            get
            {
                return _dGIID;
            }
            set
            {
                _dGIID = value;
                OnPropertyChanged("DGIID");
            }
        }
    
        private int _sGICode;
    
        public int SGICode
        {
            get
            {
                return _sGICode;
            }
            set
            {
                _sGICode = value;
                OnPropertyChanged("SGICode");
            }
        }
    
        /// <summary>
        /// Quantity is stored as a decimal, so fractional amounts are kept exactly as given.
        /// </summary>
        private decimal _quantity;
    
        public decimal Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This checks only the inherited flag and does not compare the current values with any
        /// earlier ones.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }
    
        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
    }
}
