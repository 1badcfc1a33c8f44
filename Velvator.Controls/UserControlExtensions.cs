using System.Windows;
using System.Windows.Controls;

namespace Velvator.Controls
{
    public static class UserControlExtensions
    {
        /// <summary>
        /// Commits the pending edits of the grids and text boxes of the user control (and of the
        /// views it holds), e.g. before its data is saved from a command that did not take focus.
        /// </summary>
        public static void ControlsEndEdit(this UserControl userControl)
        {
            EndEdit(userControl);
        }

        private static void EndEdit(DependencyObject element)
        {
            var grid = element as RadGridViewExt;
            if (grid != null)
            {
                grid.EndEdit();
            }
            var textBox = element as TextBoxExt;
            if (textBox != null)
            {
                textBox.EndEdit();
            }
            foreach (var child in LogicalTreeHelper.GetChildren(element))
            {
                var childElement = child as DependencyObject;
                if (childElement != null)
                {
                    EndEdit(childElement);
                }
            }
        }
    }
}
