/*
 * Holds an employee with an optional login account and a list of role rows, and reports or clears
 * pending edits across all three. Each property setter raises OnPropertyChanged from
 * StateTrackingEntity. HasChanges combines the employee's own IsChanged flag with the account's
 * flag and every role's flag, and SetUnchanged resets those same flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{
    /// <summary>
    /// Employee with the login account (UserAccount, 1:1 by EmpID) and the role assignments.
    /// Change tracking covers the employee, the account and the role rows.
    /// </summary>
    [Serializable]
    public class Employee : StateTrackingEntity
    {
        public Employee()
        {
            // UserRoles starts as an empty list, so HasChanges and SetUnchanged can walk it
            // without a null check; assigning null later makes both methods throw.
            UserRoles = new List<UserRole>();
        }

        private string _empID;
        public string EmpID
        {
            get { return _empID; }
            set
            {
                _empID = value;
                OnPropertyChanged("EmpID");
            }
        }

        private string _firstName;
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                OnPropertyChanged("FirstName");
            }
        }

        private string _lastName;
        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                OnPropertyChanged("LastName");
            }
        }

        private string _cRNo;
        public string CRNo
        {
            get { return _cRNo; }
            set
            {
                _cRNo = value;
                OnPropertyChanged("CRNo");
            }
        }

        public virtual UserAccount UserAccount { get; set; }
        public virtual List<UserRole> UserRoles { get; set; }

        public override bool HasChanges()
        {
            // The non-short-circuit | runs all three checks. The account counts only when it is
            // present, so an unchanged employee with one edited role returns true.
            return IsChanged
                | (UserAccount != null && UserAccount.IsChanged)
                | UserRoles.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
            if (UserAccount != null) UserAccount.IsChanged = false;
            UserRoles.ForEach(p => p.IsChanged = false);
        }
    }
}
