/*
 * Holds one declaration discrepancy as a serializable entity derived from StateTrackingEntity.
 * Each setter stores its value and then raises OnPropertyChanged with the property's name.
 * HasChanges looks only at this entity's own IsChanged flag, and SetUnchanged clears that flag,
 * because the class has no child collection to check.
 */
using System;

namespace Velvator.Model
{
    [System.Serializable()]
    public class DeclDiscrepancy : StateTrackingEntity
    {
        
        #region DiscID
        private int _discID;

        public int DiscID
        {
            get { return _discID; }
            set
            {
                _discID = value;
                // The literal must match the property name exactly, so renaming the property means
                // changing this string too, or listeners hear a name that no longer exists.
                OnPropertyChanged("DiscID");
            }
        }
        #endregion

        #region DID
        private int _dID;

        public int DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }
        #endregion

        #region CDate
        /// <summary>
        /// CDate and NotificationDate are not nullable, so a date that is never set reads as
        /// DateTime.MinValue instead of null.
        /// </summary>
        private DateTime _cDate;

        public DateTime CDate
        {
            get { return _cDate; }
            set
            {
                _cDate = value;
                OnPropertyChanged("CDate");
            }
        }
        #endregion

        #region NotificationDate
        private DateTime _notificationDate;

        public DateTime NotificationDate
        {
            get { return _notificationDate; }
            set
            {
                _notificationDate = value;
                OnPropertyChanged("NotificationDate");
            }
        }
        #endregion

        #region NotificationText
        private string _notificationText;

        public string NotificationText
        {
            get { return _notificationText; }
            set
            {
                _notificationText = value;
                OnPropertyChanged("NotificationText");
            }
        }
        #endregion

        #region DeclStatusID
        /// <summary>
        /// Unlike the integer IDs above, DeclStatusID is a string, so it may be null.
        /// </summary>
        private string _declStatusID;

        public string DeclStatusID
        {
            get { return _declStatusID; }
            set
            {
                _declStatusID = value;
                OnPropertyChanged("DeclStatusID");
            }
        }
        #endregion


        public override bool HasChanges()
        {
            return IsChanged;
        }
        /// <summary>
        /// Clears only the flag. Property values are kept, so a later setter call marks the entity
        /// as changed again only if the base class reacts to OnPropertyChanged.
        /// </summary>
        public override void SetUnchanged()
        {
          	IsChanged = false;
        }
    }
}
