/*
 * Entity for one query row belonging to a GMSGQueryRequest, keyed by the integer QueryID. It holds
 * a GRN and an access code, a byte query type, a date range from QueryFrom to QueryTo and an
 * optional principal TIN. Each setter stores the value and calls the base OnPropertyChanged with
 * the property name. HasChanges and SetUnchanged touch only this object's flag; the owning request
 * reaches it through its GMSGQueries list.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class GMSGQuery : StateTrackingEntity
    {
        private int _queryID;
        private string _requestID;
        private string _gRN;
        private string _accessCode;
        private byte _queryType;
        private DateTime _queryFrom;
        private DateTime _queryTo;
        private string _principalTIN;

        public int QueryID
        {
            get { return _queryID; }
            set
            {
                _queryID = value;
                OnPropertyChanged("QueryID");
            }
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

        public string GRN
        {
            get { return _gRN; }
            set
            {
                _gRN = value;
                OnPropertyChanged("GRN");
            }
        }

        public string AccessCode
        {
            get { return _accessCode; }
            set
            {
                _accessCode = value;
                OnPropertyChanged("AccessCode");
            }
        }

        public byte QueryType
        {
            get { return _queryType; }
            set
            {
                _queryType = value;
                OnPropertyChanged("QueryType");
            }
        }

        /// <summary>
        /// QueryFrom and QueryTo are non-nullable DateTime values, so an unset one is
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime QueryFrom
        {
            get { return _queryFrom; }
            set
            {
                _queryFrom = value;
                OnPropertyChanged("QueryFrom");
            }
        }

        public DateTime QueryTo
        {
            get { return _queryTo; }
            set
            {
                _queryTo = value;
                OnPropertyChanged("QueryTo");
            }
        }

        public string PrincipalTIN
        {
            get { return _principalTIN; }
            set
            {
                _principalTIN = value;
                OnPropertyChanged("PrincipalTIN");
            }
        }

        public virtual GMSGuarantee GMSGuarantee { get; set; }

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        /// <summary>
        /// Builds overrides that drop GMSGQuery.GMSGuarantee from XML output. Serializing a query
        /// on its own then does not follow that navigation property into the guarantee.
        /// </summary>
        public static System.Xml.Serialization.XmlAttributeOverrides GetSerializerOverrides()
        {
            var overrideMap = new System.Xml.Serialization.XmlAttributeOverrides();
            overrideMap.Add(typeof(GMSGQuery), "GMSGuarantee", new System.Xml.Serialization.XmlAttributes() { XmlIgnore = true });

            return overrideMap;
        }
    }
}
