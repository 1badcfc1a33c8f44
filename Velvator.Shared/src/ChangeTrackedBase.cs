using System.ComponentModel;

namespace Velvator.Shared
{
    /// <summary>
    /// Base of the data classes that tell their bindings when a property changes.
    /// </summary>
    public abstract class ChangeTrackedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
