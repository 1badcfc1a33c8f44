using System.ComponentModel.Composition;
using GalaSoft.MvvmLight;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The view model GMSListView imports. Nothing navigates to that view and it reads no member,
    /// so this holds none.
    /// </summary>
    [Export("GMSListVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GMSListVM : ViewModelBase
    {
    }
}
