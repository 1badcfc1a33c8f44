/*
 * Status record for a message, keyed by MessageID, with operation type, domain, message type,
 * description, a numeric status and a unique id. Setters notify through OnPropertyChanged, and the
 * change methods use only this object's IsChanged flag.
 */
using System;

namespace Velvator.Model
{
    /// <summary>
    /// Unlike NCTSMessageData, this class has no navigation property, so MessageID is its only link
    /// to a message.
    /// </summary>
    [Serializable]
    public class NCTSMessageDataExchangeStatus : StateTrackingEntity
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
        /// OperationType, Domain, MessageType and UniqueID share names with columns that
        /// NCTSMessageMap maps for NCTSMessage, but this class applies no length limits.
        /// </summary>
        private string _operationType;

        public string OperationType
        {
            get { return _operationType; }
            set
            {
                _operationType = value;
                OnPropertyChanged("OperationType");
            }
        }

        private string _domain;

        public string Domain
        {
            get { return _domain; }
            set
            {
                _domain = value;
                OnPropertyChanged("Domain");
            }
        }

        private string _messageType;

        public string MessageType
        {
            get { return _messageType; }
            set
            {
                _messageType = value;
                OnPropertyChanged("MessageType");
            }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// MessageStatus is a plain int with no allowed range checked here, so any value, including
        /// zero and negatives, is stored.
        /// </summary>
        private int _messageStatus;

        public int MessageStatus
        {
            get { return _messageStatus; }
            set
            {
                _messageStatus = value;
                OnPropertyChanged("MessageStatus");
            }
        }

        private string _uniqueID;

        public string UniqueID
        {
            get { return _uniqueID; }
            set
            {
                _uniqueID = value;
                OnPropertyChanged("UniqueID");
            }
        }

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
