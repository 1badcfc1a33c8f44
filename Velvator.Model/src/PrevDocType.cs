/*
 * Holds Code and Descr strings whose setters call the inherited OnPropertyChanged. That call sets
 * IsChanged and notifies any listeners. HasChanges and SetUnchanged read and clear that single
 * shared flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class PrevDocType : StateTrackingEntity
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
        /// Resets tracking only. Field values stay as they are, and any later set, even with the
        /// same value, flags the entity again.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
		#region Default ctor
        public PrevDocType()
        {
            
        }
		#endregion
    }
}
