/*
 * Edits one request for registering secondary access codes. The request is either new, from
 * CreateNew, with a generated ID and defaults, or an existing one loaded in full by LoadRequest.
 * Its access codes are shown through a ListCollectionView that is rebuilt after every add or
 * delete. The Save, add and delete commands run only while the request's status is "000" or "906".
 * Save first checks GRN and PTIN against their data-annotation rules and keeps the messages in a
 * per-property dictionary, which the IDataErrorInfo indexer shows to bindings. It calls the
 * repository only when no messages remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Velvator.Shared;
using CommonServiceLocator;
using Velvator.Model;
using Velvator.Data;
using System.Windows.Data;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections;

namespace Velvator.ViewModels
{
    public class ACRequestVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Resolved from the service locator in the constructor; Cancel uses it to close the dialog
        /// identified by ViewID.
        /// </summary>
        private readonly IUIViewService _uiService;

        public event EventHandler EndEdit;

        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;
        private RelayCommand _addNewAccessCodeCommand;
        private RelayCommand _deleteAccessCodeCommand;

        /// <summary>
        /// Creating, loading, deleting access codes and saving all go through this one repository
        /// instance.
        /// </summary>
        private ACRequestRepository _repository = new ACRequestRepository();

        private GMSACRequest _request;
        private ListCollectionView _accessCodes;
        
        private Guid _viewID;

        private string _viewTitle = "";

        /// <summary>
        /// Maps a property name to its current validation messages; a key exists only while that
        /// property is invalid, so an empty dictionary means the last validation passed.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();

        #endregion

        #region Constructor

        public ACRequestVM()
        {
            InitializeCommands();

            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();

            ViewTitle = "Zahtev za registraciju sekundarnih pristupnih kodova";
        }

        #endregion

        #region Properties

        public RelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set { _saveCommand = value; }
        }

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }

        public RelayCommand AddNewAccessCodeCommand
        {
            get { return _addNewAccessCodeCommand; }
            set { _addNewAccessCodeCommand = value; }
        }

        public RelayCommand DeleteAccessCodeCommand
        {
            get { return _deleteAccessCodeCommand; }
            set { _deleteAccessCodeCommand = value; }
        }


        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        // Da li je Save command izvršiv
        public bool CanSave
        {
            get
            {
                // Allows saving only for status "000", which CreateNew assigns, or "906";
                // ACRequest must already be set by CreateNew or LoadRequest, because it is read
                // here without a null check.
                return (this.ACRequest.StatusID == "000") | (this.ACRequest.StatusID == "906");
            }
        }

        public bool CanAddAccessCode
        {
            get
            {
                return (this.ACRequest.StatusID == "000") | (this.ACRequest.StatusID == "906");
            }
        }

        public bool CanDeleteAccessCode
        {
            get
            {
                return (this.ACRequest.StatusID == "000") | (this.ACRequest.StatusID == "906");
            }
        }

        public GMSACRequest ACRequest
        {
            get { return _request; }
            set { _request = value; }
        }

        public ListCollectionView AccessCodes
        {
            get { return _accessCodes; }
            set { _accessCodes = value; }
        }

        /// <summary>
        /// Required rejects null and, by default, empty strings, so the getter's "" for a missing
        /// request also fails validation.
        /// </summary>
        [Required]
        public string GRN
        {
            get { return (this.ACRequest == null) ? "" : this.ACRequest.GRN; }
            // Writes straight through to the request, so ACRequest must be set before this setter
            // runs.
            set 
            {
                this.ACRequest.GRN = value;
                RaisePropertyChanged("GRN");
            }
        }

        /// <summary>
        /// Accepts 9 to 13 characters drawn from digits, capital letters, apostrophes and
        /// whitespace: "123456789" passes, while "12345678" (too short) or "12345678a" (lowercase)
        /// fails with the format message.
        /// </summary>
        [RegularExpression(@"^[0-9A-Z'\s]{9,13}$", ErrorMessage = "Neispravan format. Podatak dužine od 9 - 13 karaktera")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "PIB je obavezan podatak!")]
        public string PTIN
        {
            get { return (this.ACRequest == null) ? "" : this.ACRequest.PTIN; }
            set
            {
                this.ACRequest.PTIN = value;
                RaisePropertyChanged("PTIN");
            }
        }

        public string AccessCodePrimary
        {
            get { return (this.ACRequest == null) ? "" : this.ACRequest.AccessCodePrimary; }
            set
            {
                this.ACRequest.AccessCodePrimary = value;
                RaisePropertyChanged("AccessCodePrimary");
            }
        }

        public string GuaranteeInvalidCode
        {
            get { return (this.ACRequest == null) ? "" : this.ACRequest.GuaranteeInvalidCode; }
            set
            {
                this.ACRequest.GuaranteeInvalidCode = value;
                RaisePropertyChanged("GuaranteeInvalidCode");
            }
        }
        #endregion

        #region Methods

        private void InitializeCommands()
        {
            // The CanExecute predicates read the request's status each time they are queried
            // rather than capturing it once.
            SaveCommand = new RelayCommand(Save, () => CanSave );
            CancelCommand = new RelayCommand(Cancel);
            AddNewAccessCodeCommand = new RelayCommand(AddNewAccessCode, () => CanAddAccessCode);
            DeleteAccessCodeCommand = new RelayCommand(DeleteAccessCode, () => CanDeleteAccessCode);
        }

        // Kreiranje novog dokumenta - zahteva za registraciju pristupnih kodova
        public void CreateNew()
        {
            CreateNewRequestInternal();
        }

        public void LoadRequest(string requestID)
        {
            // Replaces the request with the repository's full copy and wraps its GMSAccessCodes in
            // a new view; neither setter raises a change notification here.
            this.ACRequest = _repository.GetACRequestFull(requestID);
            this.AccessCodes = new ListCollectionView(this.ACRequest.GMSAccessCodes);
        }

        // Kreiraj novi zahtev za registraciju pristupnih kodova
        private void CreateNewRequestInternal()
        {
            this.ACRequest = _repository.CreateNew();


            // Kreiranje broja dokumenta u formatu 01GMS + DDMMYYHHMMSS
            DateTime dt = DateTime.Now;

            // The ID is "01GMS" plus day, month, two-digit year, hour, minute and second, each two
            // digits, 17 characters in all; a day of 5 becomes "05", and Substring(2, 2) keeps the
            // last two digits of a four-digit year. Two requests created in the same second get
            // the same ID.
            string requestID = "01GMS";

            requestID += dt.Day.ToString().PadLeft(2, '0');
            requestID += dt.Month.ToString().PadLeft(2, '0');
            requestID += dt.Year.ToString().Substring(2, 2);

            requestID += dt.Hour.ToString().PadLeft(2, '0');
            requestID += dt.Minute.ToString().PadLeft(2, '0');
            requestID += dt.Second.ToString().PadLeft(2, '0');

            ACRequest.RequestID = requestID;

            this.ACRequest.EmpID = ApplicationContext.Current.User.EmpID;
            this.ACRequest.StatusID = "000";
            this.ACRequest.StatusDT = DateTime.Now;

            this.ACRequest.GuaranteeInvalid = false;
            this.ACRequest.GuaranteeInvalidCode = "";

            // Defaults PTIN to the tax number of the company in the current application context.
            this.ACRequest.PTIN = ApplicationContext.Current.CompanyData.CompanyTIN;

            // Pronađi trenutno aktivnu garanciju
            GuaranteeViewRepository rep = new GuaranteeViewRepository();

            try
            {
                // Only guarantees with StatusID 1 are considered; when exactly one matches, its
                // GRN and primary code prefill the request, while zero or several matches leave
                // both as the repository created them.
                var gs = rep.GetGuarantees(d => d.StatusID == 1) as List<GMSGuarantee>;

                if (gs.Count == 1)
                {
                    this.ACRequest.GRN = gs.FirstOrDefault().GRN;
                    this.ACRequest.AccessCodePrimary = gs.FirstOrDefault().ACodePrim;
                }
            }
            finally
            {
                // The repository is disposed even when the query throws; the exception itself
                // still reaches CreateNew's caller.
                if (rep != null)
                    rep.Dispose();
            }
         }

        // Dodaj novi sekundarni pristupni kod
        private void AddNewAccessCode()
        {
            try
            {
                // The new code inherits the request's current GRN and is stamped with the current
                // user and time; its other text fields start empty and its status at 0.
                GMSAccessCode ac = new GMSAccessCode
                {
                    GRN = this.GRN,
                    ACodePrim = "",
                    OUID = "",
                    Descr = "",
                    ACodeDT = DateTime.Now,
                    EmpID = ApplicationContext.Current.User.EmpID,
                    StatusID = 0,
                    IRCode = ""
                };

                this.ACRequest.GMSAccessCodes.Add(ac);

                // Dovuci ponovo 
                this.AccessCodes = new ListCollectionView(this.ACRequest.GMSAccessCodes);
                // The view is rebuilt over the updated collection and moved to its last item, so
                // the code just added becomes the current row; the AccessCodes setter raises no
                // notification, so the refresh calls follow.
                this.AccessCodes.MoveCurrentToLast();

                this.RefreshAllFields();
                this.RefreshCommandsCanExecute();

            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box instead of propagating out of the command.
                System.Windows.MessageBox.Show(ex.Message, "Greška", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private void DeleteAccessCode()
        {
            try
            {
                // CurrentItem is the row selected in the view; without one the user is warned and
                // nothing is deleted.
                if (this.AccessCodes.CurrentItem == null)
                {
                    System.Windows.MessageBox.Show("Niste označili pristupni kod koji brišete!", "Upozorenje", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation );
                    return;
                }

                if (System.Windows.MessageBox.Show("Da li sigurni da brišete pristupni kod?", "Potvrdi", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                {
                    // The repository removes the selected code; the view is then rebuilt over
                    // ACRequest.GMSAccessCodes so the list shows the collection as it is after the
                    // deletion.
                    _repository.DeleteAccessCode(this.AccessCodes.CurrentItem as GMSAccessCode);
                    
                    this.AccessCodes = new ListCollectionView(this.ACRequest.GMSAccessCodes);

                    if (this.AccessCodes.CurrentItem == null)
                        this.AccessCodes.MoveCurrentToLast();

                    this.RefreshAllFields();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }

        }


        // Sačuvaj promene ili kreiraj novi zahtev
        private void Save()
        {
            try
            {
                // Invalid input returns without a message box; the errors reach the user through
                // the IDataErrorInfo indexer after ValidateData's change notification.
                if (!ValidateData()) return;
                _repository.Save(false);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }

        }

        // Validate data
		// ValidateData function added in order to use [Required] and [RegularExpression] attributes
        private bool ValidateData()
        {
            ValidateProperty(this.GRN, "GRN");
            ValidateProperty(this.PTIN, "PTIN");

            // An empty property name signals that every property changed, so bindings re-read all
            // values and query the error indexer again.
            this.RaisePropertyChanged("");
            return _validationErrors.Count == 0;
        }

        // Validate a single field. 
        private void ValidateProperty(object value, string propertyName)
        {
            // Old messages are cleared first, so a property that now passes leaves no entry
            // behind.
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> results = new List<ValidationResult>();
            // MemberName tells Validator which property's attributes to check against the value
            // passed in separately.
            ValidationContext context = new ValidationContext(this, null, null) { MemberName = propertyName };

            // if the property is not valid, add an error list
            // for this property
            if (!Validator.TryValidateProperty(value, context, results))
            {
                // Each failing attribute adds one message; the indexer later joins them with
                // newlines.
                _validationErrors.Add(propertyName, new List<string>());

                foreach (ValidationResult valResult in results)
                {
                    _validationErrors[propertyName].Add(valResult.ErrorMessage);
                }
            }
        }

        

        // Zatvaranje prozora
        private void Cancel()
        {
            // Closes the dialog registered under ViewID without saving anything.
            _uiService.CloseDialogView(ViewID);
        }




        public void Dispose()
        {
        }

        #endregion

        #region IViewIDData Members

        public Guid ViewID
        {
            get { return _viewID; }
            set { _viewID = value; }
        }

        #endregion

        #region IDataErrorInfo members

        public string Error
        {
            // Only per-property errors are reported; null means there is no object-level error.
            get { return null; }
        }

        /// <summary>
        /// Bindings call this with a property name; an empty name, or one with no stored errors,
        /// yields null, meaning valid.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName))
                    return null;

                return string.Join(Environment.NewLine, _validationErrors[propertyName]);
            }
        }

        #endregion
    }
}
