/*
 * Holds Code and Descr. Each setter stores its value and calls the base OnPropertyChanged, which
 * sets IsChanged and raises PropertyChanged. HasChanges returns the flag and SetUnchanged clears
 * it.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class TrafficType : StateTrackingEntity
    {
        #region Model

        private string _code;
        
        public string Code
        {
            get { return _code; }
            set
            {
                _code= value;
                OnPropertyChanged("Code");
            }
        }
        private string _descr;
        
        public string Descr
        {
            get { return _descr; }
            set
            {
                _descr= value;
                OnPropertyChanged("Descr");
            }
        }

        #endregion

        #region IChangeTrackableEntity Members

        public override bool HasChanges()
        {
            return IsChanged;
        }

        /// <summary>
        /// Clears tracking without touching the values, so the next assignment flags the entity
        /// again.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
		#region Default ctor
        public TrafficType()
        {
            
        }
		#endregion
    }
}
