/*
 * Loads the "VelvatorDatabase" connection string from connections.config in the application
 * folder, splits it into server, catalog, user and password fields, and writes edited fields back
 * into the same attribute. ViewLoaded sets AppPath and queues the read on the dispatcher; Save
 * rewrites the file, re-derives the master connection string and queues CheckDatabase, then
 * CheckAdminDB. Editing any connection field clears the four action flags, and only those two
 * checks set them again. Attach, backup and restore go through DBSetupRepository on the master
 * connection, and import goes through the configured one.
 */
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.Shared;
using Microsoft.Win32;
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Linq;

namespace Velvator.ViewModels
{
    /// <summary>
    /// View model for the settings window. It edits the "VelvatorDatabase" entry in
    /// connections.config and runs database actions. Attach, backup, restore and import stay
    /// disabled until a connection check succeeds.
    /// </summary>
    [Export("DBSetupVM", typeof(GalaSoft.MvvmLight.ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DBSetupVM : WorkspaceViewModel
    {
        /// <summary>
        /// Captured on the thread that constructs the view model, which SettingsView does in its
        /// constructor. LoadConnString, CheckDatabase and CheckAdminDB queue their work on it with
        /// BeginInvoke, so their field setters and message boxes run there after the calling
        /// handler has returned.
        /// </summary>
        private Dispatcher _dispatcher;
        /// <summary>
        /// Raw connection string as read from, or last written to, connections.config; Save
        /// replaces it only after the file has been saved.
        /// </summary>
        private string ConnString { get; set; }
        /// <summary>
        /// Derived from ConnString by SetupMasterConnString and recomputed whenever LoadConnString
        /// or Save changes ConnString.
        /// </summary>
        private string ConnStringMaster { get; set; }
        /// <summary>
        /// Application base directory set by GetAppLocation; every path to connections.config and
        /// actv.key is built from it, so it must be set before LoadConnString runs.
        /// </summary>
        private string AppPath { get; set; }

        public DBSetupVM()
        {
            InitializeCommands();

            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        public RelayCommand SaveCommand { get; set; }
        public RelayCommand RefreshConnStringCommand { get; set; }
        public RelayCommand CheckDBCommand { get; set; }
        public RelayCommand AttachDBCommand { get; set; }
        public RelayCommand BackupDBCommand { get; set; }
        public RelayCommand RestoreDBCommand { get; set; }
        public RelayCommand CloseCommand { get; set; }
        public RelayCommand ImportAppSettingsCommand { get; set; }
        public RelayCommand CancelActivationCommand { get; set; }
        public RelayCommand ViewLoadedCommand { get; set; }

        private bool _isSettingsAvailable;
        public bool IsSettingsAvailable
        {
            get { return _isSettingsAvailable; }
            set
            {
                _isSettingsAvailable = value;
                RaisePropertyChanged("IsSettingsAvailable");
            }
        }

        private string _dbServerName;
        /// <summary>
        /// Every edit of this field and the other three connection fields calls LockDBActions,
        /// including the assignments made while loading, so a value enables database actions only
        /// after a check has run against it.
        /// </summary>
        public string DBServerName
        {
            get { return _dbServerName; }
            set
            {
                _dbServerName = value;
                RaisePropertyChanged("DBServerName");
                LockDBActions();
            }
        }
        private string _dbName;
        public string DBName
        {
            get { return _dbName; }
            set
            {
                _dbName = value;
                RaisePropertyChanged("DBName");
                LockDBActions();
            }
        }
        private string _dbUserName;
        public string DBUserName
        {
            get { return _dbUserName; }
            set
            {
                _dbUserName = value;
                RaisePropertyChanged("DBUserName");
                LockDBActions();
            }
        }
        /// <summary>
        /// The getter always returns "", so the password is never shown again. Save reads the loaded
        /// or typed value from _dbPassword.
        /// </summary>
        private string _dbPassword;
        public string DBPassword
        {
            get { return ""; }
            set
            {
                _dbPassword = value;
                RaisePropertyChanged("DBPassword");
                LockDBActions();
            }
        }
        private string _mdf;
        public string MDF
        {
            get { return _mdf; }
            set
            {
                _mdf = value;
                RaisePropertyChanged("MDF");
            }
        }
        private string _ldf;
        public string LDF
        {
            get { return _ldf; }
            set
            {
                _ldf = value;
                RaisePropertyChanged("LDF");
            }
        }
        private string _dbStatus;
        public string DBStatus
        {
            get { return _dbStatus; }
            set
            {
                _dbStatus = value;
                RaisePropertyChanged("DBStatus");
            }
        }

        private bool _canAttach;
        /// <summary>
        /// Set only by CheckAdminDB, on the master connection; LockDBActions clears it together
        /// with the other three flags.
        /// </summary>
        public bool CanAttach
        {
            get { return _canAttach; }
            set
            {
                _canAttach = value;
                RaisePropertyChanged("CanAttach");
            }
        }
        private bool _canBackup;
        /// <summary>
        /// CanBackup, CanRestore and CanImportAppSettings are set together, and only when
        /// CheckDatabase finds the configured database.
        /// </summary>
        public bool CanBackup
        {
            get { return _canBackup; }
            set
            {
                _canBackup = value;
                RaisePropertyChanged("CanBackup");
            }
        }
        private bool _canRestore;
        public bool CanRestore
        {
            get { return _canRestore; }
            set
            {
                _canRestore = value;
                RaisePropertyChanged("CanRestore");
            }
        }

        private bool _canImportAppSettings;
        public bool CanImportAppSettings
        {
            get { return _canImportAppSettings; }
            set
            {
                _canImportAppSettings = value;
                RaisePropertyChanged("CanImportAppSettings");
            }
        }
        #region Private Members       

        #region Command Actions

        /// <summary>
        /// Save, refresh, check, cancel activation, load and close can always execute. Attach,
        /// backup, restore and import read their flag each time their CanExecute is queried, so a
        /// changed flag shows on bound buttons once the command state is queried again.
        /// </summary>
        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(Save, false);
            RefreshConnStringCommand = new RelayCommand(LoadConnString, false);
            CheckDBCommand = new RelayCommand(CheckDatabase, false);
            AttachDBCommand = new RelayCommand(AttachDB, () => CanAttach, false);
            BackupDBCommand = new RelayCommand(BackupDB, () => CanBackup, false);
            RestoreDBCommand = new RelayCommand(RestoreDB, () => CanRestore, false);
            ImportAppSettingsCommand = new RelayCommand(ImportAppSettings, () => CanImportAppSettings, false);
            CancelActivationCommand = new RelayCommand(CancelActivation, false);
            ViewLoadedCommand = new RelayCommand(ViewLoaded, false);
            CloseCommand = new RelayCommand(Close, false);
        }
        #endregion
        
        #region Services
        private void LoadSettings()
        {
            LoadDBSettings();
        }
        private void LoadDBSettings()
        {
            // AppPath must be set first: GetConnString builds the connections.config path from it
            // when LoadConnString's queued work runs.
            GetAppLocation();
            LoadConnString();
        }
        /// <summary>
        /// Queued rather than run directly, so exceptions thrown while reading or parsing the
        /// string are caught and shown here and never reach the catch in ViewLoaded.
        /// </summary>
        private void LoadConnString()
        {
            _dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                try
                {
                    ConnString = GetConnString();
                    // A malformed string already throws here, in SetupMasterConnString's own
                    // builder, before any field is assigned, so the fields keep their previous
                    // values.
                    SetupMasterConnString();
                    var builder = new SqlConnectionStringBuilder(ConnString);

                    // Each of these four assignments calls LockDBActions, so a reload also
                    // disables all database actions until the next check.
                    DBServerName = builder.DataSource;
                    DBName = builder.InitialCatalog;
                    DBUserName = builder.UserID;
                    // The getter never shows it, but Save writes the stored password again unless
                    // another one is typed.
                    DBPassword = builder.Password;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));
        }
        /// <summary>
        /// Keeps the server and credentials but targets master. Attach, backup and restore go
        /// through this, since the target database may not exist yet or must not be the open
        /// catalog during a restore. For example, "Data Source=srv;Initial Catalog=Velvator;..."
        /// becomes "...Initial Catalog=master;...".
        /// </summary>
        private void SetupMasterConnString()
        {
            var dbConnectionBuilder = new SqlConnectionStringBuilder(this.ConnString);
            dbConnectionBuilder.InitialCatalog = "master";
            ConnStringMaster = dbConnectionBuilder.ToString();
        }
        /// <summary>
        /// Called from the four connection field setters, so any typed change disables attach,
        /// backup, restore and import until CheckDatabase or CheckAdminDB enables them again.
        /// </summary>
        private void LockDBActions()
        {
            CanAttach = false;
            CanRestore = false;
            CanBackup = false;
            CanImportAppSettings = false;
        }
        private void Save()
        {
            try
            {
                // Only server, catalog, user ID and password are written over the existing string,
                // so its other keywords stay. Windows sign-in stays while no user name is given.
                SqlConnectionStringBuilder ConnStringConfig = new SqlConnectionStringBuilder(ConnString);                

                ConnStringConfig.DataSource = DBServerName;
                ConnStringConfig.InitialCatalog = DBName;
                ConnStringConfig.UserID = DBUserName;

                ConnStringConfig.Password = _dbPassword;
                // For example, integrated security true with user "sa" becomes false, and with no
                // user it stays true; a false value never turns back to true here.
                ConnStringConfig.IntegratedSecurity = ConnStringConfig.IntegratedSecurity && string.IsNullOrEmpty(DBUserName);

                var connectionDocument = XDocument.Load(AppPath + "\\connections.config");

                if (connectionDocument == null)
                    return;
                // Takes the first connectionStrings element and, inside it, the first child named
                // "VelvatorDatabase". A missing element or name attribute throws, and the catch
                // below shows the message.
                var element = connectionDocument.Descendants("connectionStrings").FirstOrDefault().Descendants()
                            .FirstOrDefault(d => d.Attribute("name").Value == "VelvatorDatabase");
                // Only the value of the connectionString attribute on that element is replaced. If
                // the attribute is missing, FirstOrDefault returns null and the assignment throws
                // into the catch below.
                element.Attributes().FirstOrDefault(a => a.Name == "connectionString").Value = ConnStringConfig.ToString();

                connectionDocument.Save(AppPath + "\\connections.config");
                // Updated only after the file is saved, so a failed write leaves ConnString
                // matching the file.
                ConnString = ConnStringConfig.ToString();

                // Re-derived so that attach, backup and restore use the newly saved server and
                // credentials.
                SetupMasterConnString();

                // Both checks are queued and finish after Save returns. CheckDatabase refreshes
                // command state itself when it succeeds, CheckAdminDB always.
                CheckDatabase();
                CheckAdminDB();

                RefreshAllFields();

                RefreshCommandsCanExecute();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }        

        /// <summary>
        /// Uses the same lookup as Save: the first connectionStrings element, its first descendant
        /// named VelvatorDatabase, and that element's connectionString attribute. Any failure,
        /// including a missing file, is rethrown as a new Exception whose message is the fixed
        /// prefix plus the original message; the original exception object is not attached.
        /// </summary>
        private string GetConnString()
        {
            try
            {
                var connectionDocument = XDocument.Load(AppPath + "\\connections.config");

                if (connectionDocument == null)
                    return "";

                var element = connectionDocument.Descendants("connectionStrings").FirstOrDefault().Descendants()
                            .FirstOrDefault(d => d.Attribute("name").Value == "VelvatorDatabase");

                var connstring = element.Attributes().FirstOrDefault(a => a.Name == "connectionString").Value.ToString();
                return connstring;
            }
            catch (Exception ex)
            {
                throw new Exception("Greška pri čitanju ConnString-a!\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// AppDomain.CurrentDomain.BaseDirectory is the folder the application was started from;
        /// any failure is rethrown with a prefixed message, which ViewLoaded shows.
        /// </summary>
        private void GetAppLocation()
        {
            try
            {
                AppPath = System.AppDomain.CurrentDomain.BaseDirectory;
            }
            catch (Exception ex)
            {
                throw new Exception("Greška pri čitanju instalacione putanje softvera!\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// Tests the configured catalog itself through ConnString and asks the repository whether
        /// DBName exists. A true result enables backup, restore and import. False means the server
        /// answered but the database was not found, and the flags are left as they are. An
        /// exception means the connection failed, and its message is appended to the warning.
        /// </summary>
        private void CheckDatabase()
        {
            UiServices.SetBusyState();
            _dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                try
                {
                    using (var repo = new DBSetupRepository(ConnString))
                    {
                        // CheckDB is given DBName, the field shown in the form, while the
                        // connection itself goes to whatever catalog ConnString holds.
                        if (repo.CheckDB(DBName))
                        {
                            MessageBox.Show("Parametri za povezivanje su ispravni!", "Info", MessageBoxButton.OK, MessageBoxImage.Information);

                            CanRestore = true;
                            CanBackup = true;
                            CanImportAppSettings = true;
                            RefreshCommandsCanExecute();
                        }
                        else
                        { 
                            MessageBox.Show("Uspostavljena je veza sa serverom ali nije pronađena baza podataka!", 
                                "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string msg = "Neuspešno povezivanje sa bazom podataka!\r\n";
                                msg += "Parametri za povezivanje nisu ispravni.\r\n";
                                msg += "Detalji:\r\n";
                                msg += ex.Message;
                    MessageBox.Show(msg, "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                
            }));
        }
        /// <summary>
        /// Uses ConnStringMaster, so the result does not depend on the configured catalog existing;
        /// for that reason attach can be enabled while backup and restore stay off.
        /// </summary>
        private void CheckAdminDB()
        {
            UiServices.SetBusyState();
            _dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // CanAttach follows the repository result directly: true only when CheckAdminDB
                // reports success. A server it can't reach leaves attach off; CheckDatabase,
                // queued first, has already shown why.
                try
                {
                    using (var repo = new DBSetupRepository(this.ConnStringMaster))
                    {
                        if (!repo.CheckAdminDB())
                        {
                            CanAttach = false;
                        }
                        else { CanAttach = true; }
                    }
                }
                catch (Exception)
                {
                    CanAttach = false;
                }
                RefreshCommandsCanExecute();
            }));
        }
        private void LoadDBFileLocations()
        {
            string mdf = "";
            string ldf = "";
            try
            {
                using (var repo = new DBCheckRepository())
                {
                    mdf = repo.GetDBMDFFilePath();
                    ldf = repo.GetDBLDFFilePath();
                }
            }
            catch (Exception) { }

            this.MDF = mdf;
            this.LDF = ldf;
        }
        /// <summary>
        /// Asks for the data file, then the log file, asks for confirmation, and then attaches both
        /// on the master connection under the name in DBName. Cancelling either dialog returns ""
        /// and leaves silently. A path that does not exist shows a warning. Answering No at the
        /// confirmation stops before the repository is created.
        /// </summary>
        private void AttachDB()
        {
            try
            {
                string pathMdf = GetOpenFilePath("mdf");
                if (String.IsNullOrEmpty(pathMdf))
                    return;
                if (File.Exists(pathMdf) == false)
                {
                    MessageBox.Show("Niste izabrali MDF fajl! Povezivanje baze nije moguće.", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                string pathLdf = GetOpenFilePath("ldf");
                if (String.IsNullOrEmpty(pathLdf))
                    return;
                if (File.Exists(pathLdf) == false)
                {
                    MessageBox.Show("Niste izabrali LDF fajl! Povezivanje baze nije moguće.", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                string msg = "";
                    msg = "Da li ste sigurni da želite da povežete bazu sa zadatim parametrima?\r\n";
                    msg += "Naziv: " + DBName + "\r\n";
                    msg += "MDF: " + pathMdf + "\r\n";
                    msg += "LDF: " + pathLdf + "\r\n";
                    if (MessageBox.Show(msg, "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }; 
                using (var repo = new DBSetupRepository(this.ConnStringMaster))
                {
                    // The repository receives the name, the data file and the log file in that
                    // order; the name comes from DBName, not from either file.
                    repo.AttachDB(DBName, pathMdf, pathLdf);
                }
                MessageBox.Show("Baza podataka je uspešno povezana sa serverom!", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                // Repository and dialog errors all land here and are shown as an error box, so the
                // command returns normally after reporting them.
                string msg = ex.GetInnerExceptionMessage();
                MessageBox.Show(msg, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Uses a save dialog, so the path may name a file that does not exist yet; cancelling
        /// returns "" and nothing is done. The backup runs on the master connection for the
        /// database named in DBName.
        /// </summary>
        private void BackupDB()
        {
            try
            {
                string backuppath = GetSaveFilePath("bak");
                if (String.IsNullOrEmpty(backuppath))
                    return;
                using (var repo = new DBSetupRepository(this.ConnStringMaster))
                {
                    repo.BackupDB(DBName, backuppath);
                }
                MessageBox.Show("Rezervna kopija baze podataka kreirana!", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                string msg = ex.GetInnerExceptionMessage();
                MessageBox.Show(msg, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Unlike AttachDB, there is no separate empty-path check: a cancelled dialog returns "",
        /// File.Exists("") is false, and the invalid-path warning shows. Only a Yes at the
        /// confirmation reaches the repository.
        /// </summary>
        private void RestoreDB()
        {
            try
            {
                string backuppath = GetOpenFilePath("bak");
                if (File.Exists(backuppath) == false)
                {
                    MessageBox.Show("Neispravna putanja BAK fajla!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                string msg = "";
                        msg = "Da li ste sigurni da želite da obnovite bazu iz rezervne kopije?\r\n";
                        msg += "Naziv: " + DBName + "\r\n";
                        msg += "BAK fajl: " + backuppath + "\r\n";
                        msg += "SVI PODACI U AKTIVNOJ BAZI ĆE BITI PREGAŽENI SA PODACIMA IZ REZERVNE KOPIJE!";
                        if (MessageBox.Show(msg, "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                        {
                            return;
                        };
                using (var repo = new DBSetupRepository(this.ConnStringMaster))
                {
                    repo.RestoreDB(DBName, backuppath);
                }
                MessageBox.Show("Baza podataka je obnovljena!", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                string msg = ex.GetInnerExceptionMessage();
                MessageBox.Show(msg, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Imports into the configured database through ConnString, not the master string, reading
        /// from the fixed source database name below. The repository's bool selects the success or
        /// the warning message; an exception shows its message as an error instead.
        /// </summary>
        private void ImportAppSettings()
        {
            try
            {
                // The source name is fixed and shown in the confirmation text, so the user sees
                // which database will be read before agreeing.
                string Db = "VelvatorCM";
                string msg = "";
                msg = "Da li ste sigurni da želite da importujete podatke iz prethodne verzije (NCTS4)?\r\n";
                msg += "Naziv baze: " + Db + "\r\n";
                msg += "SVI OSNOVNI PODACI U AKTIVNOJ BAZI ĆE BITI PREGAŽENI SA PODACIMA IZ PRETHODNE VERZIJE!";
                if (MessageBox.Show(msg, "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                };

                bool res = false;
                using (var repo = new DBSetupRepository(this.ConnString))
                {
                    res = repo.ImportAppSettings(Db);
                }

                if (res == true)
                {
                    MessageBox.Show("Prenos podataka je uspešno završen!",
                        "Info",
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Prenos podataka nije uspeo!", "Info", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.GetInnerExceptionMessage();
                MessageBox.Show(msg, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Looks for actv.key only in AppPath. The file is deleted only after the user answers Yes,
        /// and a missing file only shows a warning.
        /// </summary>
        private void CancelActivation()
        {
            if (File.Exists(AppPath + "\\actv.key"))
            {
                if (MessageBox.Show("Poništavate aktivaciju programa?",
                    "Potvrdi",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    File.Delete(AppPath + "\\actv.key");
                }
            }
            else
            {
                MessageBox.Show("Ne postoji aktivacioni ključ!", 
                    "Upozorenje", 
                    MessageBoxButton.OK, 
                    MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Builds a single-entry filter from the extension; for example, "mdf" gives "MDF fajl
        /// (.mdf)|*.mdf". ShowDialog returns a bool?, and only true returns the chosen name;
        /// cancelling or closing returns "", which callers treat as no selection.
        /// </summary>
        private string GetOpenFilePath(string filetype)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = filetype.ToUpper() + " fajl (." + filetype + ")|*." + filetype;
            openFileDialog.Title = "Izaberite ." + filetype + " fajl";
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == true)
                return openFileDialog.FileName;
            else return "";
        }
        /// <summary>
        /// Same filter and title as GetOpenFilePath, but with a save dialog, so the returned path
        /// need not exist.
        /// </summary>
        private string GetSaveFilePath(string filetype)
        {
            SaveFileDialog openFileDialog = new SaveFileDialog();
            openFileDialog.Filter = filetype.ToUpper() + " fajl (." + filetype + ")|*." + filetype;
            openFileDialog.Title = "Izaberite ." + filetype + " fajl";
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == true)
                return openFileDialog.FileName;
            else return "";
        }

        /// <summary>
        /// Closes the window that shows this view model; hosted in another window's region, it
        /// closes nothing.
        /// </summary>
        private void Close()
        {
            // Matches windows by reference on DataContext and closes only the first match.
            var window = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.DataContext == this);
            if (window != null)
            {
                window.Close();
            }
        }

        /// <summary>
        /// Only GetAppLocation's synchronous failure can reach this catch; errors from the queued
        /// connection-string read are shown inside LoadConnString.
        /// </summary>
        private void ViewLoaded()
        {
            try
            {
                LoadSettings();
            }
            catch (Exception ex)
            {
                string msg = ex.GetInnerExceptionMessage();
                MessageBox.Show(msg, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion
        #endregion
    }
}
