/*
 * WPF user control exported to MEF as FieldInfoView, with a fresh instance per import.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
  [Export("FieldInfoView", typeof(UserControl))]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public partial class FieldInfoView : UserControl
  {
    public FieldInfoView()
    {
      // Builds the content defined in the matching XAML.
      this.InitializeComponent();
    }
  }
}
