/*
 * Runs the application's data and module setup on a background worker and reports the outcome.
 * InitializeApplication first resolves the LM2007 connection string from the install folder, the
 * registry or configuration. It then checks both databases and loads settings, reference and
 * master data. It picks partner, exchange-rate and tariff sources from the loaded parameters,
 * checks the admin account and activation key, and loads on-demand modules. Results land in
 * ApplicationContext; an exception is published through AppInitializedEvent, and on completion
 * COMPLETED goes out through both the event and InitializationCompleted.
 */
using Velvator.Data;
using Velvator.MasterData;
using Velvator.Modularity;
using Velvator.ReferenceData;
using Velvator.Shared;
using CommonServiceLocator;
using Microsoft.Win32;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;

namespace Velvator
{
    public class AppInitializer
    {
        private static AppInitializer _appInitializer;        

        private readonly IModuleManager _moduleManager;
        private readonly IModuleTracker _moduleTracker;

        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Lazily created shared instance; because the constructor resolves services from
        /// ServiceLocator, the first read must come after the container and locator are set up, as
        /// it does in the bootstrapper's InitializeShell.
        /// </summary>
        public static AppInitializer Current
        {
            get
            {
                if (_appInitializer == null)
                    _appInitializer = new AppInitializer();
                return _appInitializer;
            }
        }
        
        /// <summary>
        /// Invoked from RunWorkerCompleted with the string COMPLETED; handlers are combined with
        /// +=.
        /// </summary>
        public Action<string> InitializationCompleted { get; set; }

        /// <summary>
        /// DoWork runs on a thread-pool thread; RunWorkerCompleted is raised back on the starting
        /// thread when it has a synchronization context, such as the UI thread that calls
        /// StartInitialization.
        /// </summary>
        private BackgroundWorker _mainBgWorker = new BackgroundWorker();
               
        public AppInitializer()
        {
            _moduleManager = ServiceLocator.Current.GetInstance<IModuleManager>();
            _moduleTracker = ServiceLocator.Current.GetInstance<IModuleTracker>();
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            
            _mainBgWorker.DoWork += _mainBgWorker_DoWork;
            _mainBgWorker.RunWorkerCompleted += _mainBgWorker_RunWorkerCompleted;
        }
        
        public void StartInitialization()
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is still busy, so
            // this must not be called again before completion.
            _mainBgWorker.RunWorkerAsync();
        }

        private void InitializeApplication()
        {
            try
            {
                // Must run before CheckLogisticDBSettings, which opens the LM2007 database with
                // this connection string.
                SetLogistic2007ConnString(GetLogistic2007AppLocation());

                // AppParameters, CompanyData and OrgUnitData used further down come from
                // LoadAppSettings, so the later steps rely on this check having passed.
                if (CheckDatabaseSettings())
                {
                    //Kolekcija parametara//Shared
                    LoadAppSettings();
                    //Reference data//ReferenceData
                    LoadReferenceData();
                    //Master data//MasterData
                    LoadMasterData();
                }

                if (CheckLogisticDBSettings())
                {
                    // CheckLogisticDBSettings has just stored this same result in
                    // VelvatorDBInitialized.
                    if (ApplicationContext.Current.VelvatorDBInitialized)
                    {

                        // When a source parameter is 02 the matching LM2007 loader runs; for
                        // partners any other value calls LoadPartners, while for exchange rates
                        // and customs tariff other values load nothing here.
                        if (ApplicationContext.Current.AppParameters.PartnersSource == "02") LoadLM2007Partners();
                        else LoadPartners(); 

                        if (ApplicationContext.Current.AppParameters.ExchangeRatesSource == "02") LoadLM2007ExchangeRates();

                        if (ApplicationContext.Current.AppParameters.CustomsTariffSource == "02") LoadLM2007CustomsTariff();
                    }
                }

                // CheckActivation reads the company TIN and unit ID loaded above; if they are
                // missing, its own empty catch leaves activation off.
                CheckAdminAccount();
                CheckActivation();
                
                SetServices(); 
                LoadModules();

                LoadUIData(); 
            }
            catch (Exception ex)
            {
                // The exception stops here, so the worker finishes normally and RunWorkerCompleted
                // still publishes COMPLETED after this message; steps after the failing one are
                // skipped.
                _eventAggregator.GetEvent<AppInitializedEvent>().Publish(ex.GetInnerExceptionMessage());
            }
        }

