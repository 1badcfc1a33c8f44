using System.ComponentModel.Composition;
using CommonServiceLocator;
using GalaSoft.MvvmLight;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The NCTS main screen: the navigation tree beside NCTSContentRegion, where the tree's nodes
    /// navigate to the declarations and arrivals lists.
    /// </summary>
    [Export("NCTSMainVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NCTSMainVM : ViewModelBase
    {
        private object _navigationView;

        /// <summary>
        /// The navigation tree (the shared "TDeclNavigationView" with its view model).
        /// </summary>
        public object NavigationView
        {
            get
            {
                if (_navigationView == null)
                    _navigationView = ServiceLocator.Current.GetInstance<object>("TDeclNavigationView");
                return _navigationView;
            }
        }
    }
}
