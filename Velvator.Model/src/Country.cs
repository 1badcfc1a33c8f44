/*
 * Holds a Code and Descr pair. Each setter stores the value and then calls the base
 * OnPropertyChanged, which sets IsChanged and raises PropertyChanged. HasChanges reads that flag
 * and SetUnchanged clears it.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class Country : StateTrackingEntity
    {
        #region Model

        private string _code;
        
        public string Code
        {
            get { return _code; }
            set
            {
                _code= value;
                // There is no equality check, so assigning the same Code again still raises the
                // event and marks the entity changed.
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

        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
		#region Default ctor
        public Country()
        {
            
        }
		#endregion
    }
}
