namespace Velvator.Model.Transformation {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Consignment", Namespace="")]
    public class Consignment {
        
        private string countryOfDispatchField;
        
        private string countryOfDestinationField;
        
        private bool containerIndicatorValueField;
        
        private bool containerIndicatorValueFieldSpecified;
        
        private byte inlandModeOfTransportValueField;
        
        private bool inlandModeOfTransportValueFieldSpecified;
        
        private byte modeOfTransportAtTheBorderValueField;
        
        private bool modeOfTransportAtTheBorderValueFieldSpecified;
        
        private decimal grossMassField;
        
        private string referenceNumberUCRField;
        
        private Carrier carrierField;
        
        private Consignor consignorField;
        
        private Consignee consigneeField;
        
        private System.Collections.ObjectModel.Collection<AdditionalSupplyChainActor> additionalSupplyChainActorField;
        
        private System.Collections.ObjectModel.Collection<TransportEquipment> transportEquipmentField;
        
        private LocationOfGoods locationOfGoodsField;
        
        private System.Collections.ObjectModel.Collection<DepartureTransportMeans> departureTransportMeansField;
        
        private System.Collections.ObjectModel.Collection<CountryOfRoutingOfConsignment> countryOfRoutingOfConsignmentField;
        
        private System.Collections.ObjectModel.Collection<ActiveBorderTransportMeans> activeBorderTransportMeansField;
        
        private PlaceOfLoading placeOfLoadingField;
        
        private PlaceOfUnloading placeOfUnloadingField;
        
        private System.Collections.ObjectModel.Collection<PreviousDocument> previousDocumentField;
        
        private System.Collections.ObjectModel.Collection<SupportingDocument> supportingDocumentField;
        
        private System.Collections.ObjectModel.Collection<TransportDocument> transportDocumentField;
        
        private System.Collections.ObjectModel.Collection<AdditionalReference> additionalReferenceField;
        
        private System.Collections.ObjectModel.Collection<AdditionalInformation> additionalInformationField;
        
        private TransportCharges transportChargesField;
        
        private System.Collections.ObjectModel.Collection<HouseConsignment> houseConsignmentField;
        
