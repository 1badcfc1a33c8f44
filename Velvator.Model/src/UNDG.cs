/*
 * Reference entry with Code and Descr strings. Writing either one goes through OnPropertyChanged,
 * which sets the inherited IsChanged flag and notifies subscribers. HasChanges and SetUnchanged
 * read and reset that flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class UNDG : StateTrackingEntity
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
                // The field is written first, so handlers that run from this call see the new
                // Descr.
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
        public UNDG()
        {
            
        }
		#endregion
    }
}
