/*
 * Entity for a request with status, employee, GRN, PTIN, primary access code and scenario fields,
 * which owns a list of GMSAccessCode children. Each setter stores the value and calls the base
 * OnPropertyChanged with the literal property name. HasChanges and SetUnchanged apply the change
 * flag to the request and its children as one unit. GetSerializerOverrides supplies XmlSerializer
 * settings that drop the links pointing back into the graph.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Velvator.Model
{
    [Serializable]
    public class GMSACRequest : StateTrackingEntity
    {
        private string _requestID;
        private string _statusID;
        private DateTime _statusDT;
        private string _empID;
        private string _gRN;
        private string _pTIN;
        private string _accessCodePrimary;
        private Guid? _scenarioID;
        private bool? _guaranteeInvalid;
        private string _guaranteeInvalidCode;

        /// <summary>
        /// Starts with an empty GMSAccessCodes list so that HasChanges and SetUnchanged can
        /// enumerate it. If the list is set to null, both throw.
        /// </summary>
        public GMSACRequest()
        {
            GMSAccessCodes = new List<GMSAccessCode>();
        }

        [NotMapped]
        public string StatusDescr
        {
            get
            {
                // Maps the four listed status codes to display labels. Any other value, null
                // included, falls through to the empty string. NotMapped keeps the text out of the
                // database, and because it has no setter XmlSerializer does not write it.
                switch (this.StatusID)
                {
                    case "000":
                        return "U radu";
                    case "026":
                        return "Za slanje";
                    case "906":
                        return "Greška";
                    case "223":
                        return "Registracija gotova";
                }

                return "";
            }
        }

        [NotMapped]
        public string GuaranteeInvalidDescr
        {
            get
            {
                // A null GuaranteeInvalid gives empty text, while false and true each get their
                // own label.
                if (this.GuaranteeInvalid == null)
                {
                    return "";
                }
                else
                {
                    return this.GuaranteeInvalid == false ? "U redu" : "Ima grešaka";
                }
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

        public string GRN
        {
            get { return _gRN; }
            set
            {
                _gRN = value;
                OnPropertyChanged("GRN");
            }
        }

        public string PTIN
        {
            get { return _pTIN; }
            set
            {
                _pTIN = value;
                OnPropertyChanged("PTIN");
            }
        }

        public string AccessCodePrimary
        {
            get { return _accessCodePrimary; }
            set
            {
                _accessCodePrimary = value;
                OnPropertyChanged("AccessCodePrimary");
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

        public bool? GuaranteeInvalid
        {
            get { return _guaranteeInvalid; }
            set
            {
                _guaranteeInvalid = value;
                OnPropertyChanged("GuaranteeInvalid");
            }
        }

        public string GuaranteeInvalidCode
        {
            get { return _guaranteeInvalidCode; }
            set
            {
                _guaranteeInvalidCode = value;
                OnPropertyChanged("GuaranteeInvalidCode");
            }
        }

        public virtual GMSGuarantee GMSGuarantee { get; set; }
        public virtual List<GMSAccessCode> GMSAccessCodes { get; set; }

        /// <summary>
        /// The non-short-circuit | makes Any run even when the request's own flag is set. The
        /// result is true if the request or any access code is flagged; GMSGuarantee is not
        /// checked.
        /// </summary>
        public override bool HasChanges()
        {
            return this.IsChanged | GMSAccessCodes.Any(p => p.IsChanged);
        }

        /// <summary>
        /// Clears the flag on the request and on each access code in place. The guarantee's flag is
        /// left unchanged.
        /// </summary>
        public override void SetUnchanged()
        {
            this.IsChanged = false;
            this.GMSAccessCodes.ForEach(p => p.IsChanged = false);
        }

        /// <summary>
        /// Marks four navigation members as XmlIgnore: GMSAccessCode.GMSACRequest and
        /// GMSAccessCode.GMSGuarantee, and GMSGuarantee.GMSACRequests and
        /// GMSGuarantee.GMSAccessCodes. Pass the result to the XmlSerializer constructor together
        /// with typeof(GMSACRequest). Otherwise serialization meets a circular reference whenever
        /// those links are populated.
        /// </summary>
        public static System.Xml.Serialization.XmlAttributeOverrides GetSerializerOverrides()
        {
            var overrideMap = new System.Xml.Serialization.XmlAttributeOverrides();
            overrideMap.Add(typeof(GMSAccessCode), "GMSACRequest", new System.Xml.Serialization.XmlAttributes() { XmlIgnore = true });
            overrideMap.Add(typeof(GMSAccessCode), "GMSGuarantee", new System.Xml.Serialization.XmlAttributes() { XmlIgnore = true });
            overrideMap.Add(typeof(GMSGuarantee), "GMSACRequests", new System.Xml.Serialization.XmlAttributes() { XmlIgnore = true });
            overrideMap.Add(typeof(GMSGuarantee), "GMSAccessCodes", new System.Xml.Serialization.XmlAttributes() { XmlIgnore = true });

            return overrideMap;
        }
    }
}
