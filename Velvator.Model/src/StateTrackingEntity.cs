/*
 * Base class for the Code and Descr entities. Derived setters call OnPropertyChanged, which sets
 * IsChanged before notifying listeners. Derived classes implement HasChanges and SetUnchanged on
 * top of that flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public abstract class StateTrackingEntity : System.ComponentModel.INotifyPropertyChanged
    {
        #region IChangeTrackableEntity Members

            /// <summary>
            /// NotMapped keeps the flag out of the database mapping.
            /// </summary>
            [NotMapped]
            public bool IsChanged
            {
                get;
                set;
            } = false;

        public abstract bool HasChanges();

        public abstract void SetUnchanged();


        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The field: target puts NonSerialized on the event's backing field, so subscribed
        /// handlers are left out when an entity is serialized.
        /// </summary>
        [field:NonSerialized()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The flag is set before the subscriber check, so changes are recorded even when
            // nobody is listening.
            IsChanged = true;

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
