/*
 * Builds a three-entry navigation list, for guarantees, access-code requests and guarantee-status
 * requests. Selecting an entry navigates the GMS content region to the matching list view and
 * publishes that list's event. Selection arrives through NavigationSelectionChangedCommand, which
 * stores the first selected item in SelectedItem and executes that item's command. MEF shares one
 * instance, so SelectedItem lasts between visits. Each return to GMSNavigationView reopens the
 * list stored there, or selects and expands the guarantees entry on the first visit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Regions;
using Velvator.Model;
using Velvator.Shared;
using Velvator.Data;
using Microsoft.Practices.Prism.Events;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Shared creation makes MEF hand out one instance under the "GMSNavigationVM" contract, which
    /// is what lets SelectedItem persist across navigations.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("GMSNavigationVM", typeof(ViewModelBase))]
    public class GMSNavigationVM : ViewModelBase, INavigationAware
    {
        #region Fields
        private readonly IUIViewService _uiService;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;

        private NavigationItemModel _selectedItem;
        #endregion

        #region Properties
        public ObservableCollection<NavigationItemModel> GuaranteeNavigationItems { get; set; }

        public NavigationItemModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        public RelayCommand<object> NavigationSelectionChangedCommand { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// MEF supplies the three services; the entries are built here, before any navigation,
        /// because OnNavigatedTo searches GuaranteeNavigationItems.
        /// </summary>
        [ImportingConstructor]
        public GMSNavigationVM(
            IRegionManager regionManager,
            IUIViewService uiService,
            IEventAggregator eventAggregator)
        {
            _uiService = uiService;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            InitializeCommands();
            CreateGuaranteeNavigation();
            SubscribeEventAggregator();
       }
        #endregion

        #region Methods

        private void InitializeCommands()
        {
            NavigationSelectionChangedCommand = new RelayCommand<object>(NavigationItemChanged);
        }

        private void SubscribeEventAggregator()
        {
        }

        private void CreateGuaranteeNavigation()
        {
            try
            {
                // Each entry's Tag is the key that NavigateToLastState and OnNavigatedTo match
                // against, so a tag changed here must also change in those comparisons.
                GuaranteeNavigationItems = new ObservableCollection<NavigationItemModel>();

                NavigationItemModel root = new NavigationItemModel()
                {
                    Content = "Garancije",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowAllGuarantees),
                    ParentItem = null,
                    Tag = "GUARANTEES"
                };

                NavigationItemModel acRquests = new NavigationItemModel()
                {
                    Content = "Zahtevi - pristupni kodovi",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowAllACRequests),
                    ParentItem = null,
                    Tag = "ACREQUESTS"
                };

                NavigationItemModel gqRquests = new NavigationItemModel()
                {
                    Content = "Zahtevi - stanje garancija",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
					ItemCommand = new RelayCommand(ShowAllGQueryRequests),
                    ParentItem = null,
                    Tag = "GQREQUESTS"
                };

                GuaranteeNavigationItems.Add(root);
                GuaranteeNavigationItems.Add(acRquests);
                GuaranteeNavigationItems.Add(gqRquests);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private void ShowAllGuarantees()
        {
            NavigateToGuaranteeList();

            // Navigation is requested first; the event then carries an empty status list and an
            // empty document type to its subscribers.
            _eventAggregator.GetEvent<GuaranteeNavigationEvent>()
                .Publish(new GuaranteeNavigationEventArgs
                {
                    DocumentStatuses = new List<int>(),
                    DocumentType = ""
                });
        }

        private void ShowAllACRequests()
        {
            NavigateToACRequestsList();
            _eventAggregator.GetEvent<ACRequestNavigationEvent>()
                .Publish(new ACRequestNavigationEventArgs
                {
                    DocumentStatuses = new List<string>(),
                    DocumentType = ""
                });
        }

        private void ShowAllGQueryRequests()
        {
            NavigateToGQueryRequestsList();
            _eventAggregator.GetEvent<GQueryRequestNavigationEvent>()
                .Publish(new GQueryRequestNavigationEventArgs
                {
                    DocumentStatuses = new List<string>(),
                    DocumentType = ""
                });
        }

        private void NavigateToGuaranteeList()
        {
            // The completion callback discards the NavigationResult.
            _regionManager.RequestNavigate(RegionNames.GMSContentRegion, new Uri("GListView", UriKind.Relative), result => { });
        }

        private void NavigateToACRequestsList()
        {
            _regionManager.RequestNavigate(RegionNames.GMSContentRegion, new Uri("ACRequestsListView", UriKind.Relative), result => { });
        }

        private void NavigateToGQueryRequestsList()
        {
            _regionManager.RequestNavigate(RegionNames.GMSContentRegion, new Uri("GQueryRequestsListView", UriKind.Relative), result => { });
        }


        private void NavigationItemChanged(object newItems)
        {
            // The parameter is the control's list of selected items; an empty list, as when a
            // selection is cleared, is ignored, and otherwise only the first item is used.
            if ((newItems as System.Collections.IList).Count == 0) return;

            SelectedItem = (NavigationItemModel)(newItems as System.Collections.IList)[0];

            // Executing the entry's command does both the navigation and the event publish for
            // that entry.
            SelectedItem.ItemCommand.Execute(null);
        }

        private void NavigateToLastState()
        {
            // Re-navigates to the list for the stored selection without publishing any event; a
            // tag matching no case does nothing.
            if (SelectedItem == null) return;

            switch(SelectedItem.Tag.ToString())
            {
                case "GUARANTEES":
                    NavigateToGuaranteeList();
                    break;
                case "ACREQUESTS":
                    NavigateToACRequestsList();
                    break;
                case "GQREQUESTS":
                    NavigateToGQueryRequestsList();
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region INavigationAware Members

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Only navigation to this view's own URI restores the previous selection.
            if (navigationContext.Uri == new Uri("GMSNavigationView", UriKind.Relative))
            {
                // Queued on the UI dispatcher at Background priority, so it runs after pending
                // work of higher priority, such as layout and rendering.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.BeginInvoke(
                (Action)(() =>
                            {
                                if (SelectedItem == null)
                                {
                                    // First visit: the guarantees entry is selected and expanded,
                                    // so the guarantee list opens by default.
                                    SelectedItem = GuaranteeNavigationItems.FirstOrDefault(i => (string)i.Tag == "GUARANTEES");
                                    SelectedItem.IsExpanded = true;
                                }
                                NavigateToLastState();
                            }),
                System.Windows.Threading.DispatcherPriority.Background);

            }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        // Returning true for this URI lets Prism reuse this instance instead of creating another.
        return navigationContext.Uri == new Uri("GMSNavigationView", UriKind.Relative);
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }
    #endregion
}
}
