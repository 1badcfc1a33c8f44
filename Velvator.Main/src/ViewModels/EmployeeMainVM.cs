/*
 * Edits employee records, with their user accounts and roles, behind a WPF view. LoadEmployees
 * fills a ListCollectionView of employees on the UI dispatcher. Moving its current item first
 * raises CurrentChanging, where unsaved edits are saved or discarded, and then CurrentChanged,
 * which loads the full record through the shared _repository and locks the form. Edit and AddNew
 * unlock the form. Save checks the data-annotated wrapper properties into _validationErrors, which
 * the IDataErrorInfo indexer exposes to bindings, then raises EndEdit and saves the repository.
 * Add, edit and save are allowed only when the logged-in user passes the IsInRole check in
 * CanCahnge.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;

#endregion

namespace Velvator.ViewModels
{
    public class EmployeeMainVM : WorkspaceViewModel, IViewIdData, IViewEditManagementViewModel, IDataErrorInfo
    {
        #region fields

        /// <summary>
        /// Long-lived repository that supplies the Employee being edited and persists it:
        /// GetEmployee, AddNewEmployee, Save, DeleteRole and the discard paths all go through this
        /// one instance.
        /// </summary>
        private EmployeeRepository _repository;

        private bool _isLocked;
        /// <summary>
        /// Raw save flag set by the edit flows; the public CanSave also requires CanCahnge.
        /// </summary>
        private bool _canSave;

        private ListCollectionView _employees;
        private Employee _employee;

        /// <summary>
        /// Held only on the view model, never written to the account; ValidatePasswordConfirm is
        /// its only consumer.
        /// </summary>
        private string _confirmPassword;

        private ListCollectionView _userRoles;

        private string _viewTitle = "";

        /// <summary>
        /// Maps a property name to its error messages. An empty dictionary means the last
        /// validation passed. It is filled by ValidateProperty and ValidatePasswordConfirm, cleared
        /// on load, new and discard, and read by the indexer.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors =
            new Dictionary<string, ICollection<string>>();

        #endregion

        #region ctors

        public EmployeeMainVM()
        {
            InitializeCommands();
            // The list of employees is fetched through a separate short-lived repository in
            // LoadEmployees; this instance serves the single record being edited.
            _repository = new EmployeeRepository();
        }

        #endregion

        #region commands

        public RelayCommand ViewLoadedCommand { get; set; }

        public RelayCommand LoadDataCommand { get; set; }

        public RelayCommand EditCommand { get; set; }

        public RelayCommand AddNewCommand { get; set; }

        public RelayCommand SaveCommand { get; set; }

        public RelayCommand AddRoleCommand { get; set; }

        public RelayCommand DeleteRoleCommand { get; set; }

        #endregion

        #region properties

        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                _isLocked = value;
                RaisePropertyChanged("IsLocked");
            }
        }

        public bool CanEditEmpID
        {
            get
            {
                // True only while the form is unlocked and EmpID is blank or whitespace. A loaded
                // employee whose ID is already set keeps that ID read-only even in edit mode.
                return !IsLocked & EmpID.Trim() == "";
            }
        }

        public bool CanCahnge
        {
            get
            {
                // False when nobody is logged in; otherwise the result of the user's IsInRole
                // check. It gates AddNew, Edit and CanSave.
                return ApplicationContext.Current.User!=null
                               ? ApplicationContext.Current.User.IsInRole("0000")
                               : false;
            }
        }

        public bool CanSave
        {
            // A user failing CanCahnge never sees CanSave true, even after EditEmployee sets the
            // flag.
            get { return _canSave & CanCahnge; }
            set
            {
                _canSave = value;
                RaisePropertyChanged("CanSave");
            }
        }

        #endregion

        #region bindings

        /// <summary>
        /// The CanExecute lambdas read live state. GetEmployee and AddNewEmployee call
        /// RefreshCommandsCanExecute after changing that state so the buttons query them again.
        /// </summary>
        private void InitializeCommands()
        {
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
            LoadDataCommand = new RelayCommand(LoadEmployees);
            AddNewCommand = new RelayCommand(AddNewEmployee,()=>CanCahnge);
            EditCommand = new RelayCommand(EditEmployee,()=>CanCahnge);
            AddRoleCommand = new RelayCommand(AddRole, () => !IsLocked);           
            DeleteRoleCommand = new RelayCommand(DeleteRole, () => !IsLocked);
            // Save returns a bool that callers such as the navigation prompt rely on; the command
            // simply discards it.
            SaveCommand = new RelayCommand(() => Save(), () => CanSave);
        }

        public ListCollectionView Employees
        {
            get { return _employees; }
            set
            {
                _employees = value;
                RaisePropertyChanged("Employees");
            }
        }

        public Employee Employee
        {
            get { return _employee; }
            set
            {
                _employee = value;
                RaisePropertyChanged("Employee");
            }
        }

        /// <summary>
        /// The selected list row, as opposed to Employee, the full record fetched for it. Setting
        /// it moves the view's current item, which runs the CurrentChanging and CurrentChanged
        /// handlers.
        /// </summary>
        public Employee CurrentEmployee
        {
            get { return Employees.CurrentItem as Employee; }
            set { Employees.MoveCurrentTo(value); }
        }

        private UserAccount UserAccount
        {
            // Username and Password depend on this returning null, so they show "" when no
            // employee is loaded.
            get { return Employee != null ? Employee.UserAccount : null; }
        }

        /// <summary>
        /// The wrapper properties read through to Employee and return "" when none is loaded. Their
        /// setters need a loaded Employee, and for Username and Password a UserAccount.
        /// ValidateProperty checks these attributes by member name.
        /// </summary>
        [Required(AllowEmptyStrings=false,ErrorMessage="Ime je obavezan podatak!")]
        public string FirstName
        {
            get { return Employee != null ? Employee.FirstName : ""; }
            set
            {
                Employee.FirstName = value;
                RaisePropertyChanged("FirstName");
            }
        }

        [Required(AllowEmptyStrings=false,ErrorMessage="Prezime je obavezan podatak!")]
        public string LastName
        {
            get { return Employee != null ? Employee.LastName : ""; }
            set
            {
                Employee.LastName = value;
                RaisePropertyChanged("LastName");
            }
        }

        /// <summary>
        /// Requires exactly 13 characters drawn from digits, apostrophe and whitespace. For
        /// example, "1234567890123" passes, while "123" gets the format message.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "JMBG je obavezan podatak!")]
        [RegularExpression(pattern: "^[0-9'\\s]{13}$", ErrorMessage = "Neispravan format. Potrebno je uneti 13 brojeva.")]
        public string EmpID
        {
            get { return Employee != null ? Employee.EmpID : ""; }
            set
            {
                Employee.EmpID = value;
                RaisePropertyChanged("EmpID");
            }
        }

        /// <summary>
        /// Carries no attributes, and ValidateData does not check it.
        /// </summary>
        public string CRNo
        {
            get { return Employee != null ? Employee.CRNo : ""; }
            set
            {
                Employee.CRNo = value;
                RaisePropertyChanged("CRNo");
            }
        }

        [Required(AllowEmptyStrings=false,ErrorMessage="Korinsičko ime je obavezan podatak!")]
        public string Username
        {
            get { return UserAccount != null ? UserAccount.Usrn : ""; }
            set
            {
                UserAccount.Usrn = value;
                RaisePropertyChanged("Username");
            }
        }

        [Required(AllowEmptyStrings=false,ErrorMessage="Lozinka je obavezan podatak!")]
        public string Password
        {
            get { return UserAccount != null ? UserAccount.Pwd : ""; }
            set
            {
                UserAccount.Pwd = value;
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

        public ListCollectionView UserRoles
        {
            get { return _userRoles; }
            set
            {
                _userRoles = value;
                RaisePropertyChanged("UserRoles");
            }
        }

        #endregion

        #region methods

        private void LoadEmployees()
        {
            // The list is remembered by position, not by item, so a reload reselects the same row
            // index rather than the same employee.
            UiServices.SetBusyState();

            try
            {
                var currentIndex = 0;
                if (Employees != null) currentIndex = Employees.CurrentPosition;

                // Queued on the UI dispatcher at Background priority, so this work runs after the
                // current call returns.
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(delegate
                {
                    try
                    {
                        // A short-lived repository is used only to read the list and is disposed
                        // straight away.
                        using (var client = new EmployeeRepository())
                        { Employees = new ListCollectionView(client.GetEmployees()); }
                        Employees.CurrentChanging += Employees_CurrentChanging;
                        Employees.CurrentChanged += Employees_CurrentChanged;

                        // Restores the selection. A new view starts on its first row. An empty
                        // list, or an old index beyond Count, moves to the last row. If the view
                        // already sits at the old index, for example 0, no CurrentChanged fires,
                        // so GetEmployee is called directly. Otherwise, for example an old index
                        // of 3 with 10 rows, the move fires the handlers, which load that
                        // employee.
                        if (Employees.Count == 0 || currentIndex > Employees.Count)
                            Employees.MoveCurrentToLast();
                        else if (Employees.CurrentPosition == currentIndex)
                            GetEmployee();
                        else
                            Employees.MoveCurrentToPosition(currentIndex);

                        IsLocked = true;
                        CanSave = false;
                    }
                    catch (Exception ex)
                    {
                        // This catch covers failures of the deferred work; the outer one only
                        // covers scheduling it.
                        MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }), DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void GetEmployee()
        {
            // With no selection, Employee becomes null, so every wrapper property shows "".
            if (CurrentEmployee != null)
            {
                Employee = _repository.GetEmployeeFull(CurrentEmployee.EmpID);
                UserRoles = new ListCollectionView(Employee.UserRoles);
                // Sets the freshly loaded record as the baseline that HasChanges is checked
                // against in Employees_CurrentChanging and AddNewEmployee.
                Employee.SetUnchanged();
                _validationErrors.Clear();
                IsLocked = true;
                CanSave = false;
            }
            else
            {
                Employee = null;
            }

            // Wrapper properties read through Employee, so their bindings must be refreshed after
            // it is replaced.
            this.RefreshAllFields();
            this.RefreshCommandsCanExecute();
        }

        private void Employees_CurrentChanging(object sender, CurrentChangingEventArgs e)
        {
            // Runs before the selection moves. Answering Yes saves, and a failed save cancels the
            // move so the user stays on the record with its errors. Answering No drops the
            // Employee, calls RefreshContext on the repository and clears stale errors.
            if (Employee != null && Employee.HasChanges())
            {
                if (MessageBox.Show("Da li želite da snimite napravljene izmene?", "Potvrdi", MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (!Save())
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    Employee = null;
                    _repository.RefreshContext();
                    _validationErrors.Clear();
                }
            }
        }

        private void Employees_CurrentChanged(object sender, EventArgs e)
        {
            // Fires after every successful move, including the ones LoadEmployees makes.
            GetEmployee();
        }

        private void EditEmployee()
        {
            // Only unlocks the form; the record is already loaded by GetEmployee.
            IsLocked = false;
            CanSave = true;
        }

        private void AddNewEmployee()
        {
            try
            {
                // Uses the same save-or-discard prompt as a selection change, applied before a new
                // record replaces the current one.
                if (Employee != null && Employee.HasChanges())
                {
                    if (MessageBox.Show("Da li želite da snimite napravljene izmene?", "Potvrdi", MessageBoxButton.YesNo,
                        MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        if (!Save())
                        {
                            // A failed save aborts the new record, so the pending edits and their
                            // errors remain.
                            return;
                        }
                    }
                    else
                    {
                        _repository.RefreshContext();
                    }
                }

                // The repository supplies the new entity, and the form opens unlocked. The list
                // itself is not touched until a reload.
                Employee = _repository.CreateEmployee();
                UserRoles = new ListCollectionView(Employee.UserRoles);
                IsLocked = false;
                CanSave = true;
                _validationErrors.Clear();

                this.RefreshAllFields();
                this.RefreshCommandsCanExecute();
            }
            catch (Exception ex)
            {
                var message = ex.GetInnerExceptionMessage();
                MessageBox.Show(message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        
        private void AddRole()
        {
            try
            {
                // Rechecked here because the command's CanExecute only tests IsLocked, not the
                // role.
                if (!CanSave) return;
                // The role takes whatever EmpID the employee has at this moment, status 1, and the
                // current time. It stays in memory until Save.
                var newUserRole = new UserRole()
                                      {
                                          EmpID = Employee.EmpID,
                                          RoleStatus = 1,
                                          EnableDate = DateTime.Now
                                      };

                Employee.UserRoles.Add(newUserRole);
                // A new view is assigned so the roles binding receives the added item through
                // PropertyChanged.
                UserRoles = new ListCollectionView(Employee.UserRoles);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void DeleteRole()
        {
            try
            {
                if (!CanSave) return;

                // Nothing is removed unless a role row is selected and the user confirms.
                if (UserRoles.CurrentItem == null)
                {
                    MessageBox.Show("Niste označili ulogu korisnika koju brišete!", "Upozorenje", MessageBoxButton.OK,
                                    MessageBoxImage.Warning);
                }
                else
                {
                    if (MessageBox.Show("Da li sigurni da brišete ulogu?", "Potvrdi",
                                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Employee.UserRoles.Remove(UserRoles.CurrentItem as UserRole);

                        // Unlike AddRole, the removal is saved at once, without ValidateData or
                        // EndEdit.
                        _repository.Save();
                        this.RefreshAllFields();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private bool Save()
        {
            try
            {
                // Invalid data returns false before anything is written. The errors are already
                // published by ValidateData.
                if (!ValidateData()) return false;

                // Listeners of EndEdit run before the repository save.
                if (EndEdit != null)
                    EndEdit(this, EventArgs.Empty);
                
                _repository.Save();
                this.RefreshAllFields();
                return true;
            }
            catch (Exception ex)
            {
                // Shows the innermost exception message, and returns false so callers cancel their
                // navigation or new record.
                var message = ex.GetInnerExceptionMessage();
                MessageBox.Show(message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        private bool ValidateData()
        {
            // Each annotated property is checked again, so errors fixed since the last attempt are
            // cleared. For example, an empty FirstName plus mismatched passwords leaves two keys
            // and the method returns false.
            ValidateProperty(FirstName, "FirstName");
            ValidateProperty(LastName, "LastName");
            ValidateProperty(EmpID, "EmpID");
            ValidateProperty(Username, "Username");
            ValidateProperty(Password, "Password");
            ValidatePasswordConfirm();

            // An empty property name tells WPF that every property changed, so each binding
            // queries the indexer again.
            this.RaisePropertyChanged("");
            return _validationErrors.Count == 0;
        }

        private void ValidateProperty(object value, string propertyName)
        {
            // The old entry is removed first. An entry is added only on failure, so passing
            // properties leave no empty lists.
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> results = new List<ValidationResult>();
            // Validator reads the attributes of the named property on this view model and checks
            // the value that is passed in.
            var context = new ValidationContext(this, null, null) { MemberName = propertyName };
            if (!Validator.TryValidateProperty(value, context, results))
            {
                _validationErrors.Add(propertyName, new List<string>());
                foreach (var result in results)
                {
                    _validationErrors[propertyName].Add(result.ErrorMessage);
                }
            }
        }
        
        private void ValidatePasswordConfirm()
        {
            const string key = "ConfirmPassword";
            if (_validationErrors.ContainsKey(key))
                _validationErrors.Remove(key);

            // Exact ordinal comparison: "abc" against "abd" adds the single mismatch message.
            if (Password != ConfirmPassword)
            {
                _validationErrors.Add(key, new List<string>());
                _validationErrors[key].Add("Lozinka i potvrda lozinke se ne slažu!");
            }
        }
        
        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            // Null because errors are reported per property only.
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // Returning null for an unknown or empty name tells the binding there is no error.
                if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName))
                    return null;

                return ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }

        private string ExtractErrorMessages(ICollection<string> messages)
        {
            // Joins the messages with CRLF, then trims the trailing CR and LF characters. For
            // example, ["a","b"] becomes "a\r\nb".
            string output = "";
            foreach (var msg in messages)
            {
                output += msg + "\r\n";
            }

            return output.TrimEnd("\r\n".ToCharArray());
        }

        #endregion

        public void ViewLoaded()
        {
            // Bound through ViewLoadedCommand, so the first load happens once the view is up.
            LoadEmployees();
        }

        #region IViewIdData Members

        public Guid ViewID { get; set; }

        #endregion

        #region IViewEditManagementViewModel Members

        /// <summary>
        /// Raised by Save after validation passes and before the repository is saved.
        /// </summary>
        public event EventHandler EndEdit;

        #endregion

    }
}
