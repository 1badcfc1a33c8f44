using Telerik.Windows.Controls;

namespace Velvator.Controls
{
    /// <summary>
    /// The project's grid: a RadGridView whose pending cell edit can be committed from outside
    /// (UserControlExtensions.ControlsEndEdit).
    /// </summary>
    public class RadGridViewExt : RadGridView
    {
        public void EndEdit()
        {
            CommitEdit();
        }
    }
}
