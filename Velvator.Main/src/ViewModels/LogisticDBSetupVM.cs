/*
 * View model for a database setup step that edits the server, database and credentials of the
 * connection string named Logistic2007DB. When the view loads, LoadDBSettings fills the fields
 * from the application configuration and runs CheckDatabase. The check sets DBStatus and
 * CanShowNext, and CanShowNext enables NextCommand, which navigates the main content region to
 * CompanySetupView. Save writes the typed values into the executable's configuration file and into
 * ApplicationContext, then checks again. AttachDB attaches the MDF and LDF files through the
 * server's master database, and MEF exports the class as one shared instance.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Velvator.Shared;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows;

namespace Velvator.ViewModels
{
	[Export("LogisticDBSetupVM", typeof(ViewModelBase))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class LogisticDBSetupVM : ViewModelBase
	{
		private IEventAggregator _eventAggregator;
		private readonly IRegionManager _regionManager;

		#region Private data
		private bool _isSettingsAvailable;
		private string _dbServerName;
		private string _dbName;
		private string _dbUserName;
		private string _dbPassword;
		private string _mdf;
		private string _ldf;
		private string _dbStatus;
		private bool _canShowNext;
		#endregion

		#region Commands
		private RelayCommand _saveCommand;
		private RelayCommand _attachDBCommand;
		private RelayCommand _nextCommand;
		private RelayCommand _viewLoadedCommand;
        #endregion

		#region Costructors
		[ImportingConstructor]
		public LogisticDBSetupVM(IEventAggregator eventAggregator, IRegionManager regionManager)
		{
			// Commands are created first because the CanShowNext setter calls
			// NextCommand.RaiseCanExecuteChanged, which would throw while NextCommand is still
			// null.
			InitializeCommands();

			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
		}
		#endregion


		#region Commanding properties
		public RelayCommand SaveCommand
		{
			get { return _saveCommand; }
			set { _saveCommand = value; }
		}

		public RelayCommand AttachDBCommand
		{
			get { return _attachDBCommand; }
			set { _attachDBCommand = value; }
		}

		public RelayCommand NextCommand
		{
			get { return _nextCommand; }
			set { _nextCommand = value; }
		}

		public RelayCommand ViewLoadedCommand
		{
			get { return _viewLoadedCommand; }
			set { _viewLoadedCommand = value; }
		}
		#endregion

		#region Public properties
		public bool IsSettingsAvailable
		{
			get { return this._isSettingsAvailable; }
			set
			{
				_isSettingsAvailable = value;
				RaisePropertyChanged("IsSettingsAvailable");
			}
		}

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

		public string MDF
		{
			get { return _mdf; }
			set
			{
				_mdf = value;
				RaisePropertyChanged("MDF");
			}
		}

		public string LDF
		{
			get { return _ldf; }
			set
			{
				_ldf = value;
				RaisePropertyChanged("LDF");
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

		private void InitializeCommands()
		{
			SaveCommand = new RelayCommand(Save);
			AttachDBCommand = new RelayCommand(AttachDB);
			// Next is enabled only while CanShowNext is true, so it stays disabled until a check
			// succeeds.
			NextCommand = new RelayCommand(Next, () => CanShowNext == true);
			ViewLoadedCommand = new RelayCommand(ViewLoaded);
		}

		private void LoadSettings()
		{
			LoadDBSettings();
		}

		private void LoadDBSettings()
		{
			// The reading is queued on the UI dispatcher and runs after this method returns, so
			// the property changes and the check happen on the UI thread.
			DispatcherHelper.UIDispatcher.BeginInvoke(new System.Threading.ThreadStart(() =>
			{
				// If the configuration has no entry with this name, the indexer returns null and
				// reading ConnectionString throws.
				var connString = ConfigurationManager.ConnectionStrings["Logistic2007DB"].ConnectionString;
				// Only DataSource, InitialCatalog, UserID and Password are copied out. Save
				// rebuilds the string from these four alone, so other keywords in the stored
				// string are not written back.
				var builder = new SqlConnectionStringBuilder(connString);

				DBServerName = builder.DataSource;
				DBName = builder.InitialCatalog;
				DBUserName = builder.UserID;
				DBPassword = builder.Password;

				CheckDatabase();
			}));
		}

		private void Save()
		{
			try
			{
				var builder = new SqlConnectionStringBuilder();
				builder.DataSource = DBServerName;
				builder.InitialCatalog = DBName;
				builder.UserID = DBUserName;
				builder.Password = DBPassword;

				// Opens the running executable's own configuration file; a missing entry or a file
				// that cannot be written ends in the catch below.
				var conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
				conf.ConnectionStrings.ConnectionStrings["Logistic2007DB"].ConnectionString = builder.ConnectionString;
				conf.Save(ConfigurationSaveMode.Modified, true);

				// Without the refresh, ConfigurationManager keeps the cached section, and a later
				// LoadDBSettings would still read the old string.
				ConfigurationManager.RefreshSection("connectionStrings");

				// The check below reads the context's string, so it gets the new one first.
				ApplicationContext.Current.Logistic2007ConnString = builder.ConnectionString;

				CheckDatabase();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void CheckDatabase()
		{
			// The check uses ApplicationContext.Current.Logistic2007ConnString, which Save sets from
			// the values typed into this view.
			using (var rep = new Velvator.Data.LogisticDBRepository(ApplicationContext.Current.Logistic2007ConnString))
			{
				// Any result other than the exact string OK counts as failure: the status message
				// is set and Next is disabled.
				if (rep.CheckDB() != "OK")
				{
					DBStatus = "Neispravna konekcija prema bazi podataka!";
					CanShowNext = false;
					return;
				}

				CanShowNext = true;
				// An empty status clears an earlier failure message.
				DBStatus = "";
			}
		}

		/// <summary>
		/// Attaches the MDF and LDF files under DBName on the server typed in, through its master
		/// database.
		/// </summary>
		private void AttachDB()
		{
			try
			{
				var builder = new SqlConnectionStringBuilder();
				builder.DataSource = DBServerName;
				builder.InitialCatalog = "master";
				builder.UserID = DBUserName;
				builder.Password = DBPassword;

				using (var repo = new Velvator.Data.DBSetupRepository(builder.ConnectionString))
				{
					repo.AttachDB(DBName, MDF, LDF);
				}
				// Attaching changes neither the saved configuration nor CanShowNext; Save must
				// still run for the connection check to pass.
				MessageBox.Show("Baza podataka je uspešno povezana sa serverom!", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void Next()
		{
			try
			{
				// The navigation result handed to the callback is ignored.
				_regionManager.RequestNavigate(RegionNames.MainContentRegion, new Uri("CompanySetupView", UriKind.Relative), (result) =>
				{ });
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void Back()
		{

		}

		private void ViewLoaded()
		{
			try
			{
				// Only exceptions thrown while queuing the load are discarded here; the queued
				// work runs later on the dispatcher, outside this try.
				LoadDBSettings();
			}
			catch (Exception)
			{
			}
        }
    }
}
