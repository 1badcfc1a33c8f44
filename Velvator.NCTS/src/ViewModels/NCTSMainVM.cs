using System;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight;
using Microsoft.Practices.Prism.Regions;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The NCTS main screen: the navigation tree in NCTSNavigationRegion beside NCTSContentRegion,
    /// where the tree's nodes navigate to the declarations and arrivals lists.
    /// </summary>
    [Export("NCTSMainVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NCTSMainVM : ViewModelBase, INavigationAware
    {
        private readonly IRegionManager _regionManager;

        [ImportingConstructor]
        public NCTSMainVM(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return navigationContext.Uri == new Uri("NCTSMainView", UriKind.Relative);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Arriving on the main view navigates the tree into its region, so that its OnNavigatedTo
        /// selects "NCTS - Otprema" on the first visit and the last node later.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _regionManager.RequestNavigate(RegionNames.NCTSNavigationRegion, new Uri("TDeclNavigationView", UriKind.Relative), null);
        }
    }
}
