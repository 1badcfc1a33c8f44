/*
 * Code-behind for a user control exported to MEF as EmployeeDetailsView, with a new instance for
 * each import; the write-only ViewModel property receives the part exported as EmployeeDetailsVM
 * and makes it the DataContext for the XAML bindings.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Velvator.Controls;
using Velvator.Shared;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace Velvator.Views
{
	[PartCreationPolicy(CreationPolicy.NonShared), Export("EmployeeDetailsView")]
	public partial class EmployeeDetailsView : System.Windows.Controls.UserControl
	{
		public EmployeeDetailsView()
		{
			InitializeComponent();
		}

		[Import("EmployeeDetailsVM", typeof(ViewModelBase))]
		public ViewModelBase ViewModel
		{
			set { DataContext = value; }
		}
	}
}
