using System.ComponentModel.Composition;

using GalaSoft.MvvmLight;

using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Home screen, shown once setup, activation and login are done: who works for which company
    /// and unit.
    /// </summary>
    [Export("HomeVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HomeVM : ViewModelBase
    {
        public string UserName
        {
            get { return ApplicationContext.Current.User != null ? ApplicationContext.Current.User.FullName : ""; }
        }

        public string CompanyName
        {
            get { return ApplicationContext.Current.CompanyData != null ? ApplicationContext.Current.CompanyData.CompanyName : ""; }
        }

        public string OUName
        {
            get { return ApplicationContext.Current.OrgUnitData != null ? ApplicationContext.Current.OrgUnitData.Name : ""; }
        }
    }
}
