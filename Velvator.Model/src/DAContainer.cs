/*
 * Holds one container record: its own ID, a DAEID link value and a container number, as a
 * serializable StateTrackingEntity. Each setter stores the value and then raises a change
 * notification named after the property. HasChanges and SetUnchanged read and clear the inherited
 * IsChanged flag.
 */
namespace Velvator.Model
{
    using System;

    [Serializable]
    public class DAContainer : StateTrackingEntity
    {
        #region Primitive Properties
    
        private int _dAContainerID;
    
        public int DAContainerID
        {
            get
            {
                return _dAContainerID;
            }
            set
            {
                _dAContainerID = value;
                // The name passed must match the property name exactly, or listeners bound to
                // DAContainerID will not see the update.
                OnPropertyChanged("DAContainerID");
            }
        }
    
        private int _dAEID;
    
        public int DAEID
        {
            get
            {
                return _dAEID;
            }
            set
            {
                _dAEID = value;
                OnPropertyChanged("DAEID");
            }
        }
    
        private string _containerNo;
    
        public string ContainerNo
        {
            get
            {
                return _containerNo;
            }
            set
            {
                _containerNo = value;
                OnPropertyChanged("ContainerNo");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The result depends only on the inherited IsChanged flag and never compares field values.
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
