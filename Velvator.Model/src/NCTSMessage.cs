/*
 * Holds a message record: identifiers, type, version, a status byte, and nullable IDs that link it
 * to other records. Each setter stores its value and calls OnPropertyChanged with the property's
 * name. MessageStatusDescr turns the status byte into a fixed label, and NotMapped keeps that
 * label out of the database mapping. Change tracking covers the message and its participants.
 * GetSerializerOverrides supplies XmlSerializer settings that skip members named NCTSMessage on
 * the participant and data types.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace Velvator.Model
{
    [Serializable]
    public class NCTSMessage : StateTrackingEntity
    {
        /// <summary>
        /// MessageStatus values as MessageStatusDescr names them; a stored incoming message has 1.
        /// </summary>
        public enum MessageProcessStatus : byte
        {
            /// <summary>
            /// SentToCustoms equals 1, the value MessageStatusDescr labels "POSLATO".
            /// </summary>
            SentToCustoms = 1
        }

        private int _messageID;
        public int MessageID
        {
            get { return _messageID; }
            set { _messageID = value; OnPropertyChanged("MessageID"); }
        }

        private string _operationType;
        public string OperationType
        {
            get { return _operationType; }
            set { _operationType = value; OnPropertyChanged("OperationType"); }
        }

        private Guid? _uniqueID;
        public Guid? UniqueID
        {
            get { return _uniqueID; }
            set { _uniqueID = value; OnPropertyChanged("UniqueID"); }
        }

        private string _version;
        public string Version
        {
            get { return _version; }
            set { _version = value; OnPropertyChanged("Version"); }
        }

        private string _domain;
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; OnPropertyChanged("Domain"); }
        }

        private string _messageType;
        public string MessageType
        {
            get { return _messageType; }
            set { _messageType = value; OnPropertyChanged("MessageType"); }
        }

        /// <summary>
        /// This label is read-only and is recomputed from MessageStatus on every read.
        /// </summary>
        [NotMapped]
        public string MessageStatusDescr
        {
            get
            {
                switch (MessageStatus)
                {
                    // Only 0, 1 and 2 have their own labels; any other byte from 3 to 255 falls to
                    // the default. For example, MessageStatus 5 returns "BEZ STATUSA".
                    case 0:
                        return "NIJE POSLATO";
                    case 1:
                        return "POSLATO";
                    case 2:
                        return "ČEKA POTVRDU";
                    default:
                        return "BEZ STATUSA";
                }
            }
        }

        /// <summary>
        /// As a byte, the status can only hold 0 to 255, and the setter accepts any of these values
        /// without checking.
        /// </summary>
        private byte _messageStatus;
        public byte MessageStatus
        {
            get { return _messageStatus; }
            set { _messageStatus = value; OnPropertyChanged("MessageStatus"); }
        }

        private DateTime _statusDT;
        public DateTime StatusDT
        {
            get { return _statusDT; }
            set { _statusDT = value; OnPropertyChanged("StatusDT"); }
        }

        private string _empID;
        public string EmpID
        {
            get { return _empID; }
            set { _empID = value; OnPropertyChanged("EmpID"); }
        }

        /// <summary>
        /// DID, DAID and NAIID are nullable ints, so a message can carry any, all or none of these
        /// links.
        /// </summary>
        private int? _dID;
        public int? DID
        {
            get { return _dID; }
            set { _dID = value; OnPropertyChanged("DID"); }
        }

        private Guid? _messageIdentifier;
        public Guid? MessageIdentifier
        {
            get { return _messageIdentifier; }
            set { _messageIdentifier = value; OnPropertyChanged("MessageIdentifier"); }
        }

        private string _messageSource;
        public string MessageSource
        {
            get { return _messageSource; }
            set { _messageSource = value; OnPropertyChanged("MessageSource"); }
        }

        private int? _dAID;
        public int? DAID
        {
            get { return _dAID; }
            set { _dAID = value; OnPropertyChanged("DAID"); }
        }

        private int? _nAIID;
        public int? NAIID
        {
            get { return _nAIID; }
            set { _nAIID = value; OnPropertyChanged("NAIID"); }
        }

        /// <summary>
        /// ACRequestID and GQRequestID are strings, unlike the int IDs above.
        /// </summary>
        private string _aCRequestID;
        public string ACRequestID
        {
            get { return _aCRequestID; }
            set { _aCRequestID = value; OnPropertyChanged("ACRequestID"); }
        }

        private string _gQRequestID;
        public string GQRequestID
        {
            get { return _gQRequestID; }
            set { _gQRequestID = value; OnPropertyChanged("GQRequestID"); }
        }        

        /// <summary>
        /// Only MessageParticipants gets an empty list here; NCTSMessageData stays null until it is
        /// assigned or loaded.
        /// </summary>
        public NCTSMessage()
        {
            MessageParticipants = new List<MessageParticipant>();
        }
        #region Navigation Properties
    
        public virtual List<MessageParticipant> MessageParticipants { get; set; }
        public virtual NCTSMessageData NCTSMessageData { get; set; }

        #endregion

        /// <summary>
        /// Returns true when this message or any of its direct participants has IsChanged set; the
        /// state of NCTSMessageData is not consulted.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged || MessageParticipants.Any(p => p.IsChanged);
        }
    
        /// <summary>
        /// Clears the flags HasChanges reads and leaves NCTSMessageData untouched.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
            MessageParticipants.ForEach(p => p.IsChanged = false);
        }

        /// <summary>
        /// Builds a new overrides set on each call, to be passed to the XmlSerializer constructor
        /// when serializing NCTSMessage. With it, a member named NCTSMessage on MessageParticipant
        /// or NCTSMessageData is skipped, so a reference back to the owning message is not
        /// followed. XmlSerializer generates a new assembly for every construction that uses
        /// overrides, so a serializer built this way is worth reusing.
        /// </summary>
        public static XmlAttributeOverrides GetSerializerOverrides()
        {
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            overrides.Add(
              typeof(MessageParticipant), "NCTSMessage",
              new XmlAttributes { XmlIgnore = true });
            overrides.Add(
               typeof(NCTSMessageData), "NCTSMessage",
               new XmlAttributes { XmlIgnore = true });
            return overrides;
        }
    }
}
