/*
 * Backs a company-details setup screen. Six text properties are loaded from and saved to
 * application-settings rows keyed CMP001 through CMP006, and the view reads validation messages
 * through IDataErrorInfo. When ViewLoadedCommand runs, the stored values are copied back onto the
 * properties on the UI dispatcher. SaveCommand checks three annotated properties, writes all six
 * values to the repository, copies them into the shared ApplicationContext company data and then
 * enables NextCommand. NextCommand navigates the main content region to OrgUnitSetupView, so a
 * successful save must happen before moving on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// MEF exports a single shared instance under the contract name CompanySetupVM, typed as
    /// ViewModelBase. Every import gets the same object, so its field values and validation state
    /// persist between visits to the screen.
    /// </summary>
    [Export("CompanySetupVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CompanySetupVM : GalaSoft.MvvmLight.ViewModelBase, IDataErrorInfo
    {  
        #region Private members
        /// <summary>
        /// Holds error messages by property name. A key exists only for a property whose last check
        /// failed, so an empty dictionary means the last ValidateData found no errors. The
        /// IDataErrorInfo indexer reads from here.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new  Dictionary<string, ICollection<string>>();
        #region Data
        #endregion

        private IEventAggregator _eventAggregator = null;
        private readonly Microsoft.Practices.Prism.Regions.IRegionManager _regionManager = null;

        private bool _isSettingsAvailable = false;
        private string _companyName = null;
        private string _companyAddress = null;
        private string _companyTIN = null;
        private string _companyPostCode = null;
        private string _companyCity = null;
        private string _companyCountry = null;
        /// <summary>
        /// Starts false, which keeps NextCommand disabled until Save has succeeded.
        /// </summary>
        private bool _canShowNext = false;
        #endregion

        #region Ctor
        [ImportingConstructor]
        public CompanySetupVM(IEventAggregator eventAggregator, Microsoft.Practices.Prism.Regions.IRegionManager regionManager)
        {
            // The commands are created before the injected services are stored. This works because
            // their delegates use _regionManager only when they are executed.
            this.InitializeCommands();

            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
        }
        #endregion

        #region Commands
        private RelayCommand _saveCommand;
        public RelayCommand SaveCommand
        {
            get { return this._saveCommand; }
            set { this._saveCommand = value; }
        }

        private RelayCommand _attachDBCommand;
        public RelayCommand AttachDBCommand
        {
            get { return this._attachDBCommand; }
            set { this._attachDBCommand = value; }
        }

        private RelayCommand _nextCommand;
        public RelayCommand NextCommand
        {
            get { return this._nextCommand; }
            set { this._nextCommand = value; }
        }

        private RelayCommand _viewLoadedCommand;

        public RelayCommand ViewLoadedCommand
        {
            get { return this._viewLoadedCommand; }
            set { this._viewLoadedCommand = value; }
        }

        #endregion

        #region Public members

        public bool IsSettingsAvailable
        {
            get { return this._isSettingsAvailable; }
            set
            {
                _isSettingsAvailable = value;
                RaisePropertyChanged("IsSettingsAvailable");
            }
        }

        /// <summary>
        /// Required with AllowEmptyStrings set to false rejects null, empty and whitespace-only
        /// names.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = false, ErrorMessage = "Naziv preduzeća je obavezan podatak!")]
        public string CompanyName
        {
            get { return this._companyName; }
            set
            {
                _companyName = value;
                RaisePropertyChanged("CompanyName");
            }
        }

        public string CompanyAddress
        {
            get { return this._companyAddress; }
            set
            {
                _companyAddress = value;
                RaisePropertyChanged("CompanyAddress");
            }
        }

        /// <summary>
        /// An empty TIN yields only the Required message, because RegularExpressionAttribute treats
        /// null and empty values as valid. The pattern accepts 8 to 13 characters drawn from
        /// digits, uppercase letters, apostrophe and whitespace. RS12345678 (10 characters) passes,
        /// rs12345678 fails on its lowercase letters, and 1234567 fails as too short.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = false, ErrorMessage = "PIB je obavezan podatak!")]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[0-9A-Z'\\s]{8,13}$", ErrorMessage = "Neispravan format. Podatak dužine od 9 - 13 karaktera")]
        public string CompanyTIN
        {
            get { return this._companyTIN; }
            set
            {
                _companyTIN = value;
                RaisePropertyChanged("CompanyTIN");
            }
        }

        public string CompanyPostCode
        {
            get { return this._companyPostCode; }
            set
            {
                _companyPostCode = value;
                RaisePropertyChanged("CompanyPostCode");
            }
        }

        public string CompanyCity
        {
            get { return this._companyCity; }
            set
            {
                _companyCity = value;
                RaisePropertyChanged("CompanyCity");
            }
        }

        /// <summary>
        /// Needs exactly two characters from uppercase letters, apostrophe or whitespace: RS
        /// passes, while rs and SRB fail.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = false, ErrorMessage = "Obavezan podatak!")]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z'\\s]{2}$", ErrorMessage = "Neispravan format. Šifra zemlje ima dva karaktera.")]
        public string CompanyCountry
        {
            get { return this._companyCountry; }
            set
            {
                _companyCountry = value;
                RaisePropertyChanged("CompanyCountry");
            }
        }

        public bool CanShowNext
        {
            get
            {
                return _canShowNext;
            }
            set
            {
                _canShowNext = value;
                RaisePropertyChanged("CanShowNext");
                // The command re-reads its guard only when told to.
                NextCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Private methods
        private void InitializeCommands()
        {
            // Commands
            SaveCommand = new RelayCommand(Save);
            // The guard reads CanShowNext, so Next becomes enabled only after the CanShowNext
            // setter stores true and notifies the command.
            NextCommand = new RelayCommand(Next, () => CanShowNext);

            ViewLoadedCommand = new RelayCommand(ViewLoaded);
            
        }

        private void LoadSettings()
        {
            this.LoadCompanyData();
        }
        
        /// <summary>
        /// Runs asynchronously: BeginInvoke queues the work on the UI dispatcher and returns at
        /// once. Callers therefore see the properties change later, and the setters raise their
        /// notifications on the UI thread. DispatcherHelper must have been initialized, or
        /// UIDispatcher will not be set.
        /// </summary>
        private void LoadCompanyData()
        {
            GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(delegate()
            {
                using (Velvator.Data.AppSettingsRepository rep = new Velvator.Data.AppSettingsRepository())
                {                    
                    // Each setting is picked by its exact ParameterID. The Contains filter is
                    // applied again for every value, and any row with an exact CMP key passes it
                    // anyway. If a key's row is absent, FirstOrDefault yields null and reading
                    // ParamValue throws, which ends the load before the later properties are set.
                    var query1 = rep.All.Where(s => s.ParameterID.Contains("CMP"));
                    CompanyName = query1.FirstOrDefault(c => c.ParameterID == "CMP001").ParamValue;

                    var query2 = rep.All.Where(s => s.ParameterID.Contains("CMP"));
                    CompanyAddress = query2.FirstOrDefault(c => c.ParameterID == "CMP002").ParamValue;

                    var query3 = rep.All.Where(s => s.ParameterID.Contains("CMP"));
                    CompanyTIN = query3.FirstOrDefault(c => c.ParameterID == "CMP003").ParamValue;

                    var query4 = rep.All.Where(s => s.ParameterID.Contains("CMP"));
                    CompanyPostCode = query4.FirstOrDefault(c => c.ParameterID == "CMP004").ParamValue;

                    var query5 = rep.All.Where(s => s.ParameterID.Contains("CMP"));
                    CompanyCity = query5.FirstOrDefault(c => c.ParameterID == "CMP005").ParamValue;

                    var query6 = rep.All.Where(s => s.ParameterID.Contains("CMP"));
                    CompanyCountry = query6.FirstOrDefault(c => c.ParameterID == "CMP006").ParamValue;
                }
            }));
        }

        /// <summary>
        /// Nothing is written unless ValidateData passes. A failed check leaves CanShowNext
        /// unchanged and only refreshes the error display.
        /// </summary>
        private void Save()
        {
           try
            {
                if (ValidateData())
                {
                    using (Velvator.Data.AppSettingsRepository repo = new Velvator.Data.AppSettingsRepository())
                    {
                        // Assigns onto the entities returned by the repository query, and
                        // repo.Save then persists them. A missing CMP row throws here, before
                        // repo.Save runs, and the catch reports it.
                        var query1 = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        query1.FirstOrDefault(c => c.ParameterID == "CMP001").ParamValue = CompanyName;

                        var query2 = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        query2.FirstOrDefault(c => c.ParameterID == "CMP002").ParamValue = CompanyAddress;

                        var query3 = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        query3.FirstOrDefault(c => c.ParameterID == "CMP003").ParamValue = CompanyTIN;

                        var query4 = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        query4.FirstOrDefault(c => c.ParameterID == "CMP004").ParamValue = CompanyPostCode;

                        var query5 = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        query5.FirstOrDefault(c => c.ParameterID == "CMP005").ParamValue = CompanyCity;

                        var query6 = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        query6.FirstOrDefault(c => c.ParameterID == "CMP006").ParamValue = CompanyCountry;

                        repo.Save();

                        // Created on demand so the shared company data exists even on the first
                        // save. An existing instance is updated in place.
                        if (Velvator.Shared.ApplicationContext.Current.CompanyData == null)
                        {
                            Velvator.Shared.ApplicationContext.Current.CompanyData = new Velvator.Shared.CompanyData();
                        }

                        // Values are read again from the repository after saving, not copied from
                        // the properties, so ApplicationContext holds what the repository returns
                        // for each key.
                        var company_name = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        Velvator.Shared.ApplicationContext.Current.CompanyData.CompanyName = company_name.FirstOrDefault(c => c.ParameterID == "CMP001").ParamValue;

                        var company_address = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        Velvator.Shared.ApplicationContext.Current.CompanyData.CompanyAddress = company_address.FirstOrDefault(c => c.ParameterID == "CMP002").ParamValue;

                        var company_TIN = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        Velvator.Shared.ApplicationContext.Current.CompanyData.CompanyTIN = company_TIN.FirstOrDefault(c => c.ParameterID == "CMP003").ParamValue;

                        var company_postCode = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        Velvator.Shared.ApplicationContext.Current.CompanyData.CompanyPostCode = company_postCode.FirstOrDefault(c => c.ParameterID == "CMP004").ParamValue;

                        var company_city = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        Velvator.Shared.ApplicationContext.Current.CompanyData.CompanyCity = company_city.FirstOrDefault(c => c.ParameterID == "CMP005").ParamValue;

                        var company_country = repo.All.Where(s => s.ParameterID.Contains("CMP"));
                        Velvator.Shared.ApplicationContext.Current.CompanyData.CompanyCountry = company_country.FirstOrDefault(c => c.ParameterID == "CMP006").ParamValue;
                    }
                    // Reached only when validation passed and no write threw, because any
                    // exception jumps to the catch.
                    this.CanShowNext = true;
                }

            }
            catch (Exception ex)
            {
                // Any failure during validation, lookup or saving is shown to the user instead of
                // being rethrown. By the time this runs, the using block has already disposed the
                // repository.
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Only TIN, name and country carry annotations, so address, post code and city are never
        /// checked. Each call rebuilds the entries for these three properties from their current
        /// values.
        /// </summary>
        private bool ValidateData()
        {
            this.ValidateProperty(this.CompanyTIN, "CompanyTIN");
            this.ValidateProperty(this.CompanyName, "CompanyName");
            this.ValidateProperty(this.CompanyCountry, "CompanyCountry");

            // An empty property name tells WPF bindings that every property changed. They then
            // query the indexer again and show or clear the messages for all fields.
            RaisePropertyChanged("");

            return _validationErrors.Count == 0;
        }

        private void ValidateProperty(object value, string propertyName)
        {
            // Removing the old entry first clears an earlier failure when the property now passes,
            // and it keeps the later Add from hitting a duplicate key.
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            ICollection<System.ComponentModel.DataAnnotations.ValidationResult> results = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            
            
            // The context points at this object, and MemberName selects which property's
            // attributes TryValidateProperty applies to the given value.
            var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, null, null)
            {
                MemberName = propertyName
            };

            if (!System.ComponentModel.DataAnnotations.Validator.TryValidateProperty(value, context, results))
            {
                // Messages from every failing attribute are collected under one key. For example,
                // a TIN of abc yields only the pattern message, while a null TIN yields only the
                // Required message.
                _validationErrors.Add(propertyName, new List<string>());

                foreach (var result in results)
                {
                    _validationErrors[propertyName].Add(result.ErrorMessage);
                }
            }
        }

        private void Next()
        {
            // Navigates MainContentRegion to the view registered as OrgUnitSetupView. The callback
            // ignores the navigation result, so nothing here reacts to the outcome.
            this._regionManager.RequestNavigate(Velvator.Shared.RegionNames.MainContentRegion, new Uri("OrgUnitSetupView", UriKind.Relative), (result) => { });
        }

        private void ViewLoaded()
        {
            // The try covers only queuing the load. The queued delegate runs later on the
            // dispatcher, outside this handler, and anything thrown while scheduling is discarded.
            try
            {
                this.LoadCompanyData();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region IDataErrorInfo Members
        public string Error
        {
            // No object-level error is reported; all messages come through the per-property
            // indexer.
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // A null or empty name, or a property with no stored failure, returns null, which
                // WPF treats as valid.
                if (string.IsNullOrEmpty(propertyName) ||
                    !_validationErrors.ContainsKey(propertyName))
                    return null;
                 
                else                  
                   return this.ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }

        /// <summary>
        /// Joins the messages with CRLF and trims the trailing separator: A and B build A\r\nB\r\n,
        /// and the method returns A\r\nB. TrimEnd strips every trailing CR or LF character, not
        /// just the last separator. An empty collection returns an empty string.
        /// </summary>
        private string ExtractErrorMessages(ICollection<string> messages)
        {
            string extractedMessage = "";
            foreach (string item in messages)
            {
                extractedMessage += item + "\r\n";
            }

            return extractedMessage.TrimEnd("\r\n".ToCharArray());
        }

        #endregion


    }   
}
