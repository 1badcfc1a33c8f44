/*
 * Backs the settings screen. It copies application, company, gateway, database and activation
 * values into bindable properties, and its commands write edited values back. Construction builds
 * the commands first and then runs every loader. Loaders that go through the UI dispatcher fill
 * their properties later, while the connection-string loaders, the database check and the key-file
 * read run at once and can throw out of the constructor. Each parameter-group save updates rows in
 * the settings repository, saves them, then copies the stored values into
 * ApplicationContext.Current. Connection strings are rewritten in the executable's configuration
 * file instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velvator.Model;
using System.Threading;
using Velvator.Shared;
using Microsoft.Practices.Prism.Events;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using System.Configuration;
using Velvator.Data;
using Telerik.Windows.Controls;
using Microsoft.Win32;
using System.Windows;
using Velvator;
using System.Diagnostics;
using System.IO;
using System.Data.SqlClient;
using SKGL;
using GalaSoft.MvvmLight.Threading;
using Velvator.MasterData;

using System.ComponentModel.Composition;

using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Velvator.ViewModels
{
    /// <summary>
    /// With the Shared creation policy, MEF hands out one instance per container under the contract
    /// name "SettingsVM". The loaders in the constructor therefore run once, and the properties
    /// keep whatever was last loaded or edited.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("SettingsVM", typeof(ViewModelBase))]
    public class SettingsVM : ViewModelBase
    {
        #region Fields

        private IEventAggregator _eventAggregator;
        private bool _isSettingsAvailable;

        /// <summary>
        /// Starts as an empty string so the key box shows nothing when no key file exists;
        /// LoadActivationData replaces it only when the file is there.
        /// </summary>
        private string _activationKey = "";

        /// <summary>
        /// Application parameters. Each mirrors an AppParameters value, and SaveAppSettings writes
        /// it back under an APP or DLMT parameter ID.
        /// </summary>
        private string _appRegime;
        private string _partnersSource;
        private string _exchangeRatesSource;
        private string _customsTariffSource;
        private int _dateLimitNT;
        private int _dateLimitT1;

        /// <summary>
        /// Company and org-unit values, which SaveCompanySettings stores under the CMP and OU0
        /// parameter IDs.
        /// </summary>
        private string _companyName;
        private string _companyAddress;
        private string _companyTIN;
        private string _companyPostCode;
        private string _companyCity;
        private string _companyCountry;

        private string _ouID;
        private string _ouName;
        private string _ouCity;

        /// <summary>
        /// Gateway values, which are saved under the GW parameter IDs only after the user confirms.
        /// </summary>
        private string _gwUrl;
        private string _gwCommAuthID;
        private string _gwPassword;
        private string _xsltPath;
        
        /// <summary>
        /// Built in LoadActivationData from the company TIN, the org-unit ID and the machine code.
        /// It is computed once and does not follow later edits to the TIN or org-unit ID.
        /// </summary>
        private string _serialNo;

        /// <summary>
        /// Parts of the main connection string. _dbStatus is an empty string after a passing check
        /// and holds an error message otherwise.
        /// </summary>
        private string _dbServerName;
        private string _dbName;
        private string _dbUserName;
        private string _dbPassword;
        private string _dbStatus;

        /// <summary>
        /// Parts of the logistic connection string. _logisticDBStatus stays null until
        /// CheckLogisticDatabase runs, because loading does not check this database.
        /// </summary>
        private string _logisticServerName;
        private string _logisticDBName;
        private string _logisticUserName;
        private string _logisticPassword;
        private string _logisticDBStatus;
        #endregion

        #region Constructors
        [ImportingConstructor]
        public SettingsVM(IEventAggregator eventAggregator)
        {
            InitializeCommands();
            // LoadDBSettings and LoadLogistic2007Settings read the configuration synchronously, so
            // a missing entry throws here. The dispatcher-based loaders only queue their work.
            LoadSettings();

            _eventAggregator = eventAggregator;
        }
        #endregion

        #region Command Functions

        public RelayCommand SaveDBSettingsCommand { get; set; }
        public RelayCommand ImportCodeListCommand { get; set; }

        #endregion
        #region Propeties

        public bool IsSettingsAvailable
        {
            get { return _isSettingsAvailable; }
            set
            {
                _isSettingsAvailable = value;
                RaisePropertyChanged("IsSettingsAvailable");
            }
        }

        public bool CanSave
        {
            // Evaluated on every call, so it follows the current user. With no signed-in user it
            // is false, and every command except CheckLogisticSettingsCommand is disabled.
            get { return ApplicationContext.Current.User != null && ApplicationContext.Current.User.IsInRole("0000"); }
        }

        #endregion

        #region Methods

        private void InitializeCommands()
        {
            // Each save command uses CanSave as its can-execute check, so controls bound to these
            // commands stay disabled without the required role.
            SaveDBSettingsCommand = new RelayCommand(SaveDBSettings, () => CanSave);
            SaveGWCommand = new RelayCommand(SaveGWSettings, () => CanSave);
            SaveCompanyCommand = new RelayCommand(SaveCompanySettings, () => CanSave);
            CancelActivationCommand = new RelayCommand(CancelActivation, () => CanSave);
            SaveLogisticSettingsCommand = new RelayCommand(SaveLogisticDBSettings, () => CanSave);
            // This is the only command without a can-execute check, so any user may test the
            // logistic connection.
            CheckLogisticSettingsCommand = new RelayCommand(CheckLogisticDatabase);
            SaveAppSettingsCommand = new RelayCommand(SaveAppSettings, () => CanSave);
            ImportCodeListCommand = new RelayCommand(ImportCodeList, () => CanSave);
        }

        private void LoadSettings()
        {
            
            // LoadAppSettings, LoadCompanySettings, LoadGWSettings and the serial-number part of
            // LoadActivationData queue their work on DispatcherHelper.UIDispatcher, so those
            // properties are set after this method returns. DispatcherHelper.Initialize must
            // already have run on the UI thread; otherwise UIDispatcher is null and the first
            // queued loader throws.
            LoadAppSettings();
            LoadDBSettings();
            LoadCompanySettings();
            LoadGWSettings();
            LoadLogistic2007Settings();
            LoadActivationData();

        }

        private void RestartApp()
        {
            // The new process is started before shutdown so that the application comes back.
            // ResourceAssembly.Location gives the file path of the running application's assembly.
            Process.Start(Application.ResourceAssembly.Location);
            Application.Current.Shutdown();

        }
        /// <summary>
        /// Reads the customs-office-role list and the guarantee-type list from the files the user
        /// picks; a cancelled pick skips that list.
        /// </summary>
        private void ImportCodeList()
        {
            try
            {
                // One dialog serves both picks; the filter offers XML files first, with an
                // all-files option.
                var openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.Filter = "xml fajlovi (*.xml)|*.xml|Svi fajlovi (*.*)|*.*";
                openFileDialog.Title = "Izaberite šifarnik carinarnica sa ulogama";
                if (openFileDialog.ShowDialog() == true)
                {
                    List<COCORole> list = LoadCustomsOfficeRoles(openFileDialog.FileName);
                    // An empty result skips the repository, so nothing is saved for this list.
                    if (list.Count > 0)
                    {
                        using (CodeListRepository clr = new CodeListRepository())
                        {
                            clr.SaveCOCORoles(list);
                        }
                    }
                }
                // Clearing FileName keeps the second dialog from opening with the first file
                // preselected.
                openFileDialog.FileName = "";
                openFileDialog.Title = "Izaberite šifarnik vrsta garancija";
                if (openFileDialog.ShowDialog() == true)
                {
                    List<GuaranteeType> list = LoadGuaranteeTypes(openFileDialog.FileName);
                    if (list.Count > 0)
                    {
                        using (CodeListRepository clr = new CodeListRepository())
                        {
                            clr.SaveGuaranteeTypes(list);
                        }
                    }
                }
                // This message appears even when both picks were cancelled or both lists came back
                // empty.
                MessageBox.Show("Uvoz šifarnika je završen!", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                // Any failure, from loading either file to saving, ends the import here. If the
                // guarantee list fails, the role list's save call has already run.
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Reads a flat list of elements under the root. Each CUSTOMSOFFICECODE element starts a
        /// record, and the sibling nodes after it, up to the next code element, fill that record's
        /// fields. Element names are compared upper-cased, so their case does not matter. For
        /// example, a root holding CustomsOfficeCode A1, ValidFrom, ValidTo and CustomsOfficeRole X
        /// yields one record A1/X, provided now lies between the two dates.
        /// </summary>
        private List<COCORole> LoadCustomsOfficeRoles(string path) 
        { 
            List<COCORole> newlist = new List<COCORole>(); 
            // This first instance is never added; each code element replaces it.
            COCORole newItem = new COCORole();
            // The whole file is loaded into memory. A missing file or malformed XML throws out of
            // this method to ImportCodeList, which shows the message.
            XDocument myDoc = XDocument.Load(path);
            // Only the root's direct children are scanned. XDocument.Load fails on a file without
            // a root element, so FirstOrDefault always finds one here.
            foreach (XElement element in myDoc.Elements().FirstOrDefault().Elements())
	        {
                if (element.Name.ToString().ToUpper() == "CUSTOMSOFFICECODE")
                {
                    newItem = new COCORole() { COCode = element.Value.ToString() };

                    System.Xml.Linq.XNode nextnode = element.NextNode;
                    // The inner scan stops at the next code element or at the end of the siblings,
                    // so no field leaks into the following record. Siblings with other names go to
                    // AddNextCOCORoleNodeValue, which ignores them.
                    while (nextnode !=null && (nextnode as XElement).Name.ToString().ToUpper() != "CUSTOMSOFFICECODE")
                    {
                        AddNextCOCORoleNodeValue(nextnode, newItem);
                        nextnode = nextnode.NextNode;
                    }
                    // A record is kept only if ValidFrom is before now, ValidTo is after now, and
                    // its code-and-role pair is new; for a repeated pair the first valid
                    // occurrence wins. Example: A1 listed twice with role X keeps only the first,
                    // while A1 with roles X and Y keeps both.
                    if (newItem.ValidFrom < DateTime.Now & newItem.ValidTo > DateTime.Now
                        & !newlist.Any(i => i.COCode == newItem.COCode & i.CORole == newItem.CORole))
                    {
                        newlist.Add(newItem);
                    }
                }
	        }

            List<COCORole> list = (from i in newlist
                                  where i.ValidFrom < DateTime.Now
                                  & i.ValidTo > DateTime.Now
                                  select i).ToList();
            return list;
        }
        /// <summary>
        /// Sets one field for each matching element name and leaves the record unchanged for any
        /// other name. Dates are parsed with the current culture's formats. A date that fails to
        /// parse leaves DateTime.MinValue, so a bad ValidTo drops the record in the validity check,
        /// while a bad ValidFrom passes it.
        /// </summary>
        private void AddNextCOCORoleNodeValue(System.Xml.Linq.XNode nextnode, COCORole cl)
        {
            XElement el = nextnode as XElement;
            if (el.Name.ToString().ToUpper() == "VALIDFROM")
            {
                DateTime vFrom;
                DateTime.TryParse(el.Value.ToString(),out vFrom);
                cl.ValidFrom = vFrom;
            }
            if (el.Name.ToString().ToUpper() == "VALIDTO")
            {
                DateTime vTo;
                DateTime.TryParse(el.Value.ToString(), out vTo);
                cl.ValidTo = vTo;
            }
            if (el.Name.ToString().ToUpper() == "CUSTOMSOFFICEROLE")
            {
                cl.CORole = el.Value.ToString();
            }
        }

        /// <summary>
        /// The same flat form as the customs-office-role list: each GUARANTEETYPE element starts a
        /// record, and the siblings up to the next one hold its fields.
        /// </summary>
        private List<GuaranteeType> LoadGuaranteeTypes(string path)
        {
            List<GuaranteeType> newlist = new List<GuaranteeType>();
            GuaranteeType newItem = new GuaranteeType();
            XDocument myDoc = XDocument.Load(path);
            foreach (XElement element in myDoc.Elements().FirstOrDefault().Elements())
            {
                // Unlike the role list, duplicates here are judged by Code alone, so a later valid
                // record with the same code but a different regime is dropped.
                if (element.Name.ToString().ToUpper() == "GUARANTEETYPE")
                {
                    newItem = new GuaranteeType() { Code = element.Value.ToString() };

                    System.Xml.Linq.XNode nextnode = element.NextNode;
                    while (nextnode != null && (nextnode as XElement).Name.ToString().ToUpper() != "GUARANTEETYPE")
                    {
                        AddNextGTypeNodeValue(nextnode, newItem);
                        nextnode = nextnode.NextNode;
                    }
                    // Kept while currently valid and its code is not already in the list.
                    if (newItem.ValidFrom < DateTime.Now & newItem.ValidTo > DateTime.Now
                        & !newlist.Any(i => i.Code == newItem.Code))
                    {
                        newlist.Add(newItem);
                    }
                }
            }
            // The list keeps file order. An empty list makes ImportCodeList skip saving.
            return newlist;
        }
        /// <summary>
        /// Works like AddNextCOCORoleNodeValue, with DESCRIPTION and REGIME in place of the role.
        /// Unparsed dates become DateTime.MinValue here as well.
        /// </summary>
        private void AddNextGTypeNodeValue(System.Xml.Linq.XNode nextnode, GuaranteeType cl)
        {
            XElement el = nextnode as XElement;
            if (el.Name.ToString().ToUpper() == "VALIDFROM")
            {
                DateTime vFrom;
                DateTime.TryParse(el.Value.ToString(), out vFrom);
                cl.ValidFrom = vFrom;
            }
            if (el.Name.ToString().ToUpper() == "VALIDTO")
            {
                DateTime vTo;
                DateTime.TryParse(el.Value.ToString(), out vTo);
                cl.ValidTo = vTo;
            }
            if (el.Name.ToString().ToUpper() == "DESCRIPTION")
            {
                cl.Descr = el.Value.ToString();
            }
            if (el.Name.ToString().ToUpper() == "REGIME")
            {
                cl.Regime = el.Value.ToString();
            }
        }
        

        #endregion

        #region ApplicationSettings

        public RelayCommand SaveAppSettingsCommand { get; set; }

        public string AppRegime
        {
            get { return _appRegime; }
            set
            {
                _appRegime = value;
                RaisePropertyChanged("AppRegime");
            }
        }
        public string PartnersSource
        {
            get { return _partnersSource; }
            set
            {
                _partnersSource = value;
                RaisePropertyChanged("PartnersSource");
            }
        }
        public string ExchangeRatesSource
        {
            get { return _exchangeRatesSource; }
            set
            {
                _exchangeRatesSource = value;
                RaisePropertyChanged("ExchangeRatesSource");
            }
        }
        public string CustomsTariffSource
        {
            get { return _customsTariffSource; }
            set
            {
                _customsTariffSource = value;
                RaisePropertyChanged("CustomsTariffSource");
            }
        }
        /// <summary>
        /// Whole numbers. They are stored as text under DLMTNT and DLMTT1 and converted back
        /// through int.TryParse after saving.
        /// </summary>
        public int DateLimitNT
        {
            get { return _dateLimitNT; }
            set
            {
                _dateLimitNT = value;
                RaisePropertyChanged("DateLimitNT");
            }
        }
        public int DateLimitT1
        {
            get { return _dateLimitT1; }
            set
            {
                _dateLimitT1 = value;
                RaisePropertyChanged("DateLimitT1");
            }
        }
        private void LoadAppSettings()
        {
            // Queued on the UI dispatcher, so these properties are still null or zero when the
            // constructor returns and are filled in once the dispatcher runs the work.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {
                AppRegime = ApplicationContext.Current.AppParameters.AppWorkRegime;
                PartnersSource = ApplicationContext.Current.AppParameters.PartnersSource;
                ExchangeRatesSource = ApplicationContext.Current.AppParameters.ExchangeRatesSource;
                CustomsTariffSource = ApplicationContext.Current.AppParameters.CustomsTariffSource;
                DateLimitNT = ApplicationContext.Current.AppParameters.DateLimitNT;
                DateLimitT1 = ApplicationContext.Current.AppParameters.DateLimitT1;
            }));
        }

        /// <summary>
        /// Writes the six values into their parameter rows, saves, then reads the rows back into
        /// ApplicationContext.Current.AppParameters. Each lookup filters by prefix and then by
        /// exact ID; since every exact ID contains its prefix, the prefix filter does not change
        /// the result. A missing row makes FirstOrDefault return null, the assignment throws, and
        /// the catch shows the message before Save is called.
        /// </summary>
        private void SaveAppSettings()
        {
            try
            {
                using (AppSettingsRepository appRepo = new AppSettingsRepository())
                {
                    appRepo.All.Where(s => s.ParameterID.Contains("APP")).FirstOrDefault(c => c.ParameterID == "APP001").ParamValue = this.AppRegime;
                    appRepo.All.Where(s => s.ParameterID.Contains("APP")).FirstOrDefault(c => c.ParameterID == "APP009").ParamValue = this.PartnersSource;
                    appRepo.All.Where(s => s.ParameterID.Contains("APP")).FirstOrDefault(c => c.ParameterID == "APP010").ParamValue = this.ExchangeRatesSource;
                    appRepo.All.Where(s => s.ParameterID.Contains("APP")).FirstOrDefault(c => c.ParameterID == "APP011").ParamValue = this.CustomsTariffSource;

                    // datelimits is a deferred query, not a copy, so each FirstOrDefault below
                    // runs it again.
                    var datelimits = appRepo.All.Where(s => s.ParameterID.Contains("DLMT"));
                    datelimits.FirstOrDefault(c => c.ParameterID == "DLMTT1").ParamValue = this.DateLimitT1.ToString();
                    datelimits.FirstOrDefault(c => c.ParameterID == "DLMTNT").ParamValue = this.DateLimitNT.ToString();

                    // The context values are updated only after Save returns, so a failing save
                    // leaves the running app on its old parameters.
                    appRepo.Save();

                    ApplicationContext.Current.AppParameters.AppWorkRegime = appRepo.All.Where(s => s.ParameterID.Contains("APP")).FirstOrDefault(c => c.ParameterID == "APP001").ParamValue;
                    ApplicationContext.Current.AppParameters.PartnersSource = appRepo.All.Where(s => s.ParameterID.Contains("APP")).FirstOrDefault(c => c.ParameterID == "APP009").ParamValue;
                    ApplicationContext.Current.AppParameters.ExchangeRatesSource = appRepo.All.Where(s => s.ParameterID.Contains("APP")).FirstOrDefault(c => c.ParameterID == "APP010").ParamValue;
                    ApplicationContext.Current.AppParameters.CustomsTariffSource = appRepo.All.Where(s => s.ParameterID.Contains("APP")).FirstOrDefault(c => c.ParameterID == "APP011").ParamValue;

                    // The limits were written from ints, so parsing returns them unchanged; a
                    // value that does not parse would become 0. Example: DateLimitNT 30 is stored
                    // as "30" and read back as 30.
                    int nt = 0, t1 = 0;
                    int.TryParse(appRepo.All.Where(s => s.ParameterID.Contains("DLMT")).FirstOrDefault(c => c.ParameterID == "DLMTNT").ParamValue, out nt);
                    int.TryParse(appRepo.All.Where(s => s.ParameterID.Contains("DLMT")).FirstOrDefault(c => c.ParameterID == "DLMTT1").ParamValue, out t1);
                    ApplicationContext.Current.AppParameters.DateLimitT1 = t1;
                    ApplicationContext.Current.AppParameters.DateLimitNT = nt;
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Company Settings
        public RelayCommand SaveCompanyCommand { get; set; }

        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                _companyName = value;
                RaisePropertyChanged("CompanyName");
            }
        }
        public string CompanyAddress
        {
            get { return _companyAddress; }
            set
            {
                _companyAddress = value;
                RaisePropertyChanged("CompanyAddress");
            }
        }
        public string CompanyTIN
        {
            get { return _companyTIN; }
            set
            {
                _companyTIN = value;
                RaisePropertyChanged("CompanyTIN");
            }
        }
        public string CompanyPostCode
        {
            get { return _companyPostCode; }
            set
            {
                _companyPostCode = value;
                RaisePropertyChanged("CompanyPostCode");
            }
        }
        public string CompanyCity
        {
            get { return _companyCity; }
            set
            {
                _companyCity = value;
                RaisePropertyChanged("CompanyCity");
            }
        }
        public string CompanyCountry
        {
            get { return _companyCountry; }
            set
            {
                _companyCountry = value;
                RaisePropertyChanged("CompanyCountry");
            }
        }

        public string OUID
        {
            get { return _ouID; }
            set
            {
                _ouID = value;
                RaisePropertyChanged("OUID");
            }
        }
        public string OUName
        {
            get { return _ouName; }
            set
            {
                _ouName = value;
                RaisePropertyChanged("OUName");
            }
        }
        public string OUCity
        {
            get { return _ouCity; }
            set
            {
                _ouCity = value;
                RaisePropertyChanged("OUCity");
            }
        }

        private void LoadCompanySettings()
        {
            // Queued on the UI dispatcher like the application settings. Note that OUCity is
            // filled from OrgUnitData.OUPlace and OUName from OrgUnitData.Name.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {
                CompanyName = ApplicationContext.Current.CompanyData.CompanyName;
                CompanyAddress = ApplicationContext.Current.CompanyData.CompanyAddress;
                CompanyTIN = ApplicationContext.Current.CompanyData.CompanyTIN;
                CompanyPostCode = ApplicationContext.Current.CompanyData.CompanyPostCode;
                CompanyCity = ApplicationContext.Current.CompanyData.CompanyCity;
                CompanyCountry = ApplicationContext.Current.CompanyData.CompanyCountry;

                OUID = ApplicationContext.Current.OrgUnitData.OUID;
                OUName = ApplicationContext.Current.OrgUnitData.Name;
                OUCity = ApplicationContext.Current.OrgUnitData.OUPlace;
            }));
        }

        /// <summary>
        /// Follows the same write, save and read-back steps as SaveAppSettings. CMP001 to CMP006
        /// hold the six company fields in the order they are declared, and OU0001 to OU0003 hold
        /// the org-unit ID, name and city. A missing row throws before Save, and the catch shows
        /// the message.
        /// </summary>
        private void SaveCompanySettings()
        {
            try
            {
                using (AppSettingsRepository appRepo = new AppSettingsRepository())
                {
                    appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP001").ParamValue = this.CompanyName;
                    appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP002").ParamValue = this.CompanyAddress;
                    appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP003").ParamValue = this.CompanyTIN;
                    appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP004").ParamValue = this.CompanyPostCode;
                    appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP005").ParamValue = this.CompanyCity;
                    appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP006").ParamValue = this.CompanyCountry;

                    appRepo.All.Where(s => s.ParameterID.Contains("OU0")).FirstOrDefault(c => c.ParameterID == "OU0001").ParamValue = this.OUID;
                    appRepo.All.Where(s => s.ParameterID.Contains("OU0")).FirstOrDefault(c => c.ParameterID == "OU0002").ParamValue = this.OUName;
                    appRepo.All.Where(s => s.ParameterID.Contains("OU0")).FirstOrDefault(c => c.ParameterID == "OU0003").ParamValue = this.OUCity;
                    
                    appRepo.Save();

                    // Changing the TIN or org-unit ID here does not rebuild SerialNo, which was
                    // computed from the old values when this view model was built.
                    ApplicationContext.Current.CompanyData.CompanyName = appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP001").ParamValue;
                    ApplicationContext.Current.CompanyData.CompanyAddress = appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP002").ParamValue;
                    ApplicationContext.Current.CompanyData.CompanyTIN = appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP003").ParamValue;
                    ApplicationContext.Current.CompanyData.CompanyPostCode = appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP004").ParamValue;
                    ApplicationContext.Current.CompanyData.CompanyCity = appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP005").ParamValue;
                    ApplicationContext.Current.CompanyData.CompanyCountry = appRepo.All.Where(s => s.ParameterID.Contains("CMP")).FirstOrDefault(c => c.ParameterID == "CMP006").ParamValue;

                    ApplicationContext.Current.OrgUnitData.OUID = appRepo.All.Where(s => s.ParameterID.Contains("OU0")).FirstOrDefault(c => c.ParameterID == "OU0001").ParamValue;
                    ApplicationContext.Current.OrgUnitData.Name = appRepo.All.Where(s => s.ParameterID.Contains("OU0")).FirstOrDefault(c => c.ParameterID == "OU0002").ParamValue;
                    ApplicationContext.Current.OrgUnitData.OUPlace = appRepo.All.Where(s => s.ParameterID.Contains("OU0")).FirstOrDefault(c => c.ParameterID == "OU0003").ParamValue;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Gateway Settings

        public RelayCommand SaveGWCommand { get; set; }

        public string GWUrl
        {
            get { return _gwUrl; }
            set
            {
                _gwUrl = value;
                RaisePropertyChanged("GWUrl");
            }
        }
        public string GWCommAuthID
        {
            get { return _gwCommAuthID; }
            set
            {
                _gwCommAuthID = value;
                RaisePropertyChanged("GWCommAuthID");
            }
        }
        public string GWPassword
        {
            get { return _gwPassword; }
            set
            {
                _gwPassword = value;
                RaisePropertyChanged("GWPassword");
            }
        }
        public string XsltPath
        {
            get { return _xsltPath; }
            set
            {
                _xsltPath = value;
                RaisePropertyChanged("XsltPath");
            }
        }


        private void LoadGWSettings()
        {
            // Queued on the UI dispatcher like the other parameter loaders, so the gateway fields
            // fill in after construction.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {
                GWUrl = ApplicationContext.Current.GWParameters.GWURL;
                GWCommAuthID = ApplicationContext.Current.GWParameters.OUCommunicationAuthorizationID;
                GWPassword = ApplicationContext.Current.GWParameters.OUPollingPassword;
                XsltPath = ApplicationContext.Current.GWParameters.XSLTFolder;
            }));
        }

        private void SelectXSLTPath()
        {
        }

        /// <summary>
        /// Asks for confirmation first, and only the answer No stops the save. It then follows the
        /// same write, save and read-back steps: GWADDR, GWCAUT, GWPSWD and GWXSLT hold the URL,
        /// authorization ID, password and XSLT folder.
        /// </summary>
        private void SaveGWSettings()
        {
            if (MessageBox.Show("Menjanje parametara za povezivanje sa GW servisom može dovesti do grešaka u radu ili potpunog prekida komunikacije!\r\nDa li ste sigurni da želite da snimite izmene?", "Potvdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) return;
            
            try
            {
                using (AppSettingsRepository appRepo = new AppSettingsRepository())
                {
                    appRepo.All.Where(s => s.ParameterID.Contains("GW")).FirstOrDefault(c => c.ParameterID == "GWADDR").ParamValue = this.GWUrl;
                    appRepo.All.Where(s => s.ParameterID.Contains("GW")).FirstOrDefault(c => c.ParameterID == "GWCAUT").ParamValue = this.GWCommAuthID;
                    appRepo.All.Where(s => s.ParameterID.Contains("GW")).FirstOrDefault(c => c.ParameterID == "GWPSWD").ParamValue = this.GWPassword;
                    appRepo.All.Where(s => s.ParameterID.Contains("GW")).FirstOrDefault(c => c.ParameterID == "GWXSLT").ParamValue = this.XsltPath;
                    
                    appRepo.Save();

                    ApplicationContext.Current.GWParameters.GWURL = appRepo.All.Where(s => s.ParameterID.Contains("GW")).FirstOrDefault(c => c.ParameterID == "GWADDR").ParamValue;
                    ApplicationContext.Current.GWParameters.CommunicationAuthorizationID = appRepo.All.Where(s => s.ParameterID.Contains("GW")).FirstOrDefault(c => c.ParameterID == "GWCAUT").ParamValue;
                    ApplicationContext.Current.GWParameters.PollingPassword = appRepo.All.Where(s => s.ParameterID.Contains("GW")).FirstOrDefault(c => c.ParameterID == "GWPSWD").ParamValue;
                    ApplicationContext.Current.GWParameters.XSLTFolder = appRepo.All.Where(s => s.ParameterID.Contains("GW")).FirstOrDefault(c => c.ParameterID == "GWXSLT").ParamValue;
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Activation

        public RelayCommand CancelActivationCommand { get; set; }

        public string SerialNo
        {
            get { return _serialNo; }
            set
            {
                _serialNo = value;
                RaisePropertyChanged("SerialNo");
            }
        }
        public string ActivationKey
        {
            get { return _activationKey; }
            set
            {
                _activationKey = value;
                RaisePropertyChanged("ActivationKey");
            }
        }
        /// <summary>
        /// Sets SerialNo to the SKGL hash of the concatenated TIN and org-unit ID, a dash, and the
        /// machine code; for example, hash 4821 and machine code 57312 give "4821-57312". That part
        /// is queued, while the key file is read at once from the current working directory.
        /// </summary>
        private void LoadActivationData()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {
                var machineHash = new SerialKeyConfiguration();

                // Plain concatenation: TIN "123" with org unit "45" gives "12345", exactly as TIN
                // "1234" with org unit "5" does.
                string val = ApplicationContext.Current.CompanyData.CompanyTIN + ApplicationContext.Current.OrgUnitData.OUID;
                int machineCode = machineHash.MachineCode;
                int hash8bit = machineHash.Get8BitHash(val, 10000);

                SerialNo = hash8bit.ToString() + "-" + machineCode.ToString();
            }));

            // Without a key file, ActivationKey keeps its empty initial value.
            if (!File.Exists("actv.key")) return;

            // The Substring calls below need at least 25 characters in the file. A shorter key
            // throws, and nothing here catches it, so construction of this view model fails.
            var actKey = File.ReadAllText("actv.key");
            // The first 25 characters are split into five groups of five, and anything after them,
            // including a trailing newline, is dropped. Example: ABCDEFGHIJKLMNOPQRSTUVWXY becomes
            // ABCDE-FGHIJ-KLMNO-PQRST-UVWXY.
            ActivationKey = actKey.Substring(0, 5) + "-" + actKey.Substring(5, 5) + "-" + actKey.Substring(10, 5) + "-" + actKey.Substring(15, 5) + "-" + actKey.Substring(20, 5); 

        }

        /// <summary>
        /// After the user confirms, deletes the key file from the working directory and restarts
        /// the application; if the file is absent, it only reports that. A failed delete is caught
        /// and shown, and no restart happens.
        /// </summary>
        private void CancelActivation()
        {
            if (MessageBox.Show("Da li ste sigurni da želite da otkažete aktivaciju programa?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) return;

            try
            {
                if (File.Exists("actv.key"))
                {
                    File.Delete("actv.key");
                    MessageBox.Show("Aktivacioni ključ je uspešno poništen!\r\nProgram će se sada restartovati.", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    RestartApp();
                }
                else
                {
                    MessageBox.Show("Aktivacioni ključ nije pronađen!", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Database

        public string DBServerName
        {
            get { return _dbServerName; }
            set
            {
                _dbServerName = value;
                RaisePropertyChanged("DBServerName");
            }
        }
        public string DBName
        {
            get { return _dbName; }
            set
            {
                _dbName = value;
                RaisePropertyChanged("DBName");
            }
        }
        public string DBUserName
        {
            get { return _dbUserName; }
            set
            {
                _dbUserName = value;
                RaisePropertyChanged("DBUserName");
            }
        }
        public string DBPassword
        {
            get { return _dbPassword; }
            set
            {
                _dbPassword = value;
                RaisePropertyChanged("DBPassword");
            }
        }
        public string DBStatus
        {
            get { return _dbStatus; }
            set 
            {
                _dbStatus = value;
                RaisePropertyChanged("DBStatus");
            }
        }

        private void LoadDBSettings()
        {
            // A missing "VelvatorDatabase" entry makes the indexer return null. This throws in the
            // constructor.
            string connString = ConfigurationManager.ConnectionStrings["VelvatorDatabase"].ConnectionString;
            var sqlBuilder = new SqlConnectionStringBuilder(connString);

            this.DBServerName = sqlBuilder.DataSource;
            this.DBName = sqlBuilder.InitialCatalog;
            this.DBUserName = sqlBuilder.UserID;
            this.DBPassword = sqlBuilder.Password;

            // The check runs synchronously during construction, so a slow database check delays
            // creation of this view model.
            CheckDatabase();
        }

        /// <summary>
        /// Any result from CheckDB other than the exact string "OK" sets the error message. An
        /// empty DBStatus means the check passed.
        /// </summary>
        private void CheckDatabase()
        {
            using (AppSettingsRepository appRepo = new AppSettingsRepository())
            {                
                if (appRepo.CheckDB() != "OK")
                {
                    DBStatus = "Neispravna konekcija prema bazi podataka!";
                }
                else { DBStatus = "";}
            }
        }

        /// <summary>
        /// Only these four keys are written over the old connection string, so its other keywords,
        /// such as timeouts, stay. Windows sign-in stays while no user name is given.
        /// </summary>
        private void SaveDBSettings()
        {
            try
            {
                SqlConnectionStringBuilder ConnString = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["VelvatorDatabase"].ConnectionString);

                ConnString.DataSource = this.DBServerName;
                ConnString.InitialCatalog = this.DBName;
                ConnString.UserID = this.DBUserName;
                ConnString.Password = this.DBPassword;
                // Example: a string with Integrated Security=True that is saved with user name
                // "sa" turns it off, while saving with an empty user name keeps it on. A string
                // that had it off never turns it back on.
                ConnString.IntegratedSecurity = ConnString.IntegratedSecurity && string.IsNullOrEmpty(this.DBUserName);

                // Opens the running executable's own configuration file for writing.
                // ConfigurationManager keeps its cached copy until the RefreshSection call below.
                var con = ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

                con.ConnectionStrings.ConnectionStrings["VelvatorDatabase"].ConnectionString = ConnString.ConnectionString;

                // Modified mode with forceSaveAll set to true writes the file even when the
                // section is not seen as changed.
                con.Save(System.Configuration.ConfigurationSaveMode.Modified, true);

                // Without this refresh, later reads of ConfigurationManager.ConnectionStrings in
                // this process would return the old string.
                ConfigurationManager.RefreshSection("connectionStrings");

                // Runs the check again after saving. Unlike the logistic save, nothing is copied
                // into ApplicationContext here.
                CheckDatabase();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Logistic2007 DB Settings
        public RelayCommand SaveLogisticSettingsCommand { get; set; }

        public RelayCommand CheckLogisticSettingsCommand { get; set; }

        public string LogisticServerName
        {
            get { return _logisticServerName; }
            set
            {
                _logisticServerName = value;
                RaisePropertyChanged("LogisticServerName");
            }
        }
        public string LogisticDBName
        {
            get { return _logisticDBName; }
            set
            {
                _logisticDBName = value;
                RaisePropertyChanged("LogisticDBName");
            }
        }
        public string LogisticUserName
        {
            get { return _logisticUserName; }
            set
            {
                _logisticUserName = value;
                RaisePropertyChanged("LogisticUserName");
            }
        }
        public string LogisticPassword
        {
            get { return _logisticPassword; }
            set
            {
                _logisticPassword = value;
                RaisePropertyChanged("LogisticPassword");
            }
        }
        public string LogisticDBStatus
        {
            get { return _logisticDBStatus; }
            set 
            {
                _logisticDBStatus = value;
                RaisePropertyChanged("LogisticDBStatus");
            }
        }

        /// <summary>
        /// Reads the Logistic2007DB entry at once, like LoadDBSettings, so a missing entry throws
        /// in the constructor. No connection check runs here.
        /// </summary>
        private void LoadLogistic2007Settings()
        {
            string connString = ConfigurationManager.ConnectionStrings["Logistic2007DB"].ConnectionString;
            var sqlBuilder = new SqlConnectionStringBuilder(connString);

            this.LogisticServerName = sqlBuilder.DataSource;
            this.LogisticDBName = sqlBuilder.InitialCatalog;
            this.LogisticUserName = sqlBuilder.UserID;
            this.LogisticPassword = sqlBuilder.Password;
        }

        private void CheckLogisticDatabase()
        {
            // Tests ApplicationContext.Current.Logistic2007ConnString rather than the fields on
            // this screen, so unsaved edits are not what gets tested.
            using (LogisticDBRepository appRepo = new LogisticDBRepository(ApplicationContext.Current.Logistic2007ConnString))
            {
                if (appRepo.CheckDB() != "OK")
                {
                    LogisticDBStatus = "Neispravna konekcija prema Logistic manager 2007 bazi podataka!";
                }
                else { LogisticDBStatus = ""; }
            }
        }

        private void SaveLogisticDBSettings()
        {
            try
            {
                // As for the main database, the old string's other keywords stay.
                SqlConnectionStringBuilder ConnString = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["Logistic2007DB"].ConnectionString);

                ConnString.DataSource = this.LogisticServerName;
                ConnString.InitialCatalog = this.LogisticDBName;
                ConnString.UserID = this.LogisticUserName;
                ConnString.Password = this.LogisticPassword;
                // Same rule as for the main database: Integrated Security stays on only if it was
                // already on and the user name is empty.
                ConnString.IntegratedSecurity = ConnString.IntegratedSecurity && string.IsNullOrEmpty(this.LogisticUserName);

                var con = ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

                con.ConnectionStrings.ConnectionStrings["Logistic2007DB"].ConnectionString = ConnString.ConnectionString;

                con.Save(System.Configuration.ConfigurationSaveMode.Modified, true);

                ConfigurationManager.RefreshSection("connectionStrings");

                // Must come before the check, because CheckLogisticDatabase reads this context
                // value; this way it tests the string just saved.
                ApplicationContext.Current.Logistic2007ConnString = ConnString.ConnectionString;

                CheckLogisticDatabase();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion
    }
}
