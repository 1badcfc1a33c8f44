/*
 * Code and Descr entry with inherited change tracking. Setters write the field and call
 * OnPropertyChanged, which sets IsChanged and notifies listeners. HasChanges and SetUnchanged act
 * on that one flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class SpecMnt : StateTrackingEntity
    {
        #region Model

        private string _code;
        
        public string Code
        {
            get { return _code; }
            set
            {
                _code= value;
                // No equality check is made, so reassigning the current Code still raises
                // PropertyChanged and sets IsChanged.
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
        public SpecMnt()
        {
            
        }
		#endregion
    }
}
