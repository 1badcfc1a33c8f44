/*
 * Participant record attached to an NCTSMessage, carrying ids, a scenario Guid, a reference
 * number, and an application id and version. Setters store the value and call OnPropertyChanged.
 * HasChanges and SetUnchanged use only this object's IsChanged flag.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class MessageParticipant : StateTrackingEntity
    {
        #region Primitive Properties

        private int _mPID;

        public int MPID
        {
            get { return _mPID; }
            set
            {
                _mPID = value;
                OnPropertyChanged("MPID");
            }
        }

        /// <summary>
        /// MessageID holds the key of the related message, while the NCTSMessage navigation below
        /// holds the object itself; setting one doesn't update the other in this class.
        /// </summary>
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

        private string _commAuthID;

        public string CommAuthID
        {
            get { return _commAuthID; }
            set
            {
                _commAuthID = value;
                OnPropertyChanged("CommAuthID");
            }
        }

        private string _organizationID;

        public string OrganizationID
        {
            get { return _organizationID; }
            set
            {
                _organizationID = value;
                OnPropertyChanged("OrganizationID");
            }
        }

        /// <summary>
        /// ScenarioID is a non-nullable Guid, so unlike DeclarationArrival.ScenarioID it can't be
        /// null.
        /// </summary>
        private Guid _scenarioID;

        public Guid ScenarioID
        {
            get { return _scenarioID; }
            set
            {
                _scenarioID = value;
                OnPropertyChanged("ScenarioID");
            }
        }

        private string _referenceNumber;

        public string ReferenceNumber
        {
            get { return _referenceNumber; }
            set
            {
                _referenceNumber = value;
                OnPropertyChanged("ReferenceNumber");
            }
        }

        private string _appID;

        public string AppID
        {
            get { return _appID; }
            set
            {
                _appID = value;
                OnPropertyChanged("AppID");
            }
        }

        /// <summary>
        /// AppVersion is stored as a string, so no version parsing or comparison happens here.
        /// </summary>
        private string _appVersion;

        public string AppVersion
        {
            get { return _appVersion; }
            set
            {
                _appVersion = value;
                OnPropertyChanged("AppVersion");
            }
        }

        #endregion
        #region Navigation Properties

        public virtual NCTSMessage NCTSMessage { get; set; }

        #endregion

        /// <summary>
        /// A change on the related NCTSMessage isn't seen here; only this object's own flag counts.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }

        /// <summary>
        /// Clears only this object's flag; the NCTSMessage it refers to keeps its own.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
