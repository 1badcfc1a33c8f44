using Telerik.Windows.Controls;

namespace Velvator.Controls
{
    /// <summary>
    /// The project's button, a RadButton.
    /// </summary>
    public class RadButtonExt : RadButton
    {
    }
}
