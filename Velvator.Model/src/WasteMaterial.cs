/*
 * Code and Descr entity built on StateTrackingEntity. Each setter stores its value and then calls
 * OnPropertyChanged, which sets IsChanged and raises PropertyChanged. HasChanges and SetUnchanged
 * read and clear that shared flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class WasteMaterial : StateTrackingEntity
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
        /// Only the flag is reset and the stored values are kept. A later set, even with an equal
        /// value, marks the entity changed again.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        #endregion
		#region Default ctor
        public WasteMaterial()
        {
            
        }
		#endregion
    }
}
