/*
 * Holds one consignment's scalar data (ids, gross mass, a reference, consignor and consignee
 * details, payment and country strings) together with eight child lists. Every scalar setter
 * writes its field and then calls OnPropertyChanged with its own name. HasChanges combines this
 * object's inherited IsChanged flag with the IsChanged flag of every element in all eight lists,
 * and SetUnchanged clears the same set of flags. Children are checked one level deep only, through
 * their IsChanged flag and not through their own HasChanges or SetUnchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{
    [Serializable]
    public class DeclHouseConsignment : StateTrackingEntity
    {
        public DeclHouseConsignment()
        {
            // All eight lists start empty rather than null, because HasChanges calls Any and
            // SetUnchanged calls ForEach on each list without a null check.
            this.DeclConsignmentItems = new List<DeclConsignmentItem>();
            this.DeclHCAdditionalInfoes = new List<DeclHCAdditionalInfo>();
            this.DeclHCAdditionalReferences = new List<DeclHCAdditionalReference>();
            this.DeclHCAdditionalSCActors = new List<DeclHCAdditionalSCActor>();
            this.DeclHCDepartureTransportMeans = new List<DeclHCDepartureTransportMean>();
            this.DeclHCPrevDocuments = new List<DeclHCPrevDocument>();
            this.DeclHCSupportDocuments = new List<DeclHCSupportDocument>();
            this.DeclHCTransportDocuments = new List<DeclHCTransportDocument>();
        }

        #region Private members
        private int _dHCID;
        private int _dID;
        private int _sequenceNumber;
        /// <summary>
        /// GrossMass is a decimal with no range check, so 0 or a negative value is stored as given.
        /// </summary>
        private decimal _grossMass;
        private string _refNoUCR;
        /// <summary>
        /// A nullable bool keeps three states: null means not set, which is distinct from false.
        /// </summary>
        private bool? _domesticGoods;
        private string _consignorID;
        private string _consignorName;
        private string _consignorStreet;
        private string _consignorPostCode;
        private string _consignorCity;
        private string _consignorCountry;
        private string _consignorContactName;
        private string _consignorContactPhone;
        private string _consignorContactEmail;
        private string _consigneeID;
        private string _consigneeName;
        private string _consigneeStreet;
        private string _consigneePostCode;
        private string _consigneeCity;
        private string _consigneeCountry;
        private string _methodOfPayment;
        private string _countryOfDispatch;
        private string _countryOfDestination;
        #endregion

        #region Public members
        public int DHCID
        {
            get { return _dHCID; }
            set
            {
                _dHCID = value;
                OnPropertyChanged("DHCID");
            }
        }

        public int DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }

        public decimal GrossMass
        {
            get { return _grossMass; }
            set
            {
                _grossMass = value;
                OnPropertyChanged("GrossMass");
            }
        }

        public string RefNoUCR
        {
            get { return _refNoUCR; }
            set
            {
                _refNoUCR = value;
                OnPropertyChanged("RefNoUCR");
            }
        }

        public bool? DomesticGoods
        {
            get { return _domesticGoods; }
            set
            {
                _domesticGoods = value;
                OnPropertyChanged("DomesticGoods");
            }
        }

        public string ConsignorID
        {
            get { return _consignorID; }
            set
            {
                _consignorID = value;
                OnPropertyChanged("ConsignorID");
            }
        }

        public string ConsignorName
        {
            get { return _consignorName; }
            set
            {
                _consignorName = value;
                OnPropertyChanged("ConsignorName");
            }
        }

        public string ConsignorStreet
        {
            get { return _consignorStreet; }
            set
            {
                _consignorStreet = value;
                OnPropertyChanged("ConsignorStreet");
            }
        }

        public string ConsignorPostCode
        {
            get { return _consignorPostCode; }
            set
            {
                _consignorPostCode = value;
                OnPropertyChanged("ConsignorPostCode");
            }
        }

        public string ConsignorCity
        {
            get { return _consignorCity; }
            set
            {
                _consignorCity = value;
                OnPropertyChanged("ConsignorCity");
            }
        }

        public string ConsignorCountry
        {
            get { return _consignorCountry; }
            set
            {
                _consignorCountry = value;
                OnPropertyChanged("ConsignorCountry");
            }
        }

        public string ConsignorContactName
        {
            get { return _consignorContactName; }
            set
            {
                _consignorContactName = value;
                OnPropertyChanged("ConsignorContactName");
            }
        }

        public string ConsignorContactPhone
        {
            get { return _consignorContactPhone; }
            set
            {
                _consignorContactPhone = value;
                OnPropertyChanged("ConsignorContactPhone");
            }
        }

        public string ConsignorContactEmail
        {
            get { return _consignorContactEmail; }
            set
            {
                _consignorContactEmail = value;
                OnPropertyChanged("ConsignorContactEmail");
            }
        }

        public string ConsigneeID
        {
            get { return _consigneeID; }
            set
            {
                _consigneeID = value;
                OnPropertyChanged("ConsigneeID");
            }
        }

        public string ConsigneeName
        {
            get { return _consigneeName; }
            set
            {
                _consigneeName = value;
                OnPropertyChanged("ConsigneeName");
            }
        }

        public string ConsigneeStreet
        {
            get { return _consigneeStreet; }
            set
            {
                _consigneeStreet = value;
                OnPropertyChanged("ConsigneeStreet");
            }
        }

        public string ConsigneePostCode
        {
            get { return _consigneePostCode; }
            set
            {
                _consigneePostCode = value;
                OnPropertyChanged("ConsigneePostCode");
            }
        }

        public string ConsigneeCity
        {
            get { return _consigneeCity; }
            set
            {
                _consigneeCity = value;
                OnPropertyChanged("ConsigneeCity");
            }
        }

        public string ConsigneeCountry
        {
            get { return _consigneeCountry; }
            set
            {
                _consigneeCountry = value;
                OnPropertyChanged("ConsigneeCountry");
            }
        }

        public string MethodOfPayment
        {
            get { return _methodOfPayment; }
            set
            {
                _methodOfPayment = value;
                OnPropertyChanged("MethodOfPayment");
            }
        }

        public string CountryOfDispatch
        {
            get { return _countryOfDispatch; }
            set
            {
                _countryOfDispatch = value;
                OnPropertyChanged("CountryOfDispatch");
            }
        }

        public string CountryOfDestination
        {
            get { return _countryOfDestination; }
            set
            {
                _countryOfDestination = value;
                OnPropertyChanged("CountryOfDestination");
            }
        }

        /// <summary>
        /// The lists have public setters, so a caller can swap or null them. A null list makes Any
        /// in HasChanges throw ArgumentNullException and ForEach in SetUnchanged throw
        /// NullReferenceException. Replacing a list does not call OnPropertyChanged.
        /// </summary>
        public virtual List<DeclConsignmentItem> DeclConsignmentItems { get; set; }
        public virtual List<DeclHCAdditionalInfo> DeclHCAdditionalInfoes { get; set; }
        public virtual List<DeclHCAdditionalReference> DeclHCAdditionalReferences { get; set; }
        public virtual List<DeclHCAdditionalSCActor> DeclHCAdditionalSCActors { get; set; }
        public virtual List<DeclHCDepartureTransportMean> DeclHCDepartureTransportMeans { get; set; }
        public virtual List<DeclHCPrevDocument> DeclHCPrevDocuments { get; set; }
        public virtual List<DeclHCSupportDocument> DeclHCSupportDocuments { get; set; }
        public virtual List<DeclHCTransportDocument> DeclHCTransportDocuments { get; set; }
        #endregion

        public override bool HasChanges()
        {
            // The single | evaluates every operand, so all eight Any scans run even when IsChanged
            // is already true; the result is the same as a logical OR. For example, with IsChanged
            // false, all lists empty except one DeclHCAdditionalSCActor whose flag is true, only
            // that Any returns true and the method returns true. Empty lists contribute false.
            return this.IsChanged
                | this.DeclConsignmentItems.Any(p => p.IsChanged)
                | this.DeclHCAdditionalInfoes.Any(p => p.IsChanged)
                | this.DeclHCAdditionalReferences.Any(p => p.IsChanged)
                | this.DeclHCAdditionalSCActors.Any(p => p.IsChanged)
                | this.DeclHCDepartureTransportMeans.Any(p => p.IsChanged)
                | this.DeclHCPrevDocuments.Any(p => p.IsChanged)
                | this.DeclHCSupportDocuments.Any(p => p.IsChanged)
                | this.DeclHCTransportDocuments.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            // The parent's own flag is cleared first, then each list's elements in turn. A failure
            // partway through a list leaves the parent already reset while later lists keep their
            // flags.
            this.IsChanged = false;
            // Setting IsChanged directly, instead of calling each child's SetUnchanged, resets
            // only the child's own flag. Any deeper state a child type tracks is left as it was.
            this.DeclConsignmentItems.ForEach(p => p.IsChanged = false);
            this.DeclHCAdditionalInfoes.ForEach(p => p.IsChanged = false);
            this.DeclHCAdditionalReferences.ForEach(p => p.IsChanged = false);
            this.DeclHCAdditionalSCActors.ForEach(p => p.IsChanged = false);
            this.DeclHCDepartureTransportMeans.ForEach(p => p.IsChanged = false);
            this.DeclHCPrevDocuments.ForEach(p => p.IsChanged = false);
            this.DeclHCSupportDocuments.ForEach(p => p.IsChanged = false);
            this.DeclHCTransportDocuments.ForEach(p => p.IsChanged = false);
        }

    }
}
