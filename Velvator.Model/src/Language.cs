/*
 * Code and Descr reference entry. Each setter records the change through the base
 * OnPropertyChanged, which sets IsChanged and raises PropertyChanged. HasChanges returns that flag
 * and SetUnchanged resets it.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class Language : StateTrackingEntity
    {
        #region Model

        private string _code;
        
        public string Code
        {
            get { return _code; }
            set
            {
                _code= value;
                // The call comes after the assignment, so the flag is set and listeners run with
                // the stored Code.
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
        public Language()
        {
            
        }
		#endregion
    }
}
