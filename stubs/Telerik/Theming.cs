// Stand-in for the Telerik theme and localization holders that App (019) sets at start-up.
// The stand-in controls take the plain WPF look, so these only keep what they are given.
using System.Resources;

namespace Telerik.Windows.Controls
{
    public class Theme
    {
    }

    public class Windows8Theme : Theme
    {
    }

    public static class StyleManager
    {
        public static Theme ApplicationTheme { get; set; }
    }

    public class LocalizationManager
    {
        public static LocalizationManager Manager { get; set; }

        public ResourceManager ResourceManager { get; set; }
    }
}
