/*
 * Role entity with change tracking that also covers its user role links. HasChanges reports a
 * change when either the role's own IsChanged flag or any linked UserRole's flag is set, and
 * SetUnchanged clears all of those flags at once.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model {
    [System.Serializable]
    public class Role : StateTrackingEntity {
        public Role() {
            // Starting with an empty list lets HasChanges and SetUnchanged run without a null
            // check; if UserRoles is later set to null, both throw.
            this.UserRoles = new List<UserRole>();
        }

        string _roleID;

        public string RoleID {
            get { return _roleID; }
            set {
                _roleID = value;
                OnPropertyChanged("RoleID");
            }
        }

        string _descr;

        public string Descr {
            get { return _descr; }
            set {
                _descr = value;
                OnPropertyChanged("Descr");
            }
        }

        public virtual List<UserRole> UserRoles { get; set; }

        /// <summary>
        /// Only the direct IsChanged flag of each UserRole is read, so changes deeper inside a
        /// UserRole are not seen here.
        /// </summary>
        public override bool HasChanges() {
            return IsChanged || UserRoles.Any(p => p.IsChanged);
        }

        public override void SetUnchanged() {
            this.IsChanged = false;
            UserRoles.ForEach(p => p.IsChanged = false);
        }
    }
}