        private void LoadReferenceData()
        {
            var ReferenceDataLoader = new ReferenceDataLoader();
            ReferenceDataLoader.LoadReferenceData();
        }
        private void LoadMasterData()
        {
            var MasterDataLoader = new MasterDataLoader();
            MasterDataLoader.LoadMasterData();
            MasterDataLoader.LoadAllowedOUs();
        }

        /// <summary>
        /// The DBSetup.xml next to the old application wins. The registry and connections.config
        /// are used only while the connection string is still empty; where neither gives one, the
        /// "Logistic2007DB" saved in the program's configuration.
        /// </summary>
        private void SetLogistic2007ConnString(string apppath)
        {
            try
            {
                // Example: LocalPath C:\App\Bin\ gives C:\App\Bin\..\Pomocni\DBSetup.xml, the
                // Pomocni folder beside Bin; an empty path makes the lookup relative to the
                // working directory.
                if (File.Exists(apppath + @"..\Pomocni\DBSetup.xml"))
                {
                    var xdbsetup = XDocument.Load(apppath + @"..\Pomocni\DBSetup.xml");
                    if (xdbsetup == null) ApplicationContext.Current.Logistic2007ConnString = "";
                    else
                    {
                        // Expects a BazaPodataka root with Server, Baza, Username and Password
                        // children; a missing element throws NullReferenceException, which the
                        // catch below wraps.
                        var xdb = xdbsetup.Element("BazaPodataka");
                        var sb = new SqlConnectionStringBuilder();
                        sb.DataSource = xdb.Element("Server").Value;
                        sb.InitialCatalog = xdb.Element("Baza").Value;
                        sb.UserID = xdb.Element("Username").Value;
                        sb.Password = xdb.Element("Password").Value;
                        ApplicationContext.Current.Logistic2007ConnString = sb.ConnectionString;
                    }
                }

                // This is an exact comparison with the empty string, so a null value skips the
                // registry step and goes on to the configuration fallback.
                if (ApplicationContext.Current.Logistic2007ConnString == "")
                {
                    var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Digital solutions\Velvator CM", false);
                    if (key == null) key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Digital solutions\Velvator CM", false);
                    if (key != null)
                    {
                        // The Path value names the folder holding connections.config; its entry
                        // named VelvatorDatabase supplies the connectionString attribute, and a
                        // missing section, entry or attribute throws.
                        string path = key.GetValue("Path", "").ToString();
                        var config = XDocument.Load(path + @"\connections.config");
                        if (config == null) ApplicationContext.Current.Logistic2007ConnString = "";
                        else ApplicationContext.Current.Logistic2007ConnString = config.Descendants("connectionStrings").FirstOrDefault().Descendants()
                            .FirstOrDefault(d => d.Attribute("name").Value == "VelvatorDatabase").Attributes().FirstOrDefault(a => a.Name == "connectionString").Value.ToString();
                    }
                }

                // The ?. yields null when no Logistic2007DB entry exists, so the connection string
                // can end up null.
                if (string.IsNullOrEmpty(ApplicationContext.Current.Logistic2007ConnString))
                    ApplicationContext.Current.Logistic2007ConnString = System.Configuration.ConfigurationManager.ConnectionStrings["Logistic2007DB"]?.ConnectionString;
            }
            catch (Exception ex)
            {
                // The new exception keeps the original message after a fixed prefix;
                // InitializeApplication's catch then publishes it.
                throw new Exception("Greška pri čitanju ConnString-a!\r\n" + ex.Message);
            }
        }

