using System.Windows.Controls;

namespace Velvator.Controls
{
    /// <summary>
    /// The project's text box: its text can be written to the bound source before the box loses
    /// focus (UserControlExtensions.ControlsEndEdit).
    /// </summary>
    public class TextBoxExt : TextBox
    {
        public void EndEdit()
        {
            var binding = GetBindingExpression(TextProperty);
            if (binding != null)
            {
                binding.UpdateSource();
            }
        }
    }
}
