/*
 * Backs the data exchange status panel. It reads the error count, connection state and module
 * version from the injected data exchange service and turns them into display text and flags for
 * binding. LoadData does all of that reading. It runs when the view finishes loading and again
 * whenever the service raises ConnectionStatusChanged. StartDataExchange is run by the shell once
 * startup completes. The other commands open an info view or ask the service to show its errors.
 * The class is exported as a shared MEF part, so the shell's DataExchangeModel import receives
 * this same instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.Model;
using Velvator.Shared;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace Velvator.ViewModels
{
	[Export("InternalDataExchangeVM", typeof(ViewModelBase))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class InternalDataExchangeVM : WorkspaceViewModel, IViewIdData
    {
        private readonly IDataExchangeService _dataExchangeService;
        private readonly IUIViewService _uiService;
        private readonly IEventAggregator _eventAggregator;

        private int _errosCount;
        private string _statusInfo;
        private string _moduleVersion;
        private string _errosCountTitle;
        private string _message;
        private string _viewTitle;

        [ImportingConstructor]
        public InternalDataExchangeVM(IDataExchangeService dataExchangeService, IUIViewService uiService, IEventAggregator eventAggregator)
        {
            _uiService = uiService;
            _eventAggregator = eventAggregator;
            _dataExchangeService = dataExchangeService;

            // The handler reloads everything, not just the status, so a connection change also
            // refreshes the error count and module version.
            _dataExchangeService.ConnectionStatusChanged += delegate(object o, EventArgs e)
            {
                LoadData();
            };

            ViewTitle = "Razmena podataka";

            // Commands are assigned here, before anything binds to them, because the command
            // properties raise no change notification and a binding made earlier would keep seeing
            // null.
            InitializeCommands();
        }

        public RelayCommand LoadUsersCommand { get; set; }
        public RelayCommand StartDataExchangeCommand { get; set; }
        public RelayCommand ShowInfoViewCommand { get; set; }
        public RelayCommand ShowDataExchangeErrorsCommand { get; set; }

        public RelayCommand ViewLoadedCommand { get; set; }

        private void InitializeCommands() 
        {
            StartDataExchangeCommand = new RelayCommand(StartDataExchange, false);
            LoadUsersCommand = new RelayCommand(LoadUsers);
            ShowInfoViewCommand = new RelayCommand(ShowInfoView);
            ShowDataExchangeErrorsCommand = new RelayCommand(ShowDataExchangeErrors);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        private void SubscribeEventAggregator() 
        {
        
        }

        /// <summary>
        /// Computed from the service on each read and has no setter, so a change in connection is
        /// only seen by bindings after RaisePropertyChanged("IsConnected"), as StartDataExchange
        /// and LoadData do.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _dataExchangeService != null ? _dataExchangeService.IsConnected : false;
            }
        }

        public bool HasErrors
        {
            get { return ErrosCount > 0; }
        }

        /// <summary>
        /// Setting the count also notifies HasErrors, because HasErrors is derived from it and has
        /// no setter of its own.
        /// </summary>
        public int ErrosCount 
        { 
            get {return _errosCount;}
            set 
            {
                _errosCount = value;
                RaisePropertyChanged("ErrosCount");
                RaisePropertyChanged("HasErrors");

            }
        }

        public string StatusInfo
        { 
            get { return _statusInfo; }
            set
            {
                _statusInfo = value;
                RaisePropertyChanged("StatusInfo");
            }
        }

        public string ModuleVersion
        { 
            get { return _moduleVersion; }
            set
            {
                _moduleVersion = value;
                RaisePropertyChanged("ModuleVersion");
            }
        }

        public string ErrosCountTitle
        {
            get { return _errosCountTitle; }
            set
            {
                _errosCountTitle = value;
                RaisePropertyChanged("ErrosCountTitle");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        private void StartDataExchange()
        {
            // The service returns nothing here. IsConnected and StatusInfo are re-announced so
            // bindings re-read them, but StatusInfo's text itself only changes when LoadData runs.
            _dataExchangeService.StartDataExchange();
            RaisePropertyChanged("IsConnected");
            RaisePropertyChanged("StatusInfo");
        }

        private void LoadUsers()
        {
            
        }

        private void LoadData()
        {
            // One is added when ApplicationContext reports LPSHasError. For example, 2 service
            // errors plus the flag give 3, and the title ends in "[3]". Zero errors and no flag
            // take the else branch.
            ErrosCount = _dataExchangeService.GetErrorsCount() 
                + (ApplicationContext.Current.LPSHasError ? 1 : 0);

            System.Console.WriteLine("greške: " + ErrosCount.ToString());

            if (ErrosCount > 0)
            {
                ErrosCountTitle = "Postoje greške u razmeni! [" + ErrosCount.ToString() + "]"; 
            }
            else
            {
                ErrosCountTitle = "Nema grešaka!";
            }

            if (IsConnected)
            {
                StatusInfo = "VEZA USPOSTAVLJENA!";
            }
            else
            {
                StatusInfo = "VEZA PREKINUTA!";
            }

            // The version is read by reflection from the service's runtime type, so an
            // implementation without a public ModuleVersion property yields an empty string. A
            // property of a non-string type would make the cast throw.
            PropertyInfo pInfo = _dataExchangeService.GetType().GetProperty("ModuleVersion");
            string mVersion =
                pInfo == null
                    ? ""
                    : (string)pInfo.GetValue(_dataExchangeService, null);

            ModuleVersion = mVersion;
            // These are raised again even though the setters above already notify. IsConnected has
            // no setter, so this is its only notification in LoadData.
            RaisePropertyChanged("IsConnected");
            RaisePropertyChanged("ErrosCount");
            RaisePropertyChanged("HasErrors");
        }

        private void LoadErrors()
        {
        }

        private void ShowInfoView()
        {
            try
            {
                 // Opens the info view in the shell's right pane, passing this instance, at 320 by
                 // 160. Any exception from the view service is swallowed, so the command itself
                 // never throws.
                 _uiService.ShowView<InternalDataExchangeVM>("DataExchangeInfoView", this,
                                                            ViewPosition.RightPane,
                                                            ViewLayout.NoHeader,
                                                            ApplicationContext.Current.ShellViewID,
                                                            ViewClosingModeEnum.Remove,
                                                            320, 160);
                }
            catch (Exception)
            {
                }
        }

        private void ShowDataExchangeErrors()
        {
            _dataExchangeService.ShowErrors();
        }

         private void ViewLoaded()
        {
            // DispatcherHelper.UIDispatcher is only set after MvvmLight's
            // DispatcherHelper.Initialize has run, so this command depends on that having happened
            // at startup.
            DispatcherHelper.UIDispatcher.BeginInvoke(
                // Invoke a anonymous method. This could also be done
                // using a normal method defined elsewhere

                new Action(()=> { LoadData(); }),

                // Tell it to invoke this after all bindings
                // have been updated, on the main thread.
                System.Windows.Threading.DispatcherPriority.Loaded
            );
        }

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
