/*
 * Entity linking a customs office code to a role code with an active flag. Each mapped setter
 * stores the value and calls OnPropertyChanged with the property name. HasChanges and SetUnchanged
 * work only on this object's IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable]
    public class COCORole : StateTrackingEntity
    {
        /// <summary>
        /// NotMapped keeps ValidFrom and ValidTo out of the Entity Framework mapping, and their
        /// plain auto-property setters raise no change notification.
        /// </summary>
        [NotMapped]
        public DateTime ValidFrom { get; set; }
        [NotMapped]
        public DateTime ValidTo { get; set; }
        #region Primitive Properties

        private string _cOCode;

        public string COCode
        {
            get { return _cOCode; }
            set
            {
                _cOCode = value;
                OnPropertyChanged("COCode");
            }
        }

        private string _cORole;

        public string CORole
        {
            get { return _cORole; }
            set
            {
                _cORole = value;
                OnPropertyChanged("CORole");
            }
        }

        private Nullable<bool> _isActive;

        public Nullable<bool> IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        #endregion
        #region Navigation Properties

        /// <summary>
        /// The string property already owns the name CORole, so the navigation to the CORole type
        /// is named CORole1.
        /// </summary>
        public virtual CORole CORole1 { get; set; }

        public virtual CustomsOffice CustomsOffice { get; set; }

        #endregion

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
