/*
 * Holds the setup step where the user enters an organisational unit's ID, name and city. When the
 * view loads, the three values are read on the UI dispatcher from the application settings rows
 * keyed OU0001, OU0002 and OU0003. Save checks the three properties against their data-annotation
 * attributes and writes them back to those rows. It then copies the stored values into the shared
 * ApplicationContext.Current.OrgUnitData and enables NextCommand. Next moves the main content
 * region to the user setup view, and validation errors are kept per property and exposed to
 * bindings through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using Velvator.Shared;
using Velvator.Data;

namespace Velvator.ViewModels
{
    /// <summary>
    /// With the Shared creation policy, MEF gives one instance per container, so the entered values
    /// and the error state persist across imports of this export.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("OrgUnitSetupVM", typeof(ViewModelBase))]
    public class OrgUnitSetupVM : ViewModelBase, IDataErrorInfo
    {
        #region Private Members
        private IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// Maps a property name to its error messages. A key is present only while that property
        /// has at least one failure, so an empty dictionary means the form is valid.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();

        bool _isSettingsAvailable;
        string _ouID;
        string _ouName;
        string _ouCity;

        bool _canShowNext;

        #endregion

        #region Constructor

        [ImportingConstructor]
        public OrgUnitSetupVM(IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // NextCommand must exist before CanShowNext is ever set, because that setter calls
            // NextCommand.RaiseCanExecuteChanged.
            InitializeCommands();

            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
        }
        #endregion


        #region Commands
        public RelayCommand SaveCommand { get; set; }

        public RelayCommand NextCommand { get; set; }

        public RelayCommand ViewLoadedCommand { get; set; }

        #endregion

        #region Public Members

        public bool IsSettingsAvailable
        {
            get { return _isSettingsAvailable; }
            set
            {
                _isSettingsAvailable = value;
                RaisePropertyChanged("IsSettingsAvailable");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "ID OJ je obavezan podatak!")]
        [RegularExpression(@"^[0-9A-Z'\s]{3}$", ErrorMessage = "Neispravan format.")]
        public string OUID
        {
            get { return _ouID; }
            set
            {
                _ouID = value;
                RaisePropertyChanged("OUID");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Naziv OJ je obavezan podatak!")]
        public string OUName
        {
            get { return _ouName; }
            set
            {
                _ouName = value;
                RaisePropertyChanged("OUName");
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Mesto OJ je obavezan podatak!")]
        public string OUCity
        {
            get { return _ouCity; }
            set
            {
                _ouCity = value;
                RaisePropertyChanged("OUCity");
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

        #endregion
        #region Private Methods
        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(Save);
            // Next stays disabled until a successful save sets CanShowNext.
            NextCommand = new RelayCommand(Next, () => CanShowNext);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        private void LoadSettings()
        {
            // The read is queued on the UI dispatcher and runs later, so the property setters
            // raise their change notifications on the UI thread.
            DispatcherHelper.UIDispatcher.BeginInvoke((System.Threading.ThreadStart)delegate
            {
                using (var svRepo = new AppSettingsRepository())
                {
                    // Each value comes from the row whose ParameterID equals the key exactly. Any
                    // such key also satisfies the Contains("OU0") filter.
                    OUID = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0001").FirstOrDefault().ParamValue;
                    OUName = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0002").FirstOrDefault().ParamValue;
                    OUCity = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0003").FirstOrDefault().ParamValue;
                }
            });
        }

        //Save Organization Unit data to database
        private void Save()
        {
            // When validation fails, nothing is written. The errors are already visible through
            // the indexer, because ValidateData raised the refresh notification.
            if (!ValidateData())
            {
            }
            else
            {
                try
                {
                    using (var svRepo = new AppSettingsRepository())
                    {
                        var svOUID = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0001").FirstOrDefault();
                        var svOUName = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0002").FirstOrDefault();
                        var svOUCity = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0003").FirstOrDefault();
                        // The new values are assigned to the setting rows loaded from this
                        // repository, and svRepo.Save then persists them.
                        svOUID.ParamValue = OUID;
                        svOUName.ParamValue = OUName;
                        svOUCity.ParamValue = OUCity;
                        // The session context is filled only after Save returns, so a failed save
                        // leaves ApplicationContext.Current.OrgUnitData as it was and CanShowNext false.
                        svRepo.Save();

                        // OrgUnitData is created on the first save, and later saves overwrite its
                        // three fields.
                        if (ApplicationContext.Current.OrgUnitData == null)
                        {
                            ApplicationContext.Current.OrgUnitData = new OUData();
                        }

                        // These values are read back from the repository after saving rather than
                        // copied from the properties.
                        ApplicationContext.Current.OrgUnitData.OUID = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0001").FirstOrDefault().ParamValue;
                        ApplicationContext.Current.OrgUnitData.Name = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0002").FirstOrDefault().ParamValue;
                        ApplicationContext.Current.OrgUnitData.OUPlace = svRepo.All.Where(s => s.ParameterID.Contains("OU0")).Where(c => c.ParameterID == "OU0003").FirstOrDefault().ParamValue;
                    }
                    // This is reached only when the save and the context update both finish
                    // without an exception.
                    CanShowNext = true;
                }
                catch (Exception e)
                {
                    // Any failure is shown in an error dialog, and the entered values stay in
                    // place for another attempt.
                    System.Windows.MessageBox.Show(e.GetInnerExceptionMessage(), "Greška", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }

            }

        }

        //Validate Controls
        private bool ValidateData()
        {
            ValidateProperty(OUID, "OUID");
            ValidateProperty(OUName, "OUName");
            ValidateProperty(OUCity, "OUCity");
            // An empty property name tells WPF bindings that every property changed. They then
            // re-query the IDataErrorInfo indexer and show or clear each error.
            RaisePropertyChanged("");

            return _validationErrors.Count == 0;
        }

        //Validate Controls
        private void ValidateProperty(object value, string propertyName)
        {
            // The old entry is dropped first, so a property that now passes leaves no stale
            // messages and the Add below cannot meet a duplicate key.
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> validationResults = new List<ValidationResult>();
            // MemberName selects which property's attributes Validator checks. The value argument
            // is what gets validated, not a fresh read of the property.
            var validationContext = new ValidationContext(this, null, null) { MemberName = propertyName };

            if (!Validator.TryValidateProperty(value, validationContext, validationResults))
            {
                _validationErrors.Add(propertyName, new List<string>());

                foreach (ValidationResult validationResult in validationResults)
                {
                    _validationErrors[propertyName].Add(validationResult.ErrorMessage);
                }
            }
        }

        private void Next()
        {
            try
            {
                // Navigation uses the relative view name "UserSetupView", and the callback ignores
                // the navigation result.
                _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("UserSetupView", UriKind.Relative), result => { });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Control Event Handlers
        //View Loaded
        private void ViewLoaded()
        {
            try
            {
                LoadSettings();
            }
            catch (Exception)
            {
                return;
            }
        }
        #endregion


        #region IDataErrorInfo Members

        public string Error
        {
            // No object-level error is reported; messages come only per property through the
            // indexer.
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // A null return tells the binding that the property has no error. This covers a
                // blank name and any property that passed its last validation.
                if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName))
                    return null;

                return ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }

        private string ExtractErrorMessages(ICollection<string> messages)
        {
            string errorMessage = "";
            foreach (string message in messages)
            {
                // Messages are joined with CRLF, and TrimEnd then strips trailing CR and LF
                // characters. For example, ["A", "B"] builds "A\r\nB\r\n" and returns "A\r\nB".
                errorMessage = errorMessage + message + "\r\n";
            }
            return errorMessage.TrimEnd("\r\n".ToCharArray());
        }
        #endregion
    }
}
