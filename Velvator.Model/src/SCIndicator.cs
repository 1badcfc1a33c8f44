/*
 * Reference entry holding Code and Descr. Its setters store the value and then call the base
 * OnPropertyChanged, which sets IsChanged and raises PropertyChanged. HasChanges and SetUnchanged
 * only read and reset that flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class SCIndicator : StateTrackingEntity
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
        /// Only the flag is cleared, so HasChanges returns false until the next property
        /// assignment.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
		#region Default ctor
        public SCIndicator()
        {
            
        }
		#endregion
    }
}
