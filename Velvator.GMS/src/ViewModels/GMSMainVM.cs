/*
 * Shared view model for the main GMS view that, once Prism navigates to "GMSMainView", loads
 * "GMSNavigationView" into the GMS navigation region and then sets IsGuaranteesActive, which
 * raises a change notification. ShowGuaranteesCommand runs the same navigation on demand. An
 * exception thrown while the request is issued is shown in an error message box.
 */
using System;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Shared;
using Velvator.Views;
using Microsoft.Practices.Prism.Regions;
using System.Windows;

namespace Velvator.ViewModels
{
    /// <summary>
    /// MEF exports this under a named contract as ViewModelBase, and the Shared policy makes the
    /// container hand out one instance.
    /// </summary>
    [Export("GMSMainVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GMSMainVM : ViewModelBase, INavigationAware
    {
        private readonly IUIViewService _uiService;
        private readonly IRegionManager _regionManager;
        private bool _isGuaranteesActive;


        [ImportingConstructor]
        public GMSMainVM(IRegionManager regionManager, IUIViewService uiService)
        {
            _regionManager = regionManager;
            _uiService = uiService;
            InitializeCommands();
        }

        public RelayCommand ShowGuaranteesCommand { get; set; }

        private void InitializeCommands()
        {
            ShowGuaranteesCommand = new RelayCommand(ShowGuarantees);
        }

        private void ShowGuarantees()
        {
            NavigateToGuarantees();
        }

        public bool IsGuaranteesActive
        {
            get { return _isGuaranteesActive; }    
            set
            {
                _isGuaranteesActive = value;
                RaisePropertyChanged("IsGuaranteesActive");
            }
        }

        private void NavigateToGuarantees()
        {
            try
            {
                // The completion callback does not look at the result, so the flag is set once the
                // request completes.
                _regionManager.RequestNavigate(RegionNames.GMSNavigationRegion, new Uri("GMSNavigationView", UriKind.Relative), (result) =>
                {
                    IsGuaranteesActive = true;
                });
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Prism reuses this instance only when the URI is exactly the relative "GMSMainView".
            return navigationContext.Uri == new Uri("GMSMainView", UriKind.Relative);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Only arrival at the main view starts the nested navigation, so other URIs leave the
            // region untouched.
            if (navigationContext.Uri == new Uri("GMSMainView", UriKind.Relative))
            {
                NavigateToGuarantees();
            }

        }
    }
}
