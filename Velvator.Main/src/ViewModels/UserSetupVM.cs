/*
 * Drives the first-run administrator setup screen. When its view loads, it looks up an existing
 * admin employee: if one is found, it fills the form and enables moving on; if not, it enables
 * saving a new one. Save checks the data-annotation rules and the password match, collecting
 * failures in a per-property error dictionary that WPF reads back through the IDataErrorInfo
 * indexer. Only a clean pass writes a new employee with its account and one role. The CanSave and
 * CanShowNext flags back the guards of SaveCommand and NextCommand, and Next navigates the main
 * region to the activation view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace Velvator.ViewModels
{
    [Export("UserSetupVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UserSetupVM : ViewModelBase, IViewEditManagementViewModel, IDataErrorInfo
    {
        #region Members

        private IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private bool _isSettingsAvailable;
        private string _firstName;
        private string _lastName;
        private string _empID;
        private string _crNo;
        private string _username;
        private string _password;
        private string _confirmPassword;
        private bool _canShowNext;
        private bool _canSave;
        /// <summary>
        /// Maps a property name to its current error messages, and a key exists only while that
        /// property failed its last check. It is filled only by ValidateData and not by the
        /// setters, so editing a field does not clear its error until the next Save.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();

        #endregion Members

        #region Constructor

        [ImportingConstructor]
        public UserSetupVM(IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // Commands are created first because the CanShowNext and CanSave setters call
            // RaiseCanExecuteChanged on them, and setting either flag before this would hit a null
            // command.
            InitializeCommands();
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
        }

        #endregion Constructor

        #region Commands

        public RelayCommand SaveCommand { get; set; }
        public RelayCommand AttachDBCommand { get; set; }
        public RelayCommand NextCommand { get; set; }
        public RelayCommand ViewLoadedCommand { get; set; }

        #endregion Commands

        #region Properties

        public bool IsSettingsAvailable
        {
            get { return _isSettingsAvailable; }
            set
            {
                _isSettingsAvailable = value;
                RaisePropertyChanged("IsSettingsAvailable");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Ime je obavezan podatak!")]
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                RaisePropertyChanged("FirstName");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Prezime je obavezan podatak!")]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged("LastName");
            }
        }

        /// <summary>
        /// The pattern demands exactly 13 characters, each a digit, an apostrophe or whitespace:
        /// "0101990710012" passes, while a 12-digit value gets the format message.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "JMBG je obavezan podatak!")]
        [RegularExpression("^[0-9'\\s]{13}$", ErrorMessage = "Neispravan format. Potrebno je uneti 13 brojeva.")]
        public string EmpID
        {
            get { return _empID; }
            set
            {
                _empID = value;
                RaisePropertyChanged("EmpID");
            }
        }

        public string CRNo
        {
            get { return _crNo; }
            set
            {
                _crNo = value;
                RaisePropertyChanged("CRNo");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Korinsičko ime je obavezan podatak!")]
        public string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                RaisePropertyChanged("Username");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Lozinka je obavezan podatak!")]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }

        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set
            {
                _confirmPassword = value;
                RaisePropertyChanged("ConfirmPassword");
            }
        }

        public bool CanShowNext
        {
            get { return _canShowNext; }
            set
            {
                _canShowNext = value;
                RaisePropertyChanged("CanShowNext");
                // The command re-reads its guard only when told to.
                NextCommand.RaiseCanExecuteChanged();
            }
        }

        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                _canSave = value;
                RaisePropertyChanged("CanSave");
                // The command re-reads its guard only when told to.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// InitializeCommands
        /// </summary>
        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(Save, () => CanSave);
            NextCommand = new RelayCommand(Next, () => CanShowNext);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        /// <summary>
        /// LoadSettings
        /// </summary>
        private void LoadSettings()
        {
            using (EmployeeRepository repository = new EmployeeRepository())
            {
                Employee admin = repository.GetAdmin();

                // The stored admin decides the screen's mode. If one is found, the form shows its
                // data (the password is not loaded), Next opens and Save closes. If none is found,
                // only Save opens and Next keeps its default false.
                if (admin != null)
                {
                    EmpID = admin.EmpID;
                    FirstName = admin.FirstName;
                    LastName = admin.LastName;
                    CRNo = admin.CRNo;
                    Username = admin.UserAccount.Usrn;

                    CanShowNext = true;
                    CanSave = false;
                }
                else
                {
                    CanSave = true;
                }
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        private void Save()
        {
            try
            {
                // A failed check returns quietly and the flags stay as they were, so Save remains
                // available; the messages reach the user through the bound indexer.
                if (!ValidateData()) return;
                // EndEdit is raised before anything is written, so listeners hear of it even when
                // the repository then throws.
                OnEndEdit();

                using (EmployeeRepository repository = new EmployeeRepository())
                {
                    // The new employee's UserAccount and UserRoles are used as they come from the
                    // repository, and the account repeats the employee's EmpID.
                    Employee employee = repository.CreateEmployee();
                    employee.EmpID = EmpID;
                    employee.FirstName = FirstName;
                    employee.LastName = LastName;
                    employee.CRNo = CRNo;

                    employee.UserAccount.EmpID = employee.EmpID;
                    employee.UserAccount.Usrn = Username;
                    employee.UserAccount.Pwd = Password;

                    // Gives the new employee one active role, stamped with the local time of
                    // saving.
                    employee.UserRoles.Add(new UserRole() { RoleID = "0000", EnableDate = DateTime.Now, RoleStatus = (byte)ListItemStatus.Active });

                    repository.Save();
                }

                // The screen switches modes only after a successful write, matching what
                // LoadSettings sets when an admin already exists.
                CanShowNext = true;
                CanSave = false;
            }
            catch (Exception excp)
            {
                // Any failure in the block shows its innermost message and leaves both flags
                // untouched.
                MessageBox.Show(excp.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// ValidateData
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // Every rule runs even after an earlier one fails, so all fields get their messages at
            // once. ConfirmPassword carries no attribute and is checked by hand.
            ValidateProperty(this.FirstName, "FirstName");
            ValidateProperty(this.LastName, "LastName");
            ValidateProperty(this.EmpID, "EmpID");
            ValidateProperty(this.Username, "Username");
            ValidateProperty(this.Password, "Password");
            ValidatePasswordConfirm();
            // Tells bindings that properties changed so they re-query the indexer and show or
            // clear the new errors.
            RaisePropertyChanged("");

            // The result is true only when no property kept an entry: a single mismatched
            // confirmation leaves one key and blocks the save.
            return _validationErrors.Count == 0;
        }

        /// <summary>
        /// ValidateProperty
        /// </summary>
        /// <param name="value"></param>
        /// <param name="propertyName"></param>
        private void ValidateProperty(object value, string propertyName)
        {
            // Dropping the old entry first means a property that now passes ends with no key at
            // all, which the indexer and ValidateData read as valid.
            if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> results = new List<ValidationResult>();

            // The context names this object and the member, so the validator applies that
            // property's attributes to the value passed in.
            ValidationContext context = new ValidationContext(this, null, null);
            context.MemberName = propertyName;

            if (!Validator.TryValidateProperty(value, context, results))
            {
                _validationErrors.Add(propertyName, new List<string>());

                foreach (ValidationResult validationResult in results)
                {
                    _validationErrors[propertyName].Add(validationResult.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// ValidatePasswordConfirm
        /// </summary>
        private void ValidatePasswordConfirm()
        {
            string propertyName = "ConfirmPassword";
            if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);

            // Strings compare by value and two nulls count as equal, which leaves an empty
            // password to the Required rule on Password.
            if (this.Password != this.ConfirmPassword)
            {
                _validationErrors.Add(propertyName, new List<string>());
                _validationErrors[propertyName].Add("Lozinka i potvrda lozinke se ne slažu!");
            }
        }

        /// <summary>
        /// Next
        /// </summary>
        private void Next()
        {
            _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("ActivationView", UriKind.Relative), (result) => { });
        }

        /// <summary>
        /// ViewLoaded
        /// </summary>
        private void ViewLoaded()
        {
            LoadSettings();
        }

        #endregion Methods

        #region IDataErrorInfo Members

        public string Error
        {
            // No object-level error is reported; all errors are kept per property.
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // For WPF, null means no error, so a property without an entry, or a null or empty
                // name, yields null.
                if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName)) return null; else return ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }

        private string ExtractErrorMessages(ICollection<string> messages)
        {
            string errorMessage = "";
            foreach (string message in messages)
            {
                errorMessage += message + "\r\n";
            }

            // Messages are joined one per line, and TrimEnd strips the trailing break: ["a", "b"]
            // builds "a\r\nb\r\n" and returns "a\r\nb". Any \r or \n ending the last message is
            // trimmed too.
            return errorMessage.TrimEnd("\r\n".ToCharArray());
        }

        #endregion  IDataErrorInfo Members

        #region IViewEditManagementViewModel Members

        public event EventHandler EndEdit;
        private void OnEndEdit()
        {
            if (EndEdit != null) EndEdit(this, EventArgs.Empty);
        }

        #endregion IViewEditManagementViewModel Members
    }
}