        [System.Xml.Serialization.XmlElementAttribute("countryOfDispatch", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[a-zA-Z]{2}")]
        public string CountryOfDispatch {
            get {
                return this.countryOfDispatchField;
            }
            set {
                this.countryOfDispatchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("countryOfDestination", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Za-z]{2}")]
        public string CountryOfDestination {
            get {
                return this.countryOfDestinationField;
            }
            set {
                this.countryOfDestinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("containerIndicator", Namespace="")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ContainerIndicatorValue {
            get {
                return this.containerIndicatorValueField;
            }
            set {
                this.containerIndicatorValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ContainerIndicatorValueSpecified {
            get {
                return this.containerIndicatorValueFieldSpecified;
            }
            set {
                this.containerIndicatorValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool? ContainerIndicator {
            get {
                if ((this.ContainerIndicatorValueSpecified == true)) {
                    return this.ContainerIndicatorValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.ContainerIndicatorValue = value.GetValueOrDefault();
                this.ContainerIndicatorValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("inlandModeOfTransport", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(byte), "0", "9")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public byte InlandModeOfTransportValue {
            get {
                return this.inlandModeOfTransportValueField;
            }
            set {
                this.inlandModeOfTransportValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool InlandModeOfTransportValueSpecified {
            get {
                return this.inlandModeOfTransportValueFieldSpecified;
            }
            set {
                this.inlandModeOfTransportValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public byte? InlandModeOfTransport {
            get {
                if ((this.InlandModeOfTransportValueSpecified == true)) {
                    return this.InlandModeOfTransportValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.InlandModeOfTransportValue = value.GetValueOrDefault();
                this.InlandModeOfTransportValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("modeOfTransportAtTheBorder", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(byte), "0", "9")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public byte ModeOfTransportAtTheBorderValue {
            get {
                return this.modeOfTransportAtTheBorderValueField;
            }
            set {
                this.modeOfTransportAtTheBorderValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ModeOfTransportAtTheBorderValueSpecified {
            get {
                return this.modeOfTransportAtTheBorderValueFieldSpecified;
            }
            set {
                this.modeOfTransportAtTheBorderValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public byte? ModeOfTransportAtTheBorder {
            get {
                if ((this.ModeOfTransportAtTheBorderValueSpecified == true)) {
                    return this.ModeOfTransportAtTheBorderValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.ModeOfTransportAtTheBorderValue = value.GetValueOrDefault();
                this.ModeOfTransportAtTheBorderValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("grossMass", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0.000001", "9999999999999999")]
        public decimal GrossMass {
            get {
                return this.grossMassField;
            }
            set {
                this.grossMassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("referenceNumberUCR", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[ -~]{1,35}")]
        public string ReferenceNumberUCR {
            get {
                return this.referenceNumberUCRField;
            }
            set {
                this.referenceNumberUCRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Carrier", Namespace="")]
        public Carrier Carrier {
            get {
                return this.carrierField;
            }
            set {
                this.carrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Consignor", Namespace="")]
        public Consignor Consignor {
            get {
                return this.consignorField;
            }
            set {
                this.consignorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Consignee", Namespace="")]
        public Consignee Consignee {
            get {
                return this.consigneeField;
            }
            set {
                this.consigneeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AdditionalSupplyChainActor", Namespace="")]
        public System.Collections.ObjectModel.Collection<AdditionalSupplyChainActor> AdditionalSupplyChainActor {
            get {
                return this.additionalSupplyChainActorField;
            }
            private set {
                this.additionalSupplyChainActorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalSupplyChainActorSpecified {
            get {
                return (this.AdditionalSupplyChainActor.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TransportEquipment", Namespace="")]
        public System.Collections.ObjectModel.Collection<TransportEquipment> TransportEquipment {
            get {
                return this.transportEquipmentField;
            }
            private set {
                this.transportEquipmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransportEquipmentSpecified {
            get {
                return (this.TransportEquipment.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LocationOfGoods", Namespace="")]
        public LocationOfGoods LocationOfGoods {
            get {
                return this.locationOfGoodsField;
            }
            set {
                this.locationOfGoodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DepartureTransportMeans", Namespace="")]
        public System.Collections.ObjectModel.Collection<DepartureTransportMeans> DepartureTransportMeans {
            get {
                return this.departureTransportMeansField;
            }
            private set {
                this.departureTransportMeansField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepartureTransportMeansSpecified {
            get {
                return (this.DepartureTransportMeans.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CountryOfRoutingOfConsignment", Namespace="")]
        public System.Collections.ObjectModel.Collection<CountryOfRoutingOfConsignment> CountryOfRoutingOfConsignment {
            get {
                return this.countryOfRoutingOfConsignmentField;
            }
            private set {
                this.countryOfRoutingOfConsignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryOfRoutingOfConsignmentSpecified {
            get {
                return (this.CountryOfRoutingOfConsignment.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ActiveBorderTransportMeans", Namespace="")]
        public System.Collections.ObjectModel.Collection<ActiveBorderTransportMeans> ActiveBorderTransportMeans {
            get {
                return this.activeBorderTransportMeansField;
            }
            private set {
                this.activeBorderTransportMeansField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveBorderTransportMeansSpecified {
            get {
                return (this.ActiveBorderTransportMeans.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PlaceOfLoading", Namespace="")]
        public PlaceOfLoading PlaceOfLoading {
            get {
                return this.placeOfLoadingField;
            }
            set {
                this.placeOfLoadingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PlaceOfUnloading", Namespace="")]
        public PlaceOfUnloading PlaceOfUnloading {
            get {
                return this.placeOfUnloadingField;
            }
            set {
                this.placeOfUnloadingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PreviousDocument", Namespace="")]
        public System.Collections.ObjectModel.Collection<PreviousDocument> PreviousDocument {
            get {
                return this.previousDocumentField;
            }
            private set {
                this.previousDocumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousDocumentSpecified {
            get {
                return (this.PreviousDocument.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SupportingDocument", Namespace="")]
        public System.Collections.ObjectModel.Collection<SupportingDocument> SupportingDocument {
            get {
                return this.supportingDocumentField;
            }
            private set {
                this.supportingDocumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupportingDocumentSpecified {
            get {
                return (this.SupportingDocument.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TransportDocument", Namespace="")]
        public System.Collections.ObjectModel.Collection<TransportDocument> TransportDocument {
            get {
                return this.transportDocumentField;
            }
            private set {
                this.transportDocumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransportDocumentSpecified {
            get {
                return (this.TransportDocument.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AdditionalReference", Namespace="")]
        public System.Collections.ObjectModel.Collection<AdditionalReference> AdditionalReference {
            get {
                return this.additionalReferenceField;
            }
            private set {
                this.additionalReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalReferenceSpecified {
            get {
                return (this.AdditionalReference.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AdditionalInformation", Namespace="")]
        public System.Collections.ObjectModel.Collection<AdditionalInformation> AdditionalInformation {
            get {
                return this.additionalInformationField;
            }
            private set {
                this.additionalInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalInformationSpecified {
            get {
                return (this.AdditionalInformation.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TransportCharges", Namespace="")]
        public TransportCharges TransportCharges {
            get {
                return this.transportChargesField;
            }
            set {
                this.transportChargesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HouseConsignment", Namespace="")]
        public System.Collections.ObjectModel.Collection<HouseConsignment> HouseConsignment {
            get {
                return this.houseConsignmentField;
            }
            private set {
                this.houseConsignmentField = value;
            }
        }
        
        public Consignment() {
            this.additionalSupplyChainActorField = new System.Collections.ObjectModel.Collection<AdditionalSupplyChainActor>();
            this.transportEquipmentField = new System.Collections.ObjectModel.Collection<TransportEquipment>();
            this.departureTransportMeansField = new System.Collections.ObjectModel.Collection<DepartureTransportMeans>();
            this.countryOfRoutingOfConsignmentField = new System.Collections.ObjectModel.Collection<CountryOfRoutingOfConsignment>();
            this.activeBorderTransportMeansField = new System.Collections.ObjectModel.Collection<ActiveBorderTransportMeans>();
            this.previousDocumentField = new System.Collections.ObjectModel.Collection<PreviousDocument>();
            this.supportingDocumentField = new System.Collections.ObjectModel.Collection<SupportingDocument>();
            this.transportDocumentField = new System.Collections.ObjectModel.Collection<TransportDocument>();
            this.additionalReferenceField = new System.Collections.ObjectModel.Collection<AdditionalReference>();
            this.additionalInformationField = new System.Collections.ObjectModel.Collection<AdditionalInformation>();
            this.houseConsignmentField = new System.Collections.ObjectModel.Collection<HouseConsignment>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Consignor", Namespace="")]
    public class Consignor {
        
        private string identificationNumberField;
        
        private string nameField;
        
        private Address addressField;
        
        private ContactPerson contactPersonField;
        
        [System.Xml.Serialization.XmlElementAttribute("identificationNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string IdentificationNumber {
            get {
                return this.identificationNumberField;
            }
            set {
                this.identificationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(70)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Address", Namespace="")]
        public Address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ContactPerson", Namespace="")]
        public ContactPerson ContactPerson {
            get {
                return this.contactPersonField;
            }
            set {
                this.contactPersonField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Consignee", Namespace="")]
    public class Consignee {
        
        private string identificationNumberField;
        
        private string nameField;
        
        private Address addressField;
        
        [System.Xml.Serialization.XmlElementAttribute("identificationNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string IdentificationNumber {
            get {
                return this.identificationNumberField;
            }
            set {
                this.identificationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(70)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Address", Namespace="")]
        public Address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TransportEquipment", Namespace="")]
    public class TransportEquipment {
        
        private uint sequenceNumberField;
        
        private string containerIdentificationNumberField;
        
        private ushort numberOfSealsField;
        
        private System.Collections.ObjectModel.Collection<Seal> sealField;
        
        private System.Collections.ObjectModel.Collection<GoodsReference> goodsReferenceField;
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("containerIdentificationNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[ -~]{1,17}")]
        public string ContainerIdentificationNumber {
            get {
                return this.containerIdentificationNumberField;
            }
            set {
                this.containerIdentificationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("numberOfSeals", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(ushort), "0", "9999")]
        public ushort NumberOfSeals {
            get {
                return this.numberOfSealsField;
            }
            set {
                this.numberOfSealsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Seal", Namespace="")]
        public System.Collections.ObjectModel.Collection<Seal> Seal {
            get {
                return this.sealField;
            }
            private set {
                this.sealField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SealSpecified {
            get {
                return (this.Seal.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GoodsReference", Namespace="")]
        public System.Collections.ObjectModel.Collection<GoodsReference> GoodsReference {
            get {
                return this.goodsReferenceField;
            }
            private set {
                this.goodsReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GoodsReferenceSpecified {
            get {
                return (this.GoodsReference.Count != 0);
            }
        }
        
        public TransportEquipment() {
            this.sealField = new System.Collections.ObjectModel.Collection<Seal>();
            this.goodsReferenceField = new System.Collections.ObjectModel.Collection<GoodsReference>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Seal", Namespace="")]
    public class Seal {
        
        private uint sequenceNumberField;
        
        private string identifierField;
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("identifier", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(20)]
        public string Identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("GoodsReference", Namespace="")]
    public class GoodsReference {
        
        private uint sequenceNumberField;
        
        private ushort declarationGoodsItemNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("declarationGoodsItemNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(ushort), "1", "1999")]
        public ushort DeclarationGoodsItemNumber {
            get {
                return this.declarationGoodsItemNumberField;
            }
            set {
                this.declarationGoodsItemNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("LocationOfGoods", Namespace="")]
    public class LocationOfGoods {
        
        private string typeOfLocationField;
        
        private string qualifierOfIdentificationField;
        
        private string authorisationNumberField;
        
        private string additionalIdentifierField;
        
        private string uNLocodeField;
        
        private CustomsOffice customsOfficeField;
        
        private GNSS gNSSField;
        
        private EconomicOperator economicOperatorField;
        
        private Address addressField;
        
        private PostcodeAddress postcodeAddressField;
        
        private ContactPerson contactPersonField;
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfLocation", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Za-z]")]
        public string TypeOfLocation {
            get {
                return this.typeOfLocationField;
            }
            set {
                this.typeOfLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("qualifierOfIdentification", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Za-z]")]
        public string QualifierOfIdentification {
            get {
                return this.qualifierOfIdentificationField;
            }
            set {
                this.qualifierOfIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("authorisationNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string AuthorisationNumber {
            get {
                return this.authorisationNumberField;
            }
            set {
                this.authorisationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("additionalIdentifier", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        public string AdditionalIdentifier {
            get {
                return this.additionalIdentifierField;
            }
            set {
                this.additionalIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UNLocode", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string UNLocode {
            get {
                return this.uNLocodeField;
            }
            set {
                this.uNLocodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CustomsOffice", Namespace="")]
        public CustomsOffice CustomsOffice {
            get {
                return this.customsOfficeField;
            }
            set {
                this.customsOfficeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GNSS", Namespace="")]
        public GNSS GNSS {
            get {
                return this.gNSSField;
            }
            set {
                this.gNSSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("EconomicOperator", Namespace="")]
        public EconomicOperator EconomicOperator {
            get {
                return this.economicOperatorField;
            }
            set {
                this.economicOperatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Address", Namespace="")]
        public Address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PostcodeAddress", Namespace="")]
        public PostcodeAddress PostcodeAddress {
            get {
                return this.postcodeAddressField;
            }
            set {
                this.postcodeAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ContactPerson", Namespace="")]
        public ContactPerson ContactPerson {
            get {
                return this.contactPersonField;
            }
            set {
                this.contactPersonField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("CustomsOffice", Namespace="")]
    public class CustomsOffice {
        
        private string referenceNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(8)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(8)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Z]{2}[A-Z0-9]{6}")]
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("GNSS", Namespace="")]
    public class GNSS {
        
        private string latitudeField;
        
        private string longitudeField;
        
        [System.Xml.Serialization.XmlElementAttribute("latitude", Namespace="")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("longitude", Namespace="")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("EconomicOperator", Namespace="")]
    public class EconomicOperator {
        
        private string identificationNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute("identificationNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string IdentificationNumber {
            get {
                return this.identificationNumberField;
            }
            set {
                this.identificationNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("PostcodeAddress", Namespace="")]
    public class PostcodeAddress {
        
        private string houseNumberField;
        
        private string postcodeField;
        
        private string countryField;
        
        [System.Xml.Serialization.XmlElementAttribute("houseNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string HouseNumber {
            get {
                return this.houseNumberField;
            }
            set {
                this.houseNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("postcode", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string Postcode {
            get {
                return this.postcodeField;
            }
            set {
                this.postcodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("country", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Z]{2}")]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("DepartureTransportMeans", Namespace="")]
    public class DepartureTransportMeans {
        
        private uint sequenceNumberField;
        
        private byte typeOfIdentificationField;
        
        private string identificationNumberField;
        
        private string nationalityField;
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfIdentification", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(byte), "10", "99")]
        public byte TypeOfIdentification {
            get {
                return this.typeOfIdentificationField;
            }
            set {
                this.typeOfIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("identificationNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string IdentificationNumber {
            get {
                return this.identificationNumberField;
            }
            set {
                this.identificationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nationality", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Z]{2}")]
        public string Nationality {
            get {
                return this.nationalityField;
            }
            set {
                this.nationalityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("CountryOfRoutingOfConsignment", Namespace="")]
    public class CountryOfRoutingOfConsignment {
        
        private uint sequenceNumberField;
        
        private string countryField;
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("country", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Z]{2}")]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("PlaceOfLoading", Namespace="")]
    public class PlaceOfLoading {
        
        private string uNLocodeField;
        
        private string countryField;
        
        private string locationField;
        
        [System.Xml.Serialization.XmlElementAttribute("UNLocode", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string UNLocode {
            get {
                return this.uNLocodeField;
            }
            set {
                this.uNLocodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("country", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Z]{2}")]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("location", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("PlaceOfUnloading", Namespace="")]
    public class PlaceOfUnloading {
        
        private string uNLocodeField;
        
        private string countryField;
        
        private string locationField;
        
        [System.Xml.Serialization.XmlElementAttribute("UNLocode", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(17)]
        public string UNLocode {
            get {
                return this.uNLocodeField;
            }
            set {
                this.uNLocodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("country", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Z]{2}")]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("location", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }
}
