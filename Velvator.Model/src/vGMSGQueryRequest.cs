/*
 * Holds a read-only view of a guarantee query request: requester TIN and role, status code and
 * time, employee ID and name, scenario, GRN and query type. Each setter stores its value and calls
 * OnPropertyChanged. The class has no child collections, so its change tracking rests on its own
 * IsChanged flag alone.
 */
#region

using System;

#endregion

namespace Velvator.Model
{
    [Serializable]
    public class vGMSGQueryRequest : StateTrackingEntity
    {
        private string _requestID;
        public string RequestID
        {
            get { return _requestID; }
            set { _requestID = value; OnPropertyChanged("RequestID"); }
        }

        private string _requesterTIN;
        public string RequesterTIN
        {
            get { return _requesterTIN; }
            set { _requesterTIN = value; OnPropertyChanged("RequesterTIN"); }
        }

        private string _requesterRole;
        public string RequesterRole
        {
            get { return _requesterRole; }
            set { _requesterRole = value; OnPropertyChanged("RequesterRole"); }
        }

        /// <summary>
        /// StatusID is a string here, capped at 3 characters in vGMSGQueryRequestMap, unlike the
        /// int StatusID in GMSGuarantee.
        /// </summary>
        private string _statusID;
        public string StatusID
        {
            get { return _statusID; }
            set { _statusID = value; OnPropertyChanged("StatusID"); }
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

        private string _empName;
        public string EmpName
        {
            get { return _empName; }
            set { _empName = value; OnPropertyChanged("EmpName"); }
        }

        /// <summary>
        /// ScenarioID and QueryType are nullable, so rows without these values load as null.
        /// </summary>
        private Guid? _scenarioID;
        public Guid? ScenarioID
        {
            get { return _scenarioID; }
            set { _scenarioID = value; OnPropertyChanged("ScenarioID"); }
        }

        /// <summary>
        /// GRN has the same 24-character cap as the GMSGuarantee key, but vGMSGQueryRequestMap maps
        /// no relationship to it.
        /// </summary>
        private string _gRN;
        public string GRN
        {
            get { return _gRN; }
            set { _gRN = value; OnPropertyChanged("GRN"); }
        }

        private byte? _queryType;
        public byte? QueryType
        {
            get { return _queryType; }
            set { _queryType = value; OnPropertyChanged("QueryType"); }
        }        

        /// <summary>
        /// Returns IsChanged alone because this class has no children to check.
        /// </summary>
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
