/*
 * WPF user control exported through MEF under a contract name, with a new instance per import.
 * When its data context becomes an edit-management view model, that view model's EndEdit event
 * makes the control call ControlsEndEdit on itself.
 */
#region

using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Velvator.Controls;
using Velvator.Shared;

#endregion

namespace Velvator.Views
{
	/// <summary>
	/// Interaction logic for NewDeclarationView.xaml
	/// </summary>
	[Export("NewDeclarationView", typeof (UserControl))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public partial class NewDeclarationView
	{
		#region Constructors (1 total; 0 are unused)

		public NewDeclarationView()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods (3 total; 0 are unused)

		// Private Methods (3 total; 0 are unused)
		private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only view models implementing this interface get the handler attached; any other new
			// value, including null, attaches nothing.
			if (e.NewValue is IViewEditManagementViewModel)
			{
				((IViewEditManagementViewModel) e.NewValue).EndEdit += EndEditRequest;
			}
		}

		private void EndEditRequest(object sender, System.EventArgs e)
		{
			((UserControl)this).ControlsEndEdit();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
		}

		#endregion
	}
}
