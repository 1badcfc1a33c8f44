/*
 * Edits a single guarantee record in a dialog. CreateNew builds a fresh guarantee from the
 * repository, stamped with the current user, status 1 and the current time, while LoadGuarantee
 * fetches an existing one by GRN. Either must run before any wrapper property is set, because the
 * setters write straight into Guarantee. The wrapper properties read through to the model and
 * raise change notifications. Save checks the five [Required] fields and reports failures through
 * the IDataErrorInfo indexer before asking the same repository to save, and Cancel closes the
 * dialog whose id is in ViewID.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.ComponentModel;
using CommonServiceLocator;

namespace Velvator.ViewModels
{
    public class GuaranteeVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData, IDataErrorInfo
    {
        private readonly IUIViewService _uiService;
        /// <summary>
        /// Failed validation messages keyed by property name. An entry exists only while that
        /// property has at least one failure, so an empty dictionary means the last validation
        /// passed.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();
        private GalaSoft.MvvmLight.Command.RelayCommand _SaveCommand;
        private GalaSoft.MvvmLight.Command.RelayCommand _CancelCommand;

        private Model.GMSGuarantee _Guarantee;
        private Guid _ViewID;
        /// <summary>
        /// The guarantee being edited comes from this repository instance, and Save goes back
        /// through the same instance.
        /// </summary>
        private GuaranteeRepository _repository = new GuaranteeRepository();
        private string _viewTitle = "";

        public GuaranteeVM()
        {
            InitializeCommands();
            // Resolved once from the global service locator; used only by Cancel to close the
            // dialog.
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            ViewTitle = "Garancija";
        }

        #region Properties

        public RelayCommand SaveCommand
        {
            get { return _SaveCommand; }
            set { _SaveCommand = value; }
        }

        public RelayCommand CancelCommand
        {
            get { return _CancelCommand; }
            set { _CancelCommand = value; }
        }

        public string ViewTitle
        {
            get
            {
                return _viewTitle;
            }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        /// <summary>
        /// Always true, so SaveCommand is never disabled; the real checks happen inside Save
        /// through ValidateData.
        /// </summary>
        public bool CanSave
        {
            get { return true; }
        }

        /// <summary>
        /// Assigning here raises no PropertyChanged, so the bound wrapper properties below do not
        /// refresh just because a guarantee was loaded or created.
        /// </summary>
        public GMSGuarantee Guarantee
        {
            get { return _Guarantee; }
            set { _Guarantee = value; }
        }

        /// <summary>
        /// Wrapper pattern shared by the fields below: the getter yields "" while no guarantee is
        /// loaded. [Required] with AllowEmptyStrings false is read by ValidateProperty through
        /// Validator, so null, "" or whitespace-only values fail.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage="GRN je obavezan!")]
        public string GRN
        {
            get { return Guarantee == null ? "" : Guarantee.GRN; }
            set { Guarantee.GRN = value; RaisePropertyChanged("GRN"); }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Primarni pristupni kod je obavezan!")]
        public string ACodePrim
        {
            get { return Guarantee == null ? "" : Guarantee.ACodePrim; }
            set { Guarantee.ACodePrim = value; RaisePropertyChanged("ACodePrim"); }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Tip garancije je obavezan!")]
        public string GType
        {
            get { return Guarantee == null ? "" : Guarantee.GType; }
            set { Guarantee.GType = value; RaisePropertyChanged("GType"); }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Režim garancije je obavezan!")]
        public string GRegime
        {
            get { return Guarantee == null ? "" : Guarantee.GRegime; }
            set { Guarantee.GRegime = value; RaisePropertyChanged("GRegime"); }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Carinska ispostava izdavanja je obavezan podatak!")]
        public string COGuarantee
        {
            get { return Guarantee == null ? "" : Guarantee.COGuarantee; }
            set { Guarantee.COGuarantee = value; RaisePropertyChanged("COGuarantee"); }
        }

        /// <summary>
        /// No validation attribute, and ValidateData does not check it, so a description may be
        /// left empty.
        /// </summary>
        public string Descr
        {
            get { return Guarantee == null ? "" : Guarantee.Descr; }
            set { Guarantee.Descr = value; RaisePropertyChanged("Descr"); }
        }

        /// <summary>
        /// The model stores an integer status. 0 reads as false and any other value as true, and
        /// the setter writes back 1 or 0. For example, a stored 2 reads true and would be saved as
        /// 1. ValidateData does not check this property.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Status je obavezan podatak!")]
        public bool StatusID
        {
            get { return Guarantee == null ? 0 == 1 : Guarantee.StatusID == 0 ? false : true; }
            set { Guarantee.StatusID = value ? 1 : 0; RaisePropertyChanged("StatusID"); }
        }

        #endregion

        #region Initializations

        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(Save, () => CanSave);
            CancelCommand = new RelayCommand(Cancel);
        }

        #endregion

        public void CreateNew()
        {
            CreateNewGuarantee();
        }

        public void LoadGuarantee(string grn)
        {
            Guarantee = _repository.GetGuaranteeFull(grn);
        }

        /// <summary>
        /// Status 1 makes StatusID read true for a new record. This needs
        /// ApplicationContext.Current.User to be set before it is called.
        /// </summary>
        private void CreateNewGuarantee()
        {
            Guarantee = _repository.CreateNew();
            Guarantee.EmpID = ApplicationContext.Current.User.EmpID;
            Guarantee.StatusID = 1;
            Guarantee.StatusDT = DateTime.Now;
        }

        /// <summary>
        /// When validation fails, it returns without saving and without a message box; the errors
        /// surface through the bindings. Repository exceptions are shown to the user and the dialog
        /// stays open.
        /// </summary>
        private void Save()
        {
            try
            {
                if(!ValidateData()) return;

                _repository.Save(false);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private bool ValidateData()
        {
            ValidateProperty(GRN, "GRN");
            ValidateProperty(ACodePrim, "ACodePrim");
            ValidateProperty(GType, "GType");
            ValidateProperty(GRegime, "GRegime");
            ValidateProperty(COGuarantee, "COGuarantee");
            // An empty property name signals that every property changed, so WPF re-queries the
            // indexer for each binding and shows or clears the error displays.
            RaisePropertyChanged("");

            return _validationErrors.Count == 0;
        }

        private void ValidateProperty(object value, string propertyName)
        {
            // Dropping the old entry first lets a field that is now valid clear its error, and
            // keeps the Add below from throwing on a duplicate key.
            if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> validationResults = new List<ValidationResult>();
            // MemberName selects which property's attributes Validator checks, while the value
            // checked is the one passed in, not read back by reflection.
            var context = new ValidationContext(this, null, null) { MemberName = propertyName };
            if (!Validator.TryValidateProperty(value, context, validationResults))
            {
                _validationErrors.Add(propertyName, new List<string>());
                foreach (var validationResult in validationResults)
                {
                    _validationErrors[propertyName].Add(validationResult.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Closes the dialog without reverting anything already written into Guarantee. ViewID must
        /// have been set by whoever opened the dialog.
        /// </summary>
        private void Cancel()
        {
            _uiService.CloseDialogView(ViewID);
        }

        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion

        #region IViewEditManagementViewModel Members

        public event System.EventHandler EndEdit;

        #endregion

        #region IViewIdData Members

        public Guid ViewID
        {
            get { return _ViewID; }
            set { _ViewID = value; }
        }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Null means there is no object-level error; only per-property messages are reported.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // Returns null for an empty name or for a property with no recorded failures,
                // which WPF treats as valid.
                return string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName) ? null : ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }

        #region Helpers

        /// <summary>
        /// Joins the messages with CRLF and trims the trailing separator, e.g. ["A","B"] gives
        /// "A\r\nB". TrimEnd strips any trailing \r or \n characters, including any at the end of
        /// the last message itself.
        /// </summary>
        string ExtractErrorMessages(ICollection<string> messages)
        {
            string result = "";
            foreach (var error in messages)
            {
                result = result + error + "\r\n";
            }
            return result.TrimEnd("\r\n".ToCharArray());
        }

        #endregion

        #endregion

    }
}
