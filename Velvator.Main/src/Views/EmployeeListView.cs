/*
 * Code-behind for a MEF-exported user control. Because it is marked Shared, the container hands
 * out one instance. When MEF satisfies the ViewModel import, its setter-only property assigns the
 * ViewModelBase exported as "EmployeeListVM" to DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

using GalaSoft.MvvmLight;

namespace Velvator.Views
{
    /// <summary>
    /// Interaction logic for EmployeeListView.xaml
    /// </summary>
    [Export("EmployeeListView"), PartCreationPolicy(CreationPolicy.Shared)]
    public partial class EmployeeListView : UserControl
    {
        public EmployeeListView()
        {
            InitializeComponent();
        }

        [Import("EmployeeListVM", typeof(ViewModelBase))]
        public ViewModelBase ViewModel
        {
            set { DataContext = value; }
        }
    }
}
