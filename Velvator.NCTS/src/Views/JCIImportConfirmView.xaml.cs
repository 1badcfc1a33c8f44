/*
 * WPF user control exported to MEF as JCIImportConfirmView; NonShared policy gives each import its
 * own instance.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velvator.Views
{
  [Export("JCIImportConfirmView", typeof(UserControl))]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public partial class JCIImportConfirmView : UserControl
  {
    public JCIImportConfirmView()
    {
      this.InitializeComponent();
    }
  }
}
