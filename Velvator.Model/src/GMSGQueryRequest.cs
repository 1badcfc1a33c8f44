/*
 * Entity for a query request made by a requester TIN and role, with status, employee and scenario
 * fields, which owns a list of GMSGQuery rows. Setters store the value and call the base
 * OnPropertyChanged with the property name. HasChanges and SetUnchanged treat the request and its
 * queries as one unit. GetSerializerOverrides drops the back-links so the graph can be written
 * with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{
    [Serializable]
    public class GMSGQueryRequest : StateTrackingEntity
    {
        private string _requestID;
        private string _requesterTIN;
        private string _requesterRole;
        private string _statusID;
        private DateTime _statusDT;
        private string _empID;
        private Guid? _scenarioID;

        /// <summary>
        /// Starts with an empty GMSGQueries list, which HasChanges and SetUnchanged enumerate.
        /// Setting the list to null makes both throw.
        /// </summary>
        public GMSGQueryRequest()
        {
            GMSGQueries = new List<GMSGQuery>();
        }

        public string RequestID
        {
            get { return _requestID; }
            set
            {
                _requestID = value;
                OnPropertyChanged("RequestID");
            }
        }

        public string RequesterTIN
        {
            get { return _requesterTIN; }
            set
            {
                _requesterTIN = value;
                OnPropertyChanged("RequesterTIN");
            }
        }

        public string RequesterRole
        {
            get { return _requesterRole; }
            set
            {
                _requesterRole = value;
                OnPropertyChanged("RequesterRole");
            }
        }

        public string StatusID
        {
            get { return _statusID; }
            set
            {
                _statusID = value;
                OnPropertyChanged("StatusID");
            }
        }

        public DateTime StatusDT
        {
            get { return _statusDT; }
            set
            {
                _statusDT = value;
                OnPropertyChanged("StatusDT");
            }
        }

        public string EmpID
        {
            get { return _empID; }
            set
            {
                _empID = value;
                OnPropertyChanged("EmpID");
            }
        }

        public Guid? ScenarioID
        {
            get { return _scenarioID; }
            set
            {
                _scenarioID = value;
                OnPropertyChanged("ScenarioID");
            }
        }

        public virtual List<GMSGQuery> GMSGQueries { get; set; }

        /// <summary>
        /// True if the request or any of its queries is flagged. The non-short-circuit | evaluates
        /// Any even when the request's own flag is already set.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged | GMSGQueries.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
            this.GMSGQueries.ForEach(p => p.IsChanged = false);
        }

        /// <summary>
        /// Marks GMSGQuery.GMSGQueryRequest and GMSGuarantee.GMSGQueries as XmlIgnore. Pass the
        /// result to the XmlSerializer constructor together with typeof(GMSGQueryRequest).
        /// </summary>
        public static System.Xml.Serialization.XmlAttributeOverrides GetSerializerOverrides()
        {
            var overrideMap = new System.Xml.Serialization.XmlAttributeOverrides();
            overrideMap.Add(typeof(GMSGQuery), "GMSGQueryRequest", new System.Xml.Serialization.XmlAttributes() { XmlIgnore = true });
            overrideMap.Add(typeof(GMSGuarantee), "GMSGQueries", new System.Xml.Serialization.XmlAttributes() { XmlIgnore = true });

            return overrideMap;
        }
    }
}
