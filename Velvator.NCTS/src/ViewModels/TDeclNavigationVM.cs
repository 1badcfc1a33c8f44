/*
 * Builds a fixed navigation tree for NCTS declarations. When the user picks a node, it points the
 * NCTS content region at a list view and publishes a DeclarationNavigationEvent with that list's
 * status filter, document type and title. The constructor wires the selection command and fills
 * the tree. The view's selection list then reaches NavigationItemChanged, which stores the first
 * item as SelectedItem and runs its ItemCommand. The export is Shared, so one instance and its
 * SelectedItem last across visits, and OnNavigatedTo uses them to reopen the last list, falling
 * back to the departure root on the first visit.
 */
using Velvator.Shared;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Controls;
using GalaSoft.MvvmLight.Threading;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The Shared creation policy makes the container return the same instance to every importer,
    /// which is what lets the tree's expansion state and SelectedItem persist between navigations.
    /// </summary>
    [Export("TDeclNavigationVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TDeclNavigationVM : ViewModelBase, INavigationAware
    {

        private readonly IUIViewService _uiService;
        /// <summary>
        /// Used only to swap the view shown in RegionNames.NCTSContentRegion.
        /// </summary>
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Channel through which each tree node's filter reaches whichever list view model
        /// subscribes to DeclarationNavigationEvent.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Null until the first selection or the first OnNavigatedTo, which is why
        /// NavigateToLastState and OnNavigatedTo test it.
        /// </summary>
        private NavigationItemModel _selectedItem;

        #region PUBLIC Properties

        /// <summary>
        /// Filled once during construction with two roots: departure with six children and arrival
        /// with none.
        /// </summary>
        public ObservableCollection<Velvator.Shared.NavigationItemModel> DeclarationNavigationItems { get; set; }

        public Velvator.Shared.NavigationItemModel SelectedItem
        {
            get { return _selectedItem; }         
            set
            {
                _selectedItem = value;
                // The change notification is raised on every assignment, even when the same item
                // is set again.
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Bound to the tree's selection change; the parameter is cast to IList, so the binding
        /// must pass the collection of selected items.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> NavigationSelectionChangedCommand { get; set; }

        #endregion Public Properties

        //CONSTRUCTOR
        [ImportingConstructor]
        public TDeclNavigationVM(IRegionManager regionManager, IUIViewService uiService, IEventAggregator eventAggregator)
        {
            _uiService = uiService;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            // Dependencies are assigned first because the item commands created while building the
            // tree call into _regionManager and _eventAggregator.
            InitializeCommands();
            CreateDepartureNavigation();
     
            SubscribeEventAggregator();
        }

        #region INIT

        private void InitializeCommands()
        {
            NavigationSelectionChangedCommand = new RelayCommand<object>(NavigationItemChanged);
        }

        private void SubscribeEventAggregator()
        {
        }

        #endregion INIT

        //CREATE NAVIGATION METHODS
        private void CreateDepartureNavigation()
        {
            // Any exception while building the tree is shown to the user instead of escaping the
            // constructor, so the collection may then hold only the items added before the
            // failure.
            try
            {
                DeclarationNavigationItems = new ObservableCollection<Velvator.Shared.NavigationItemModel>();

                #region Regularni
                // The Tag strings set on this root and its children are the keys
                // NavigateToLastState switches on, so a new node needs a matching case there.
                Velvator.Shared.NavigationItemModel parentItem = new Velvator.Shared.NavigationItemModel()
                {
                    Content = "NCTS - Otprema",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowAllDeparture),
                    ParentItem = null,
                    Tag = "NCTSDEPARTURE"
                };

                // Each child gets its own Show method, which differs only in the status codes and
                // title it publishes; ParentItem is not set on children.
                parentItem.TreeViewSubItems.Add(new Shared.NavigationItemModel()
                {
                    Content = "Priprema",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowPrepDeparture),
                    Tag = "NCTSPREP"
                });

                parentItem.TreeViewSubItems.Add(new Shared.NavigationItemModel()
                {
                    Content = "Na obradi",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowInProcDeparture),
                    Tag = "NCTSINPROC"
                });

                parentItem.TreeViewSubItems.Add(new Shared.NavigationItemModel()
                {
                    Content = "Greške",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowErrorsDeparture),
                    Tag = "NCTSERROR"
                });

                parentItem.TreeViewSubItems.Add(new Shared.NavigationItemModel()
                {
                    Content = "Kontrola",
                    ImageSource = "", 
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowControlDeparture),
                    Tag = "NCTSCONTROL"
                });

                parentItem.TreeViewSubItems.Add(new Shared.NavigationItemModel()
                {
                    Content = "Razduženo",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowWriteOffDeparture),
                    Tag = "NCTSWRITEOFF"
                });

                parentItem.TreeViewSubItems.Add(new Shared.NavigationItemModel()
                {
                    Content = "Otkazano",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowCanceledDeparture),
                    Tag = "NCTSCANCELED"
                });

                DeclarationNavigationItems.Add(parentItem);
                
                // The arrival root has no children; selecting it alone opens the arrivals list
                // through ShowAllArrival.
                Velvator.Shared.NavigationItemModel arrivalParentItem = new Velvator.Shared.NavigationItemModel()
                {
                    Content = "NCTS - Prijem",
                    ImageSource = "",
                    IsExpanded = false,
                    IsSelected = false,
                    ItemCommand = new RelayCommand(ShowAllArrival),
                    ParentItem = null,
                    Tag = "NCTSARRIVAL"
                };

                DeclarationNavigationItems.Add(arrivalParentItem);

                #endregion Regularni

                RaisePropertyChanged("FuelTreeViewItems");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
     
        #region Commands Implementation

        /// <summary>
        /// An empty status list is published for all departures: the declarations list then
        /// filters by period only.
        /// </summary>
        private void ShowAllDeparture()
        {
            NavigateToDeclarationsList();
            // Every departure command publishes DocumentType "01"; only ShowAllArrival uses "02".
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Publish(new DeclarationNavigationEventArgs()
            {
                DocumentStatuses = new List<string>() { },
                DocumentType = "01",
                SelectionTitle = "Deklaracije / Otprema / Sve",
            });
        }

        private void ShowPrepDeparture()
        {
            NavigateToDeclarationsList();
            // The event is published after the navigation is requested, so the list view targeted
            // here receives the single status "000" as its filter.
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Publish(new DeclarationNavigationEventArgs()
            {
                DocumentStatuses = new List<string>() { "000" },
                DocumentType = "01",
                SelectionTitle = "Deklaracije / Otprema / Priprema",
            });
        }

        private void ShowInProcDeparture()
        {
            NavigateToDeclarationsList();
            // This node filters on six status codes at once; the subscriber receives them as an
            // unordered list of strings.
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Publish(new DeclarationNavigationEventArgs()
            {
                DocumentStatuses = new List<string>() { "015", "012", "028", "029", "013", "004" },
                DocumentType = "01",
                SelectionTitle = "Deklaracije / Otprema / Na obradi",
            });
        }

        private void ShowControlDeparture()
        {
            NavigateToDeclarationsList();
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Publish(new DeclarationNavigationEventArgs()
            {
                DocumentStatuses = new List<string>() { "060" },
                DocumentType = "01",
                SelectionTitle = "Deklaracije / Otprema / Kontrola",
            });
        }

        private void ShowCanceledDeparture()
        {
            NavigateToDeclarationsList();
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Publish(new DeclarationNavigationEventArgs()
            {
                DocumentStatuses = new List<string>() {  "014", "051", "009" },
                DocumentType = "01",
                SelectionTitle = "Deklaracije / Otprema / Otkazano",
            });
        }

        private void ShowWriteOffDeparture()
        {
            NavigateToDeclarationsList();
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Publish(new DeclarationNavigationEventArgs()
            {
                DocumentStatuses = new List<string>() { "045" },
                DocumentType = "01",
                SelectionTitle = "Deklaracije / Otprema / Razduženo",
            });
        }
        
        private void ShowErrorsDeparture()
        {
            NavigateToDeclarationsList();
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Publish(new DeclarationNavigationEventArgs()
            {
                DocumentStatuses = new List<string>() { "906" },
                DocumentType = "01",
                SelectionTitle = "Deklaracije / Otprema / Greške",
            });
        }

        /// <summary>
        /// Targets a different view from the departure commands and publishes seven codes, two of
        /// which ("000" and "906") also appear in departure filters.
        /// </summary>
        private void ShowAllArrival()
        {
            NavigateToArrivalsList();
            _eventAggregator.GetEvent<DeclarationNavigationEvent>().Publish(new DeclarationNavigationEventArgs()
            {
                DocumentStatuses = new List<string>() { "000", "007", "043", "044", "025", "100", "906" },
                DocumentType = "02",
                SelectionTitle = "Deklaracije / Prijem / Sve",
            });
        }

        #endregion Commands Implementation

        #region NAV

        private void NavigateToDeclarationsList()
        {
           // The completion callback does nothing, so the navigation outcome is not inspected and
           // the caller publishes its event regardless.
           _regionManager.RequestNavigate(RegionNames.NCTSContentRegion, new Uri("TDeclarationsListView", UriKind.Relative), (NavigationResult result) => { });
        }
        private void NavigateToArrivalsList()
        {
           _regionManager.RequestNavigate(RegionNames.NCTSContentRegion, new Uri("DeclArrivalListView", UriKind.Relative), (NavigationResult result) => { });
        }

        #endregion NAV

        #region Methods


        /// <summary>
        /// Selecting a node both records it and opens its list; for example, choosing "Kontrola"
        /// runs ShowControlDeparture, which navigates and publishes the status list {"060"}. An
        /// empty selection list returns with SelectedItem unchanged.
        /// </summary>
        private void NavigationItemChanged(object newItems)
        {
            if ((newItems as System.Collections.IList).Count == 0)
                return;

            SelectedItem = (newItems as System.Collections.IList)[0] as Velvator.Shared.NavigationItemModel;
            SelectedItem.ItemCommand.Execute(null);
        }

        /// <summary>
        /// Repeats only the region navigation for the remembered node and publishes no event. A tag
        /// not listed in the switch causes no navigation.
        /// </summary>
        private void NavigateToLastState()
        {
            if (SelectedItem == null) return;
            // ToString is applied because Tag is read as an object here, although every tag
            // assigned in this class is a string.
            switch (SelectedItem.Tag.ToString())
            {
                #region Departure
                case "NCTSDEPARTURE":
                case "NCTSPREP":
                case "NCTSINPROC":
                case "NCTSERROR":
                case "NCTSCONTROL":
                case "NCTSWRITEOFF":
                case "NCTSCANCELED":
                    NavigateToDeclarationsList();
                    break;
                #endregion
                #region Arrival
                case "NCTSARRIVAL":
                    NavigateToArrivalsList();
                    break;
                #endregion
            }
        }

        #endregion Methods

        #region INavigationAware

        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            // Reacts only when the view is reached by the exact relative URI
            // "TDeclNavigationView".
            if (navigationContext.Uri == new Uri("TDeclNavigationView", UriKind.Relative))
            {
                // Queued on the UI dispatcher at Background priority, so it runs after pending
                // higher-priority work such as layout and rendering. It requires DispatcherHelper
                // to have been initialized.
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    if (SelectedItem == null)
                    {
                        // On the first visit the departure root is chosen and expanded, but its
                        // ItemCommand is not run, so only the navigation in NavigateToLastState
                        // happens and nothing is published.
                        SelectedItem = DeclarationNavigationItems.FirstOrDefault(i => ((string)i.Tag) == "NCTSDEPARTURE");
                        SelectedItem.IsExpanded = true;
                    }
                    NavigateToLastState();
                }), DispatcherPriority.Background);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Lets Prism reuse this instance whenever the same URI is requested again.
            return navigationContext.Uri == new Uri("TDeclNavigationView", UriKind.Relative);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        #endregion INavigationAware
    }
}
