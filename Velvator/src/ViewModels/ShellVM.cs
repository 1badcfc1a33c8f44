/*
 * Runs the application shell. It picks the page shown in the main content region and keeps one
 * Is...Active flag per menu entry in step with it. It also fills the header texts for company, org
 * unit, user, authorization, certificate and module version. Control arrives mostly through Prism
 * events subscribed in the constructor. Startup completion sends the user home, which walks the
 * setup pages until all are done. A successful login fills the user fields and reveals the GMS and
 * ICS2 entries when their modules are in the catalog. Every check reads ApplicationContext.Current
 * afresh.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Modularity;
using CommonServiceLocator;
using Velvator.Shared;
using System.Windows;
using Microsoft.Win32;
using Velvator.Modularity;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The shared creation policy gives one instance per container, so the event subscriptions made
    /// in the constructor happen once.
    /// </summary>
    [Export("ShellVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShellVM : WorkspaceViewModel, IPartImportsSatisfiedNotification, INavigationAware, IViewIdData
    {
        #region Fields

        private readonly IModuleManager _moduleManager;
        private readonly IModuleTracker _moduleTracker;

        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private string _applicationTitle;

        /// <summary>
        /// One flag per menu entry. The navigation callbacks below set the chosen one true and, for
        /// most pages, the rest false. IsDataExchangeActive is never touched by navigation.
        /// </summary>
        private bool _isHomeActive;
        private bool _isSettingsActive;
        private bool _isLoginActive;
        private bool _isNCTSActive;
        private bool _isGMSActive;
        private bool _isICS2Active;
        private bool _isHelpActive;
        /// <summary>
        /// Both visibility flags start false and are only ever set true, by ConfigureMainMenu after
        /// a login.
        /// </summary>
        private bool _isGMSVisible;
        private bool _isICS2Visible;
        private bool _isDataExchangeActive;
        private string _companyData;
        private string _ouData;
        private string _viewTitle;
        /// <summary>
        /// These header texts start as a placeholder dash, so the header has something to show
        /// before login and startup fill them in.
        /// </summary>
        private string _userData = " - ";
        private string _authorizationData = " - ";
        private string _certificateInfo = " - ";
        private string _appVersion = " - ";
        #endregion // Fields

        #region Constructors

        [ImportingConstructor]
        public ShellVM(IModuleManager moduleManager, 
                       IModuleTracker moduleTracker, 
                       IModuleCatalog moduleCatalog,
                       IRegionManager regionManager, 
                       IUIViewService uiService,
                       IEventAggregator eventAggregator
                       )
        {
            _moduleManager = moduleManager;
            _moduleTracker = moduleTracker;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            // Handlers are attached as soon as the container builds the shell. An event published
            // before construction would not reach them.
            SubscribeEventAggregator();
            InitializeCommands();

            ApplicationTitle = "Velvator NCTS-P5";
        }

        #endregion // Constructors

        #region Commands

        public RelayCommand ShowHomeCommand { get; set; }
        public RelayCommand ShowLoginCommand { get; set; }
        public RelayCommand ShowSettingsCommand { get; set; }
        public RelayCommand ShowHelpCommand { get; set; }
        public RelayCommand ShowNCTSCommand { get; set; }
        public RelayCommand ShowGMSCommand { get; set; }
        public RelayCommand ShowICS2Command { get; set; }
        public RelayCommand SelectCertificateCommand { get; set; }

        #endregion // Commands

        #region Private Methods 

        private void InitializeCommands()
        {
            ShowHomeCommand = new RelayCommand(NavigateToHomePage, false);
            ShowLoginCommand = new RelayCommand(NavigateToLoginPage, false);
            ShowSettingsCommand = new RelayCommand(NavigateToSettingsPage, false);
            ShowHelpCommand = new RelayCommand(NavigateToHelpPage, false);
            ShowNCTSCommand = new RelayCommand(NavigateToNCTS, false);
            ShowGMSCommand = new RelayCommand(NavigateToGMS, false);
            ShowICS2Command = new RelayCommand(NavigateToICS2, false);
            SelectCertificateCommand = new RelayCommand(SelectCertificate, false);

        }

        private void SubscribeEventAggregator() 
        {
            // Prism's Subscribe without a thread option runs each handler on the publishing
            // thread. That is why AppInitializationCompleted marshals its error box to the UI
            // dispatcher.
            _eventAggregator.GetEvent<AppInitializedEvent>().Subscribe(AppInitializationCompleted);
            _eventAggregator.GetEvent<LoginCompletedEvent>().Subscribe(LoginCompleted);
            _eventAggregator.GetEvent<CertificateSelectedEvent>().Subscribe(CertificateSelected);
            _eventAggregator.GetEvent<ClientCheckerEvent>().Subscribe(ClientCheck);
            _eventAggregator.GetEvent<ModuleNavigationEvent>().Subscribe(ModuleNavigated);

        }

        #endregion // Private Methods

        #region Presentation Properties

        public string ApplicationTitle
        {
            get { return _applicationTitle; }
            set
            {
                _applicationTitle = value;
                RaisePropertyChanged("ApplicationTitle");
            }
        }

        public bool IsHomeActive
        {
            get { return _isHomeActive; }
            set
            {
                _isHomeActive = value;
                RaisePropertyChanged("IsHomeActive");
            }
        }

        public bool IsSettingsActive
        {
            get { return _isSettingsActive; }
            set
            {
                _isSettingsActive = value;
                RaisePropertyChanged("IsSettingsActive");
            }
        }

        public bool IsLoginActive
        {
            get { return _isLoginActive; }
            set
            {
                _isLoginActive = value;
                RaisePropertyChanged("IsLoginActive");
            }
        }

        public bool IsNCTSActive
        {
            get { return _isNCTSActive; }
            set
            {
                _isNCTSActive = value;
                RaisePropertyChanged("IsNCTSActive");
            }
        }

        public bool IsGMSActive
        {
            get { return _isGMSActive; }
            set
            {
                _isGMSActive = value;
                RaisePropertyChanged("IsGMSActive");
            }
        }

        public bool IsICS2Active
        {
            get { return _isICS2Active; }
            set
            {
                _isICS2Active = value;
                RaisePropertyChanged("IsICS2Active");
            }
        }

        public bool IsHelpActive
        {
            get { return _isHelpActive; }
            set
            {
                _isHelpActive = value;
                RaisePropertyChanged("IsHelpActive");
            }
        }

        public bool IsGMSVisible
        {
            get { return _isGMSVisible; }
            set
            {
                _isGMSVisible = value;
                RaisePropertyChanged("IsGMSVisible");
            }
        }

        public bool IsICS2Visible
        {
            get { return _isICS2Visible; }
            set
            {
                _isICS2Visible = value;
                RaisePropertyChanged("IsICS2Visible");
            }
        }

        public bool IsDataExchangeActive
        {
            get { return _isDataExchangeActive; }
            set
            {
                _isDataExchangeActive = value;
                RaisePropertyChanged("IsDataExchangeActive");
            }
        }

        /// <summary>
        /// AllowDefault lets composition succeed when no InternalDataExchangeVM export exists. The
        /// property then stays null, and every use below checks for that. When present, it is the
        /// single shared instance exported by that class.
        /// </summary>
        [Import("InternalDataExchangeVM", typeof(ViewModelBase), AllowDefault = true)]
        public InternalDataExchangeVM DataExchangeModel { get; set; }

        public string CompanyData
        {
            get { return _companyData; }
            set
            {
                _companyData = value;
                RaisePropertyChanged("CompanyData");
            }
        }

        public string OUData
        {
            get { return _ouData; }
            set
            {
                _ouData = value;
                RaisePropertyChanged("OUData");
            }
        }

        public string UserData
        {
            get { return _userData; }
            set
            {
                _userData = value;
                RaisePropertyChanged("UserData");
            }
        }

        public string AuthorizationData
        {
            get { return _authorizationData; }
            set
            {
                _authorizationData = value;
                RaisePropertyChanged("AuthorizationData");
            }
        }

        public string CertificateInfo
        {
            get { return _certificateInfo; }
            set
            {
                _certificateInfo = value;
                RaisePropertyChanged("CertificateInfo");
            }
        }

        public string AppVersion
        {
            get { return _appVersion; }
            set
            {
                _appVersion = value;
                RaisePropertyChanged("AppVersion");
            }
        }
        #endregion // Presentation Properties

        #region Methods

        private void NavigateToLoginPage()
        {
            // RequestNavigate completes through the callback, so the flags, the logout and the
            // version update happen only after the region has handled the request.
            _regionManager.RequestNavigate(RegionNames.MainContentRegion,  new Uri("LoginView", UriKind.Relative), result =>
            {
                IsNCTSActive = false;
                IsGMSActive = false;
                IsHomeActive = false;
                IsHelpActive = false;
                IsSettingsActive = false;
                IsICS2Active = false;
                IsLoginActive = true;

                // Reaching the login page while signed in ends the session, so the Login command
                // also acts as logout.
                if (ApplicationContext.Current.User != null && ApplicationContext.Current.User.IsAuthenticated)
                {
                    ApplicationContext.Current.Authentication.Logout(ApplicationContext.Current.User.UserName);
                }

                AppVersion = GetModuleVersion("MainModule");
            });
        }

        /// <summary>
        /// Setup steps are checked in a fixed order: database, Logistic 2007 database, company,
        /// org unit, admin account (only in work regime "01"), activation, and then login. The
        /// first step not completed wins, so each setup screen appears only after the ones before
        /// it are done.
        /// </summary>
        private void NavigateToHomePage()
        {
            try
            {
                if (!ApplicationContext.Current.DBInitialized)
                {
                    NavigateToDBSetupPage();
                    return;
                }

                if (!ApplicationContext.Current.VelvatorDBInitialized)
                {
                    NavigateToVelvatorDBSetupPage();
                    return;
                }

                if (!ApplicationContext.Current.CompanyInitialized)
                {
                    NavigateToCompanySetupPage();
                    return;
                }

                if (!ApplicationContext.Current.OUInitialized)
                {
                    NavigateToOUSetupPage();
                    return;
                }

                // The regime is compared as the exact string "01". Any other value skips the admin
                // step even when no admin account is set up.
                if (!ApplicationContext.Current.AdminInitialized && ApplicationContext.Current.AppParameters.AppWorkRegime == "01")
                {
                    NavigateToUserAccountSetupPage();
                    return;
                }

                if (!ApplicationContext.Current.IsActivated)
                {
                    NavigateToActivationPage();
                    return;
                }

                if (ApplicationContext.Current.User == null || !ApplicationContext.Current.User.IsAuthenticated)
                {
                    NavigateToLoginPage();
                    return;
                }

                // Reached only when every setup step is done and a user is signed in. The callback
                // clears every other page flag, so only Home is active.
                _regionManager.RequestNavigate(RegionNames.MainContentRegion,  new Uri("HomeView", UriKind.Relative), result => 
                {
                    IsNCTSActive = false;
                    IsGMSActive = false;
                    IsLoginActive = false;
                    IsHelpActive = false;
                    IsSettingsActive = false;
                    IsICS2Active = false;
                    IsHomeActive = true;

                    AppVersion = GetModuleVersion("MainModule");
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void NavigateToSettingsPage()
        {
            try
            {
                // Settings, Help and the three module pages all require a signed-in user and
                // redirect to login otherwise.
                if (ApplicationContext.Current.User == null || !ApplicationContext.Current.User.IsAuthenticated)
                {
                    NavigateToLoginPage();
                    return;
                }

                _regionManager.RequestNavigate(RegionNames.MainContentRegion,  new Uri("SettingsView", UriKind.Relative), result =>
                {
                    // Unlike Home and the module pages, this callback sets only its own flag and
                    // leaves the other page flags as they were.
                    IsSettingsActive = true;
                    AppVersion = GetModuleVersion("MainModule");
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void NavigateToHelpPage()
        {
            try
            {
                if (ApplicationContext.Current.User == null || !ApplicationContext.Current.User.IsAuthenticated)
                {
                    NavigateToLoginPage();
                    return;
                }

                _regionManager.RequestNavigate(RegionNames.MainContentRegion,  new Uri("HelpView", UriKind.Relative), result =>
                {
                    // As with Settings, only this flag is set, and the other page flags keep their
                    // previous values.
                    IsHelpActive = true;
                    AppVersion = GetModuleVersion("MainModule");
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void NavigateToNCTS()
        {
            try
            {
                if (ApplicationContext.Current.User == null || !ApplicationContext.Current.User.IsAuthenticated)
                {
                    NavigateToLoginPage();
                    return;
                }
 
                _regionManager.RequestNavigate(RegionNames.MainContentRegion,  new Uri("NCTSMainView", UriKind.Relative), result =>
                {
                    IsHomeActive = false;
                    IsGMSActive = false;
                    IsLoginActive = false;
                    IsHelpActive = false;
                    IsSettingsActive = false;
                    IsICS2Active = false;
                    IsNCTSActive = true;

                    // The header version here comes from the module being opened, not from
                    // MainModule.
                    AppVersion = GetModuleVersion("NCTSModule");
               });

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void NavigateToGMS()
        {
            try
            {
                if (ApplicationContext.Current.User == null || !ApplicationContext.Current.User.IsAuthenticated)
                {
                    NavigateToLoginPage();
                    return;
                }
 
                _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("GMSMainView", UriKind.Relative), result =>
                {
                    IsHomeActive = false;
                    IsNCTSActive = false;
                    IsLoginActive = false;
                    IsHelpActive = false;
                    IsSettingsActive = false;
                    IsICS2Active = false;
                    IsGMSActive = true;

                    AppVersion = GetModuleVersion("GMSModule");
               });

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void NavigateToICS2()
        {
            try
            {
                if (ApplicationContext.Current.User == null || !ApplicationContext.Current.User.IsAuthenticated)
                {
                    NavigateToLoginPage();
                    return;
                }
 
                _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("ICS2MainView", UriKind.Relative), result =>
                {
                    IsHomeActive = false;
                    IsNCTSActive = false;
                    IsLoginActive = false;
                    IsHelpActive = false;
                    IsSettingsActive = false;
                    IsGMSActive = false;
                    IsICS2Active = true;

                    AppVersion = GetModuleVersion("ICS2Module");
                });

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        private string ParseVersionOfAssembly(string assemblyname)
        {
            var tokens = assemblyname.Split(',').Select(x => x.Trim()).ToList();

            var name = tokens[0];
            var ver = (tokens.Count < 2) ? null : tokens[1];
            var neutral = (tokens.Count < 3) ? null : tokens[2];
            var pkt = (tokens.Count < 4) ? null : tokens[3];
            var arch = (tokens.Count < 5) ? null : tokens[4];

            if (neutral != null && !neutral.StartsWith("Version="))
                throw new ArgumentException("Invalid version: " + neutral);

            // TrimStart strips leading characters drawn from the set of letters in "Version=", not
            // the prefix as a unit. A version made of digits and dots is left intact.
            return neutral.TrimStart("Version=".ToCharArray()).Trim();
        }

        private void NavigateToDBSetupPage()
        {
            try
            {
                // Each setup page marks only Settings as active, and the other flags keep whatever
                // values they had.
                _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("DBSetupView", UriKind.Relative), result =>
                {
                    IsSettingsActive = true;
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void NavigateToVelvatorDBSetupPage()
        {
            try
            {
                _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("LogisticDBSetupView", UriKind.Relative), result =>
                {
                    IsSettingsActive = true;
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void NavigateToCompanySetupPage()
        {
            try
            {
                _regionManager.RequestNavigate(RegionNames.MainContentRegion,  new Uri("CompanySetupView", UriKind.Relative), result =>
                {
                    IsSettingsActive = true;
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void NavigateToOUSetupPage()
        {
            try
            {
                _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("OrgUnitSetupView", UriKind.Relative), result =>
                {
                    IsSettingsActive = true;
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void NavigateToUserAccountSetupPage()
        {
            try
            {
                 _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("UserSetupView", UriKind.Relative), result =>
                {
                    IsSettingsActive = true;
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void NavigateToActivationPage()
        {
            try
            {
                 _regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("ActivationView", UriKind.Relative), result =>
                {
                    IsSettingsActive = true;
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SelectCertificate()
        {
            bool isValid = true;
            try
            {
                string certError = "";
                
                // The signer reports failure through certError rather than by throwing. An empty
                // string means a certificate was chosen.
                XAdESSigner.Current.Certificate = XAdESSigner.Current.SelectCertificate(out certError);

                if (certError != "")
                {
                    MessageBox.Show(certError, "Greška u izboru sertifikata", MessageBoxButton.OK, MessageBoxImage.Warning);
                    isValid = false;
                    CertificateInfo = " - ";
                }
                else
                {
                    // A null certificate with empty error text makes this line throw. The catch
                    // below turns that into a message box and leaves CertificateInfo unchanged.
                    CertificateInfo = XAdESSigner.Current.Certificate.FriendlyName;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                isValid = false;
            }
        }


        /// <summary>
        /// Runs when startup finishes. The header is filled before navigating home, so the setup or
        /// login page that home may redirect to already sees current data. Data exchange starts
        /// only when the optional part was imported. Any other message is the error that stopped
        /// the start-up work, published from its worker thread: it is shown on the UI thread, and
        /// the "COMPLETED" that follows still navigates.
        /// </summary>
        private void AppInitializationCompleted(string message)
        {
            if (message != "COMPLETED")
            {
                DispatcherHelper.UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    MessageBox.Show(message, "Greška pri pokretanju", MessageBoxButton.OK, MessageBoxImage.Error)));
                return;
            }

            RefreshDataDisplay();

            NavigateToHomePage();
            
            if (DataExchangeModel != null)
            {
                DataExchangeModel.StartDataExchangeCommand.Execute(null);
            }

            // Recomputed after navigation, so the flag ends false when the part was not imported.
            // RefreshDataDisplay only ever sets it true.
            IsDataExchangeActive = DataExchangeModel != null ? true : false;
        }

        /// <summary>
        /// Each header text is overwritten only when its source exists, so a missing company or org
        /// unit keeps the previous or placeholder text. For example, OUID 12 with name "Main" gives
        /// "(12) Main".
        /// </summary>
        private void RefreshDataDisplay() 
        {
            //Podatci o preduzeću
            if (ApplicationContext.Current.CompanyData != null)
            {
                CompanyData = ApplicationContext.Current.CompanyData.CompanyName + ", " +
                              ApplicationContext.Current.CompanyData.CompanyTIN;
            }

            //Podatci o org. jedinici
            if (ApplicationContext.Current.OrgUnitData != null)
            {
                OUData = "(" + ApplicationContext.Current.OrgUnitData.OUID + ") " + ApplicationContext.Current.OrgUnitData.Name;

            }

            if (DataExchangeModel != null)
            {
                IsDataExchangeActive = true;

            }

            // GetModuleVersion throws if MainModule is not in the catalog, and that exception
            // leaves this handler before navigation runs.
            AppVersion = GetModuleVersion("MainModule");
        }
    
        /// <summary>
        /// Only "Ok" changes state. The client checker starts, home navigation runs (now passing
        /// the login check), and the user and authorization texts are set. "Error", "Invalid" and
        /// any other result change nothing here.
        /// </summary>
        private void LoginCompleted(string result)
        {
            switch (result)
            {
                case "Ok":
                    ClientNoChecker.Current.StartChecker();
                    NavigateToHomePage();
                    UserData = ApplicationContext.Current.User.FullName;
                    AuthorizationData = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID;

                    break;
                case "Error":
                    break;
                case "Invalid":
                    break;
                default:
                    break;
             }

            // Runs for every result, but returns at once unless a user is authenticated, so only a
            // successful login reveals extra menu entries.
            ConfigureMainMenu();

        }
        
        private void CertificateSelected(string message)
        { 
        
            // The message argument is not used. The text is rebuilt from the certificate the
            // signer now holds, with a bare dash when there is none.
            CertificateInfo = XAdESSigner.Current.Certificate != null ? XAdESSigner.Current.Certificate.FriendlyName : "-" ;
        }
        
        private void ClientCheck(string message)
        {
            // Shown on whatever thread published the event, since the subscription uses Prism's
            // default thread option.
            MessageBox.Show(message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void ModuleNavigated(string moduleName)
        {
            // Only "ICS2Module" is handled. Any other module name leaves every flag as it was.
            switch (moduleName)
            {
                case "ICS2Module":
                    IsHomeActive = false;
                    IsNCTSActive = false;
                    IsLoginActive = false;
                    IsHelpActive = false;
                    IsSettingsActive = false;
                    IsGMSActive = false;
                    IsICS2Active = true;
                    break;
            }

        }

        private void ConfigureMainMenu()
        {
            if (ApplicationContext.Current.User == null || !ApplicationContext.Current.User.IsAuthenticated)
            {
                return;
            }

            // The catalog is resolved from the service locator on each call rather than kept from
            // construction.
            var moduleCatalog = ServiceLocator.Current.GetInstance<IModuleCatalog>();

            // A module counts as present when its catalog entry exists, whether or not it has been
            // loaded.
            var gmsModuleInfo = moduleCatalog.Modules.FirstOrDefault(m => m.ModuleName == "GMSModule");

            if (gmsModuleInfo != null)
            {
                IsGMSVisible = true;
            }

            var ics2ModuleInfo = moduleCatalog.Modules.FirstOrDefault(m => m.ModuleName == "ICS2Module");

            if (ics2ModuleInfo != null)
            {
                IsICS2Visible = true;
            }

        }
        private string GetModuleVersion(string moduleName)
        {
            string moduleVersion = "";

            var moduleCatalog = ServiceLocator.Current.GetInstance<IModuleCatalog>();
            // FirstOrDefault gives null for a name not in the catalog, and reading ModuleType then
            // throws, so every name passed here must be registered.
            var moduleInfo = moduleCatalog.Modules.FirstOrDefault(m => m.ModuleName == moduleName);

            moduleVersion = ParseVersionOfAssembly(moduleInfo.ModuleType);

            return moduleVersion;
        }
        #endregion // Methods

        #region IPartImportsSatisfiedNotification Members

        public void OnImportsSatisfied()
        {
        }

        #endregion

        #region INavigationAware Members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false tells Prism not to reuse this instance for a navigation request, so
            // navigating to it creates a new view.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Relative URIs compare by their text, so this matches only navigation to exactly
            // "ShellView". Arriving at the shell while signed out sends the user to login.
            if (navigationContext.Uri == new Uri("ShellView", UriKind.Relative))
            {
                if (ApplicationContext.Current.User == null || !ApplicationContext.Current.User.IsAuthenticated)
                {
                    NavigateToLoginPage();
                }
            }
        }
        #endregion

        #region IViewIdData Members

        public Guid ViewID
        {
            get;
            set;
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

        #endregion
    }
}
