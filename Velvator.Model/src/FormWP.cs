/*
 * Holds Code and Descr strings with change tracking inherited from StateTrackingEntity. Each
 * setter writes the field and then calls OnPropertyChanged, which sets IsChanged and notifies
 * subscribers. HasChanges and SetUnchanged work only on that flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class FormWP : StateTrackingEntity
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
        /// SetUnchanged clears the flag without touching Code or Descr, so HasChanges returns false
        /// until the next assignment.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
		#region Default ctor
        public FormWP()
        {
            
        }
		#endregion
    }
}
