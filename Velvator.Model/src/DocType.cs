/*
 * Code and Descr entry built on StateTrackingEntity. Writing either property sets the shared
 * IsChanged flag through OnPropertyChanged and raises PropertyChanged. HasChanges reports the flag
 * and SetUnchanged clears it.
 */
using System;

namespace Velvator.Model
{
    [Serializable()]
    public class DocType : StateTrackingEntity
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
                // This runs after the field is written, so PropertyChanged handlers already read
                // the new Descr.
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
        public DocType()
        {
            
        }
		#endregion
    }
}
