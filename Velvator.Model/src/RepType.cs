/*
 * Code and Descr entry derived from StateTrackingEntity. Writing a property stores it, sets
 * IsChanged and raises PropertyChanged through OnPropertyChanged. HasChanges reports the flag and
 * SetUnchanged clears it.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class RepType : StateTrackingEntity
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
                // Because nothing compares the old and new values, assigning an identical Descr
                // still counts as a change.
                OnPropertyChanged("Descr");
            }
        }

        #endregion

        #region IChangeTrackableEntity Members

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
		#region Default ctor
        public RepType()
        {
            
        }
		#endregion
    }
}
