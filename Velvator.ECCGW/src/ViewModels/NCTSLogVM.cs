/*
 * Backs a workspace view that shows the NCTS message exchange log as one bound text property. The
 * constructor builds the load command, resolves the event aggregator and UI service from the
 * global service locator, and then sets the title. When the view invokes ViewLoadedCommand,
 * copying ApplicationContext.Current.NCTSLog into LogMessage is queued on the UI dispatcher
 * instead of running at once. Setting the title or the log raises a property-change notification
 * so bound controls refresh.
 */
using System;
using Velvator.Shared;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using System.Threading;


namespace Velvator.ViewModels
{
    public class NCTSLogVM : WorkspaceViewModel, IViewIdData
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IUIViewService _uiService;

        public NCTSLogVM()
        {
            InitializeCommands();
            // These lookups go through ServiceLocator.Current, so the locator must be configured
            // before this view model is constructed.
            _eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>();
            _uiService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUIViewService>();
            SubscribeEventAggregator();
            ViewTitle = "Dnevnik razmene poruka NCTS";

        }

        RelayCommand viewLoadedCommand;
        public RelayCommand ViewLoadedCommand
        {
            get { return viewLoadedCommand; }
            set { viewLoadedCommand = value; }
        }

        private void InitializeCommands()
        {
           
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
           
        }

        

        private void SubscribeEventAggregator()
        { }


        Guid viewID;
        public Guid ViewID
        {
            get { return viewID; }
            set { viewID = value; }
        }

      

        private string _viewTitle;
        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {

                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        private string _logMessage;
        public string LogMessage
        {
            get { return _logMessage; }
            set
            {
                _logMessage = value; RaisePropertyChanged("LogMessage");
            }
        }

        private void ShowExchangeLog()
        {
            // Copies the shared log text once; later changes to ApplicationContext.Current.NCTSLog are not
            // shown until ViewLoaded runs again.
            LogMessage = ApplicationContext.Current.NCTSLog;
                
        }
        private void ViewLoaded()
        {
            
            // Queued at Loaded priority on the UI dispatcher, so the log is assigned on the UI
            // thread after higher-priority layout and render work already pending.
            // DispatcherHelper must have been initialized beforehand so that UIDispatcher is set.
            DispatcherHelper.UIDispatcher.BeginInvoke((ThreadStart)(() => { ShowExchangeLog(); }), System.Windows.Threading.DispatcherPriority.Loaded, new object[] { });

        }


    }
}
