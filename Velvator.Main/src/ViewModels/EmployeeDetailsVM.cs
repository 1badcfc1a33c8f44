/*
 * Backs the employee details screen: it holds one Employee entity from EmployeeRepository, exposes
 * its fields, user account and roles for binding, and checks them before saving. OnNavigatedTo
 * loads the employee named by an EmpID parameter on the UI dispatcher, or starts a new one when
 * the parameter is absent. Bound edits go straight into the entity; Save runs data-annotation and
 * password-confirmation checks into _validationErrors, which the IDataErrorInfo indexer reports
 * back to the bindings, then writes through the repository. Leaving the screen or starting another
 * record offers to save pending changes and otherwise discards them, deleting a new employee that
 * was never saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows;

using GalaSoft.MvvmLight.Command;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;
using System.ComponentModel.DataAnnotations;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The Shared creation policy makes MEF hand out one instance for every request, so the same
    /// view model is reused on each navigation, and each load or new record must reset Employee,
    /// UserRoles and the validation errors itself.
    /// </summary>
    [Export("EmployeeDetailsVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EmployeeDetailsVM : WorkspaceViewModel, INavigationAware, IViewEditManagementViewModel, IDataErrorInfo
    {
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;

        private string _confirmPassword;
        EmployeeRepository _repository = new EmployeeRepository();
        /// <summary>
        /// Maps a property name to its current error messages. ValidateProperty and
        /// ValidatePasswordConfirm fill it, the IDataErrorInfo indexer reads it, and each load or
        /// new record empties it. An empty map means the last validation passed.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();

        /// <summary>
        /// Save raises this after validation succeeds and before the repository writes, so handlers
        /// run while the changes are still unsaved.
        /// </summary>
        public event EventHandler EndEdit;

        public EmployeeDetailsVM()
        {
            InitializeCommands();

            _regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        #region Commands
        #region SaveCommand
        private RelayCommand _saveCommand;
        public RelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set { _saveCommand = value; }
        }
        #endregion

        #region AddNewCommand
        private RelayCommand _addNewCommand;
        public RelayCommand AddNewCommand
        {
            get { return _addNewCommand; }
            set { _addNewCommand = value; }
        }
        #endregion

        #region BackCommand
        private RelayCommand _backCommand;
        public RelayCommand BackCommand
        {
            get { return _backCommand; }
            set { _backCommand = value; }
        }
        #endregion

        #region AddRoleCommand
        private RelayCommand _addTroleCommand;
        public RelayCommand AddRoleCommand
        {
            get { return _addTroleCommand; }
            set { _addTroleCommand = value; }
        }
        #endregion

        #region DeleteRoleCommand
        private RelayCommand _deleteRoleCommand;
        /// <summary>
        /// Delete Role Command
        /// </summary>
        public RelayCommand DeleteRoleCommand
        {
            get { return _deleteRoleCommand; }
            set { _deleteRoleCommand = value; }
        }
        #endregion

        private void InitializeCommands()
        {
            // Every command except Back is gated by CanSave, and RefreshCommandsCanExecute runs
            // after each load or new record so the gate is read again. Back has no condition, so
            // the user can always leave the screen.
            AddNewCommand = new RelayCommand(AddNew, () => CanSave);
            SaveCommand = new RelayCommand(() => Save(), () => CanSave);
            BackCommand = new RelayCommand(ShowEmployeeList);
            AddRoleCommand = new RelayCommand(AddRole, () => CanSave);
            DeleteRoleCommand = new RelayCommand(DeleteRole, () => CanSave);
        }
        #endregion

        #region Properties
        public bool CanSave
        {
            // Reads the current user's role membership on each call, so the result follows whoever
            // is signed in. AddRole and DeleteRole repeat the same check before acting.
            get { return ApplicationContext.Current.User.IsInRole("0000"); }
        }

        public bool CanEditEmpID
        {
            // True while the employee's identifier is empty. That holds for a freshly created
            // record and, through the getter's fallback, when no employee is loaded. It turns
            // false once an identifier is entered.
            get { return EmpID.Trim() == ""; }
        }

        #region Employee
        /// <summary>
        /// The entity being edited. The bound properties below read and write it directly, so its
        /// change tracking (HasChanges, SetUnchanged) reflects every edit made on screen.
        /// </summary>
        private Employee _employee;
        private Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }
        #endregion

        private UserAccount UserAccount
        {
            get { return Employee != null ? Employee.UserAccount : null; }
        }

        #region FirstName
        [Required(AllowEmptyStrings = false, ErrorMessage = "Ime je obavezan podatak!")]
        public string FirstName
        {
            // The getters fall back to an empty string when no employee is loaded. The setters
            // write to Employee without a check, so they must only run after LoadEmployee or
            // AddNew has set it.
            get { return Employee != null ? Employee.FirstName : ""; }
            set
            {
                Employee.FirstName = value;
                RaisePropertyChanged("FirstName");
            }
        }
        #endregion

        #region LastName
        [Required(AllowEmptyStrings = false, ErrorMessage = "Prezime je obavezan podatak!")]
        public string LastName
        {
            get { return Employee != null ? Employee.LastName : ""; }
            set
            {
                Employee.LastName = value;
                RaisePropertyChanged("LastName");
            }
        }
        #endregion

        #region EmpID
        /// <summary>
        /// Accepts exactly 13 characters, each a digit, an apostrophe or whitespace:
        /// "1234567890123" passes, "12345" fails. An empty value passes the pattern and is caught
        /// by Required instead.
        /// </summary>
        [RegularExpression("^[0-9'\\s]{13}$", ErrorMessage = "Neispravan format. Potrebno je uneti 13 brojeva.")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "JMBG je obavezan podatak!")]
        public string EmpID
        {
            get { return Employee != null ? Employee.EmpID : ""; }
            set
            {
                Employee.EmpID = value;
                RaisePropertyChanged("EmpID");
            }
        }
        #endregion

        #region CRNo
        public string CRNo
        {
            get { return Employee != null ? Employee.CRNo : ""; }
            set
            {
                Employee.CRNo = value;
                RaisePropertyChanged("CRNo");
            }
        }
        #endregion

        #region Username
        [Required(AllowEmptyStrings = false, ErrorMessage = "Korinsičko ime je obavezan podatak!")]
        public string Username
        {
            get { return UserAccount != null ? UserAccount.Usrn : ""; }
            set
            {
                UserAccount.Usrn = value;
                RaisePropertyChanged("Username");
            }
        }
        #endregion

        #region Password
        [Required(AllowEmptyStrings = false, ErrorMessage = "Lozinka je obavezan podatak!")]
        public string Password
        {
            get { return UserAccount != null ? UserAccount.Pwd : ""; }
            set
            {
                UserAccount.Pwd = value;
                RaisePropertyChanged("Password");
            }
        }
        #endregion

        #region ConfirmPassword
        /// <summary>
        /// Held on the view model rather than on the entity, so it is never saved.
        /// ValidatePasswordConfirm compares it with Password.
        /// </summary>
        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set
            {
                _confirmPassword = value;
                RaisePropertyChanged("ConfirmPassword");
            }
        }
        #endregion

        #region UserRoles
        /// <summary>
        /// A view over Employee.UserRoles that is rebuilt whenever Employee is replaced. Its
        /// CurrentItem is the role DeleteRole removes.
        /// </summary>
        private ListCollectionView _userRoles;
        public ListCollectionView UserRoles
        {
            get { return _userRoles; }
            set { _userRoles = value; }
        }
        #endregion
        #endregion

        #region HelperMethdos
        private void AddRole()
        {
            try
            {
                if (!CanSave)
                    return;

                // The new role takes the employee's identifier and stays in the entity's
                // collection until Save writes it.
                UserRole newUserRole = new UserRole()
                {
                    EmpID = Employee.EmpID
                };

                Employee.UserRoles.Add(newUserRole);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void DeleteRole()
        {
            try
            {
                if (!CanSave)
                    return;

                // A null CurrentItem means no role is selected in the view.
                if (UserRoles.CurrentItem == null)
                {
                    MessageBox.Show("Niste označili ulogu korisnika koju brišete!", "Upozorenje",
                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                if (MessageBox.Show("Da li sigurni da brišete ulogu?", "Potvrdi",
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Removing through the view removes the role from Employee.UserRoles. The save
                    // right after stores the deletion immediately, unlike AddRole, and does not
                    // run ValidateData.
                    UserRoles.Remove(UserRoles.CurrentItem);

                    _repository.Save();
                    RefreshAllFields();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void LoadEmployee(string empID)
        {
            UiServices.SetBusyState();
            try
            {
                // Background priority defers the load until higher-priority dispatcher work has
                // run, so the busy state can show first. The outer try/catch covers the scheduling,
                // the inner one the exceptions raised inside the delegate.
                System.Windows.Threading.Dispatcher uiDispatcher = GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher;

                uiDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                        Employee = _repository.GetEmployeeFull(empID);
                        UserRoles = new ListCollectionView(Employee.UserRoles);

                        // Marks the freshly loaded entity as unchanged, so ShowEmployeeList and
                        // AddNew do not prompt to save data the user never touched. Clearing the
                        // errors drops messages left over from the previous employee on this
                        // shared instance.
                        Employee.SetUnchanged();
                        _validationErrors.Clear();

                        RefreshAllFields();
                        RefreshCommandsCanExecute();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
        }
        private void ShowEmployeeList()
        {
            // Declining to save removes an employee that was only added, never saved, and drops
            // the edits of a stored one with the context. A failed save returns early and keeps
            // the user on this screen.
            if (Employee.HasChanges())
            {
                if (MessageBox.Show("Da li želite da snimite napravljene izmene?", "Potvrdi",
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (!Save()) { return; }
                }
                else if (_repository.IsAdded(Employee))
                {
                    _repository.DeleteEmployee(Employee);
                    Employee = null;
                }
                else
                {
                    _repository.RefreshContext();
                }
            }
            else
            {
                // Even with no changes, an employee that was only added is deleted from the
                // repository, so an untouched blank record is not kept.
                if (_repository.IsAdded(Employee))
                {
                    _repository.DeleteEmployee(Employee);
                    Employee = null;
                }
            }

            // Navigation to the list happens on every path except a failed save, and the callback
            // ignores the navigation result.
            _regionManager.RequestNavigate(RegionNames.EmployeeContentRegion, new System.Uri("EmployeeListView",
                UriKind.Relative), result => { });
        }

        private void AddNew()
        {
            try
            {
                // An added employee that still lacks an identifier is deleted before any prompt,
                // so its other edits are dropped without asking. Employee becomes null, and the
                // change check below is skipped.
                if (Employee != null && Employee.EmpID.Trim() == "")
                {
                    if (_repository.IsAdded(Employee))
                    {
                        _repository.DeleteEmployee(Employee);
                        Employee = null;
                    }
                }

                // Otherwise the same save-or-discard choice as in ShowEmployeeList applies. A
                // failed save leaves the current record in place and creates nothing.
                if (Employee != null && Employee.HasChanges())
                {
                    if (MessageBox.Show("Da li želite da snimite napravljene izmene?", "Potvrdi",
                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        if (!Save()) { return; }
                    }
                    else
                    {
                        if (_repository.IsAdded(Employee))
                        {
                            _repository.DeleteEmployee(Employee);
                            Employee = null;
                        }
                        else
                        {
                            _repository.RefreshContext();
                        }
                    }
                }

                // The new entity gets a fresh role view and an empty error map, and then the
                // fields and command states are refreshed.
                Employee = _repository.CreateEmployee();
                UserRoles = new ListCollectionView(Employee.UserRoles);
                _validationErrors.Clear();

                RefreshAllFields();
                RefreshCommandsCanExecute();
            }
            catch (Exception ex)
            {
                string message = ex.GetInnerExceptionMessage();
                MessageBox.Show(message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private bool Save()
        {
            try
            {
                // A validation failure returns false without a message box, because the errors
                // reach the user through the IDataErrorInfo indexer. Callers that get false stay
                // on the current record.
                if (!ValidateData())
                    return false;

                if (this.EndEdit != null)
                {
                    EndEdit(this, EventArgs.Empty);
                }

                _repository.Save();

                RefreshAllFields();
                return true;
            }
            catch (Exception ex)
            {
                string message = ex.GetInnerExceptionMessage();
                MessageBox.Show(message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        private bool ValidateData()
        {
            // Every check runs before the count is read, so all failing fields are reported at
            // once instead of stopping at the first one.
            ValidateProperty(FirstName, "FirstName");
            ValidateProperty(LastName, "LastName");
            ValidateProperty(EmpID, "EmpID");
            ValidateProperty(Username, "Username");
            ValidateProperty(Password, "Password");
            ValidatePasswordConfirm();

            // An empty property name tells WPF bindings that all properties changed, so they query
            // the indexer again and show or clear each error.
            RaisePropertyChanged("");
            return _validationErrors.Count == 0;
        }
        private void ValidateProperty(object value, string propertyName)
        {
            // The old entry is removed first, so a field that now passes loses its stale messages.
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> results = new List<ValidationResult>();
            ValidationContext context = new ValidationContext(this, null, null) { MemberName = propertyName };

            // Validator reads the data-annotation attributes on the property named by MemberName
            // and checks the passed value against them. Each failed attribute adds one message, so
            // an EmpID of "12" yields one message, from the pattern.
            if (!Validator.TryValidateProperty(value, context, results))
            {
                _validationErrors.Add(propertyName, new List<string>());
                foreach (var item in results)
                {
                    _validationErrors[propertyName].Add(item.ErrorMessage);
                }
            }
        }
        private void ValidatePasswordConfirm()
        {
            string propertyName = "ConfirmPassword";
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            // Ordinal, case-sensitive comparison: "Abc" and "abc" differ and produce the error.
            if (Password != ConfirmPassword)
            {
                _validationErrors.Add(propertyName, new List<string>());
                _validationErrors[propertyName].Add("Lozinka i potvrda lozinke se ne slažu!");
            }
        }

        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            get { throw new System.NotImplementedException(); }
        }

        public string this[string propertyName]
        {
            get
            {
                // Returns null for an empty name or for a property without errors, which WPF
                // treats as valid.
                if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName))
                    return null;
                else
                    return ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }
        /// <summary>
        /// Joins the messages with CRLF and trims the end: ["A", "B"] becomes "A\r\nB\r\n" and then
        /// "A\r\nB". TrimEnd strips every trailing CR or LF character, not only the last separator.
        /// </summary>
        private string ExtractErrorMessages(ICollection<string> messages)
        {
            string erro = "";

            foreach (var errMessage in messages)
            {
                erro += errMessage + "\r\n";
            }

            return erro.TrimEnd("\r\n".ToCharArray());
        }
        #endregion

        #region INavigationAware Members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Prism reuses this instance for a request only when its URI equals the relative
            // "EmployeeDetailsView" exactly.
            return navigationContext.Uri == new System.Uri("EmployeeDetailsView",
                UriKind.Relative);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Uri.OriginalString.Contains("EmployeeDetailsView"))
            {
                // When no EmpID parameter is present, FirstOrDefault yields a default pair whose
                // Value is null, which sends control to AddNew.
                string empID = navigationContext.Parameters.FirstOrDefault(p => p.Key == "EmpID").Value;
                if (empID != null)
                {
                    LoadEmployee(empID);
                }
                else
                {
                    AddNew();
                }
            }
        }

        #endregion
    }
}
