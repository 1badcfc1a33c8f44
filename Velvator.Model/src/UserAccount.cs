/*
 * User account entity whose setters each store the value and then call OnPropertyChanged with the
 * property's name. A setter calls OnPropertyChanged even when the new value equals the old one.
 * Change tracking covers only the account's own IsChanged flag.
 */
using System;

namespace Velvator.Model {
    [Serializable]
    public class UserAccount : StateTrackingEntity {
        string _empID;
        public string EmpID {
            get { return _empID; }
            set {
                _empID = value;
                OnPropertyChanged("EmpID");
            }
        }

        string _usrn;
        public string Usrn {
            get { return _usrn; }
            set {
                _usrn = value;
                OnPropertyChanged("Usrn");
            }
        }

        string _pwd;
        public string Pwd {
            get { return _pwd; }
            set {
                _pwd = value;
                OnPropertyChanged("Pwd");
            }
        }

        bool _isLoggedIn;
        public bool IsLoggedIn {
            get { return _isLoggedIn; }
            set {
                _isLoggedIn = value;
                OnPropertyChanged("IsLoggedIn");
            }
        }

        private bool _disabled;
        public bool Disabled {
            get { return _disabled; }
            set {
                _disabled = value;
                OnPropertyChanged("Disabled");
            }
        }

        /// <summary>
        /// Nullable, so an account can exist with no login time set.
        /// </summary>
        DateTime? _loginDT;
        public DateTime? LoginDT {
            get { return _loginDT; }
            set {
                _loginDT = value;
                OnPropertyChanged("LoginDT");
            }
        }

        public virtual Employee Employee { get; set; }

        /// <summary>
        /// The Employee navigation is not consulted, so edits made only to the linked Employee do
        /// not make this return true.
        /// </summary>
        public override bool HasChanges() {
            return IsChanged;
        }

        public override void SetUnchanged() {
            this.IsChanged = false;
        }
    }
}
