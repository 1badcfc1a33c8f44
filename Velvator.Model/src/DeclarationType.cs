/*
 * Reference entry with Code and Descr strings. Every setter goes through the base
 * OnPropertyChanged, so a write sets IsChanged and notifies listeners. HasChanges and SetUnchanged
 * read and reset that one inherited flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclarationType : StateTrackingEntity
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
        /// Only the flag is reset and the values are kept, so the next setter call, even with an
        /// unchanged value, marks the entity changed again.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
		#region Default ctor
        public DeclarationType()
        {
            
        }
		#endregion
    }
}
