using System.Windows;

namespace Velvator.Settings
{
    public partial class App : System.Windows.Application
    {
    }
}
