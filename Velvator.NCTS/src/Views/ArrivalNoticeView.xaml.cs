/*
 * Code-behind that only loads this user control's XAML layout and carries no MEF export.
 */
using System.Windows.Controls;

namespace Velvator.Views
{
	public partial class ArrivalNoticeView : UserControl
	{
		public ArrivalNoticeView()
		{
			InitializeComponent();
		}
	}
}
