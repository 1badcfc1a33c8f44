/*
 * Entity holding a message's data as one string keyed by MessageID, with a link to its
 * NCTSMessage. Setters notify, and the change check covers only this object.
 */
using System;

namespace Velvator.Model

{
    [Serializable]
    public class NCTSMessageData : StateTrackingEntity
    {
        #region Primitive Properties

        private int _messageID;

        public int MessageID
        {
            get { return _messageID; }
            set
            {
                _messageID = value;
                OnPropertyChanged("MessageID");
            }
        }

        /// <summary>
        /// MessageData is kept as a single string; nothing here parses it or checks its length.
        /// </summary>
        private string _messageData;

        public string MessageData
        {
            get { return _messageData; }
            set
            {
                _messageData = value;
                OnPropertyChanged("MessageData");
            }
        }

        #endregion
        #region Navigation Properties

        public virtual NCTSMessage NCTSMessage { get; set; }

        #endregion

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