        private string GetLogistic2007AppLocation()
        {
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Logistic manager 2007", false);
                if (key == null) key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Logistic manager 2007", false);

                if (key != null) return (key.GetValue("LocalPath", "").ToString());
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception("Greška pri čitanju instalacione putanje softvera!\r\n" + ex.Message);
            }
        }

        private void LoadPartners()
        {
            var DataLoader = new MasterDataLoader();
            DataLoader.LoadPartners();
        }

        private void LoadLM2007Partners()
        {
            var DataLoader = new MasterDataLoader();
            DataLoader.LoadLM2007Partners();
        }

        private void LoadLM2007ExchangeRates()
        {
            var DataLoader = new MasterDataLoader();
            DataLoader.LoadLM2007ExchangeRates();
        }

        private void LoadLM2007CustomsTariff()
        {
            var DataLoader = new MasterDataLoader();
            DataLoader.LoadLM2007CustomsTariff();
        }

        private void SetServices()
        {
        }

        /// <summary>
        /// Loads the OnDemand modules found in the catalog; the module manager brings in each
        /// module's dependencies first.
        /// </summary>
        private void LoadModules()
        {
            var catalog = ServiceLocator.Current.GetInstance<IModuleCatalog>();
            // Only OnDemand entries are loaded here; Prism initializes WhenAvailable modules
            // itself.
            foreach (var module in catalog.Modules.Where(m => m.InitializationMode == InitializationMode.OnDemand).ToList())
            {
                _moduleManager.LoadModule(module.ModuleName);
            }
        }

        private void LoadUIData()
        {
            UIData.DateInterval = new DateIntervalModel();
        }

        private void CheckActivation()
        {
            try
            {
                // The key file is looked up relative to the working directory; without it
                // activation stays as it was.
                if (!File.Exists("actv.key")) return;
                string actKey = File.ReadAllText("actv.key");
                var val = new SKGL.Validate();
                // The first 5 characters are a location code and the next 20 the serial key; a
                // file shorter than 25 characters throws ArgumentOutOfRangeException, swallowed by
                // the empty catch.
                val.Key = actKey.Substring(5, 20);
                val.secretPhase = "<SECRET_PHASE>";
                if (val.IsValid)
                {
                    // The location ID holds a 4-character location hash followed by a 2-character
                    // client number; an empty ID makes Substring throw into the empty catch.
                    string locID = GetLocationID(actKey.Substring(0, 5));
                    string clientNo = locID.Substring(4, 2);
                    string locKeyStr = locID.Substring(0, 4);

                    var _cfg = new SKGL.SerialKeyConfiguration();
                    // Binds the key to this company and unit: the hash of TIN followed by OUID, as
                    // a decimal string, must equal the first four characters of the location ID.
                    string locDataStr = ApplicationContext.Current.CompanyData.CompanyTIN + ApplicationContext.Current.OrgUnitData.OUID;
                    int locKey = _cfg.Get8BitHash(locDataStr, 10000);

                    // Both the location match and the machine check must pass before the client
                    // number is stored.
                    if (locKey.ToString() == locKeyStr && val.IsOnRightMachine)
                    {
                        ApplicationContext.Current.ClientNo = clientNo;
                        ApplicationContext.Current.IsActivated = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private string GetLocationID(string locationCode)
        {
            // Yields an empty string both for an invalid code and on any exception.
            try
            {
                var val = new SKGL.ValidateLocation();
                val.Key = locationCode;
                if (val.IsValid)
                {
                    return (val.LocationID);
                }
                else return "";
            }
            catch (Exception)
            {
                return ("");
            }
        }

        private bool CheckDatabaseSettings()
        {
            bool result = AppSettingsLoader.Current.CheckDB();
            ApplicationContext.Current.DBInitialized = result;
            return result;
        }

        private bool CheckLogisticDBSettings()
        {
            bool result = AppSettingsLoader.Current.CheckLogisticDB();
            ApplicationContext.Current.VelvatorDBInitialized = result;
            return result;
        }

        private void CheckAdminAccount()
        {
            ApplicationContext.Current.AdminInitialized = AppSettingsLoader.Current.CheckAdminAccount();
        }

        private void LoadAppSettings()
        {
            AppSettingsLoader.Current.LoadApplicationSettings();
        }

        private void SetupLPSClient()
        {
            var catalog = ServiceLocator.Current.GetInstance<IModuleCatalog>();
            var lpsClientModule = catalog.Modules.FirstOrDefault(m => m.ModuleName == "LPSClientModule");
            if (lpsClientModule != null)
            {
                var moduleTrackingState = _moduleTracker.GetModuleTrackingState("LPSClientModule");
                if (moduleTrackingState.ModuleInitializationStatus == ModuleInitializationStatus.InitializeCompleted)
                {
                    var lpsModuleInfo = catalog.Modules.FirstOrDefault(m => m.ModuleName == "LPSClientModule");
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread, so InitializeApplication must not touch UI elements directly.
        /// </summary>
        private void _mainBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            InitializeApplication();
        }

        private void _mainBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // InitializeApplication handles its own exceptions, so this runs after both success
            // and a handled failure.
            _eventAggregator.GetEvent<AppInitializedEvent>().Publish("COMPLETED");
            InitializationCompleted?.Invoke("COMPLETED");
        }
    }
}
