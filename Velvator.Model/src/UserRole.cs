/*
 * Entity linking an EmpID to a RoleID, with a byte RoleStatus, an enable date, an optional disable
 * date, and navigation properties to Role and UserAccount. Setters store the value and call the
 * base OnPropertyChanged with the property name. Change tracking covers only this object's own
 * flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class UserRole : StateTrackingEntity
    {
        private string _empID;
        private string _roleID;
        private byte _roleStatus;
        private DateTime _enableDate;
        private DateTime? _disableDate;

        public string EmpID
        {
            get { return _empID; }
            set
            {
                _empID = value;
                OnPropertyChanged("EmpID");
            }
        }

        public string RoleID
        {
            get { return _roleID; }
            set
            {
                _roleID = value;
                OnPropertyChanged("RoleID");
            }
        }

        public byte RoleStatus
        {
            get { return _roleStatus; }
            set
            {
                _roleStatus = value;
                OnPropertyChanged("RoleStatus");
            }
        }

        public DateTime EnableDate
        {
            get { return _enableDate; }
            set
            {
                _enableDate = value;
                OnPropertyChanged("EnableDate");
            }
        }

        /// <summary>
        /// DisableDate stays null until a value is set. EnableDate is non-nullable and is
        /// DateTime.MinValue until assigned.
        /// </summary>
        public DateTime? DisableDate
        {
            get { return _disableDate; }
            set
            {
                _disableDate = value;
                OnPropertyChanged("DisableDate");
            }
        }

        /// <summary>
        /// These navigation properties are virtual, so Entity Framework can lazy-load them through
        /// proxies. HasChanges and SetUnchanged ignore them.
        /// </summary>
        public virtual Role Role { get; set; }
        public virtual UserAccount UserAccount { get; set; }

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
