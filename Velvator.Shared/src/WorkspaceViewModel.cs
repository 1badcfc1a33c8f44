using System;
using System.Linq;
using System.Reflection;
using GalaSoft.MvvmLight;

namespace Velvator.Shared
{
    /// <summary>
    /// Base of the workspace view models: a ViewModelBase that can refresh all of its bindings and
    /// the enabled state of all of its commands at once.
    /// </summary>
    public class WorkspaceViewModel : ViewModelBase
    {
        /// <summary>
        /// Tells the bindings that every property may have changed (an empty property name).
        /// </summary>
        public void RefreshAllFields()
        {
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Raises CanExecuteChanged of every command property (RelayCommand, RelayCommand&lt;T&gt;),
        /// since these commands are not re-queried by WPF on their own.
        /// </summary>
        public void RefreshCommandsCanExecute()
        {
            foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var raise = property.PropertyType.GetMethod("RaiseCanExecuteChanged", Type.EmptyTypes);
                if (raise == null)
                {
                    continue;
                }
                var command = property.GetValue(this, null);
                if (command != null)
                {
                    raise.Invoke(command, null);
                }
            }
        }
    }
}
