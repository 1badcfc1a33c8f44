namespace Velvator.Model.Transformation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("PreviousDocument", Namespace="")]
    public partial class PreviousDocument
    {
        
        private uint sequenceNumberField;
        
        private string typeField;
        
        private string referenceNumberField;
        
        private string complementOfInformationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber
        {
            get
            {
                return this.sequenceNumberField;
            }
            set
            {
                this.sequenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("type", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(4)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(70)]
        public string ReferenceNumber
        {
            get
            {
                return this.referenceNumberField;
            }
            set
            {
                this.referenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("complementOfInformation", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string ComplementOfInformation
        {
            get
            {
                return this.complementOfInformationField;
            }
            set
            {
                this.complementOfInformationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SupportingDocument", Namespace="")]
    public partial class SupportingDocument
    {
        
        private uint sequenceNumberField;
        
        private string typeField;
        
        private string referenceNumberField;
        
        private uint documentLineItemNumberValueField;
        
        private bool documentLineItemNumberValueFieldSpecified;
        
        private string complementOfInformationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber
        {
            get
            {
                return this.sequenceNumberField;
            }
            set
            {
                this.sequenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("type", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(4)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(70)]
        public string ReferenceNumber
        {
            get
            {
                return this.referenceNumberField;
            }
            set
            {
                this.referenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("documentLineItemNumber", Namespace="")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "0", "99999")]
        public uint DocumentLineItemNumberValue
        {
            get
            {
                return this.documentLineItemNumberValueField;
            }
            set
            {
                this.documentLineItemNumberValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DocumentLineItemNumberValueSpecified
        {
            get
            {
                return this.documentLineItemNumberValueFieldSpecified;
            }
            set
            {
                this.documentLineItemNumberValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<uint> DocumentLineItemNumber
        {
            get
            {
                if ((this.DocumentLineItemNumberValueSpecified == true))
                {
                    return this.DocumentLineItemNumberValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.DocumentLineItemNumberValue = value.GetValueOrDefault();
                this.DocumentLineItemNumberValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("complementOfInformation", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string ComplementOfInformation
        {
            get
            {
                return this.complementOfInformationField;
            }
            set
            {
                this.complementOfInformationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TransportDocument", Namespace="")]
    public partial class TransportDocument
    {
        
        private uint sequenceNumberField;
        
        private string typeField;
        
        private string referenceNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber
        {
            get
            {
                return this.sequenceNumberField;
            }
            set
            {
                this.sequenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("type", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(4)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(70)]
        public string ReferenceNumber
        {
            get
            {
                return this.referenceNumberField;
            }
            set
            {
                this.referenceNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TransportCharges", Namespace="")]
    public partial class TransportCharges
    {
        
        private string methodOfPaymentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("methodOfPayment", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Za-z]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(1)]
        public string MethodOfPayment
        {
            get
            {
                return this.methodOfPaymentField;
            }
            set
            {
                this.methodOfPaymentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("HouseConsignment", Namespace="")]
    public partial class HouseConsignment
    {
        
        private uint sequenceNumberField;
        
        private string countryOfDispatchField;
        
        private decimal grossMassField;
        
        private string referenceNumberUCRField;
        
        private bool domesticGoodsFlagValueField;
        
        private bool domesticGoodsFlagValueFieldSpecified;
        
        private Consignor consignorField;
        
        private Consignee consigneeField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<AdditionalSupplyChainActor> _additionalSupplyChainActor;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<DepartureTransportMeans> _departureTransportMeans;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<PreviousDocument> _previousDocument;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<SupportingDocument_1> _supportingDocument;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<TransportDocument> _transportDocument;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<AdditionalReference> _additionalReference;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<AdditionalInformation_1> _additionalInformation;
        
        private TransportCharges_1 transportChargesField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<ConsignmentItem> _consignmentItem;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumber
        {
            get
            {
                return this.sequenceNumberField;
            }
            set
            {
                this.sequenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("countryOfDispatch", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[a-zA-Z]{2}")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        public string CountryOfDispatch
        {
            get
            {
                return this.countryOfDispatchField;
            }
            set
            {
                this.countryOfDispatchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("grossMass", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "9999999999999999")]
        public decimal GrossMass
        {
            get
            {
                return this.grossMassField;
            }
            set
            {
                this.grossMassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("referenceNumberUCR", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[ -~]{1,35}")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string ReferenceNumberUCR
        {
            get
            {
                return this.referenceNumberUCRField;
            }
            set
            {
                this.referenceNumberUCRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("domesticGoodsFlag", Namespace="")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DomesticGoodsFlagValue
        {
            get
            {
                return this.domesticGoodsFlagValueField;
            }
            set
            {
                this.domesticGoodsFlagValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DomesticGoodsFlagValueSpecified
        {
            get
            {
                return this.domesticGoodsFlagValueFieldSpecified;
            }
            set
            {
                this.domesticGoodsFlagValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<bool> DomesticGoodsFlag
        {
            get
            {
                if ((this.DomesticGoodsFlagValueSpecified == true))
                {
                    return this.DomesticGoodsFlagValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.DomesticGoodsFlagValue = value.GetValueOrDefault();
                this.DomesticGoodsFlagValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Consignor", Namespace="")]
        public Consignor Consignor
        {
            get
            {
                return this.consignorField;
            }
            set
            {
                this.consignorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Consignee", Namespace="")]
        public Consignee Consignee
        {
            get
            {
                return this.consigneeField;
            }
            set
            {
                this.consigneeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalSupplyChainActor", Namespace="")]
        public Collection<AdditionalSupplyChainActor> AdditionalSupplyChainActor
        {

            get
            {
                return this._additionalSupplyChainActor;
            }
            private set
            {
                this._additionalSupplyChainActor = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalSupplyChainActorSpecified
        {
            get
            {
                return (AdditionalSupplyChainActor.Count != 0);
            }
        }
        public HouseConsignment()
        {
            _additionalSupplyChainActor = new Collection<AdditionalSupplyChainActor>();
            this._departureTransportMeans = new Collection<DepartureTransportMeans>();
            this._previousDocument = new Collection<PreviousDocument>();
            this._supportingDocument = new Collection<SupportingDocument_1>();
            this._transportDocument = new Collection<TransportDocument>();
            this._additionalReference = new Collection<AdditionalReference>();
            this._additionalInformation = new Collection<AdditionalInformation_1>();
            this._consignmentItem = new Collection<ConsignmentItem>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DepartureTransportMeans", Namespace="")]
        public Collection<DepartureTransportMeans> DepartureTransportMeans
        {
            get
            {
                return this._departureTransportMeans;
            }
            private set
            {
                this._departureTransportMeans = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepartureTransportMeansSpecified
        {
            get
            {
                return (DepartureTransportMeans.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PreviousDocument", Namespace="")]
        public Collection<PreviousDocument> PreviousDocument
        {
            get
            {
                return this._previousDocument;
            }
            private set
            {
                this._previousDocument = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousDocumentSpecified
        {
            get
            {
                return (PreviousDocument.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SupportingDocument", Namespace="")]
        public Collection<SupportingDocument_1> SupportingDocument
        {
            get
            {
                return this._supportingDocument;
            }
            private set
            {
                this._supportingDocument = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupportingDocumentSpecified
        {
            get
            {
                return (SupportingDocument.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TransportDocument", Namespace="")]
        public Collection<TransportDocument> TransportDocument
        {
            get
            {
                return this._transportDocument;
            }
            private set
            {
                this._transportDocument = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransportDocumentSpecified
        {
            get
            {
                return (TransportDocument.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalReference", Namespace="")]
        public Collection<AdditionalReference> AdditionalReference
        {
            get
            {
                return this._additionalReference;
            }
            private set
            {
                this._additionalReference = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalReferenceSpecified
        {
            get
            {
                return (AdditionalReference.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalInformation", Namespace="")]
        public Collection<AdditionalInformation_1> AdditionalInformation
        {
            get
            {
                return this._additionalInformation;
            }
            private set
            {
                this._additionalInformation = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalInformationSpecified
        {
            get
            {
                return (AdditionalInformation.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TransportCharges", Namespace="")]
        public TransportCharges_1 TransportCharges
        {
            get
            {

                return this.transportChargesField;
            }
            set
            {
                this.transportChargesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ConsignmentItem", Namespace="")]
        public Collection<ConsignmentItem> ConsignmentItem
        {
            get
            {
                return this._consignmentItem;
            }
            private set
            {
                this._consignmentItem = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SupportingDocument_1", Namespace="")]
    public partial class SupportingDocument_1
    {
        
        private uint sequenceNumberValueField;
        
        private bool sequenceNumberValueFieldSpecified;
        
        private string typeField;
        
        private string referenceNumberField;
        
        private uint documentLineItemNumberValueField;
        
        private bool documentLineItemNumberValueFieldSpecified;

        private string complementOfInformationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint SequenceNumberValue
        {
            get
            {
                return this.sequenceNumberValueField;
            }
            set
            {
                this.sequenceNumberValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool SequenceNumberValueSpecified
        {
            get
            {
                return this.sequenceNumberValueFieldSpecified;
            }
            set
            {
                this.sequenceNumberValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<uint> SequenceNumber
        {
            get
            {
                if ((this.SequenceNumberValueSpecified == true))
                {
                    return this.SequenceNumberValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.SequenceNumberValue = value.GetValueOrDefault();
                this.SequenceNumberValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("type", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(4)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(70)]
        public string ReferenceNumber
        {
            get
            {
                return this.referenceNumberField;
            }
            set
            {
                this.referenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("documentLineItemNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "0", "99999")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public uint DocumentLineItemNumberValue
        {
            get
            {
                return this.documentLineItemNumberValueField;
            }
            set
            {
                this.documentLineItemNumberValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DocumentLineItemNumberValueSpecified
        {
            get
            {
                return this.documentLineItemNumberValueFieldSpecified;
            }
            set
            {
                this.documentLineItemNumberValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<uint> DocumentLineItemNumber
        {
            get
            {
                if ((this.DocumentLineItemNumberValueSpecified == true))
                {
                    return this.DocumentLineItemNumberValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.DocumentLineItemNumberValue = value.GetValueOrDefault();
                this.DocumentLineItemNumberValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("complementOfInformation", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string ComplementOfInformation
        {
            get
            {
                return this.complementOfInformationField;
            }
            set
            {
                this.complementOfInformationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TransportCharges_1", Namespace="")]
    public partial class TransportCharges_1
    {
        
        private string methodOfPaymentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("methodOfPayment", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Za-z]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(1)]
        public string MethodOfPayment
        {
            get
            {
                return this.methodOfPaymentField;
            }
            set
            {
                this.methodOfPaymentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("ConsignmentItem", Namespace="")]
    public partial class ConsignmentItem
    {
        
        private uint goodsItemNumberField;
        
        private ushort declarationGoodsItemNumberField;
        
        private string declarationTypeField;
        
        private string countryOfDispatchField;
        
        private string countryOfDestinationField;

        private string referenceNumberUCRField;
        
        private decimal itemPriceEURValueField;
        
        private bool itemPriceEURValueFieldSpecified;

        private Consignee consigneeField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<AdditionalSupplyChainActor> _additionalSupplyChainActor;
        
        private Commodity commodityField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<Packaging> _packaging;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<PreviousDocument_1> _previousDocument;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<SupportingDocument> _supportingDocument;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<TransportDocument_1> _transportDocument;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<AdditionalReference> _additionalReference;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<AdditionalInformation> _additionalInformation;
        
        private TransportCharges_1 transportChargesField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("goodsItemNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        public uint GoodsItemNumber
        {
            get
            {
                return this.goodsItemNumberField;
            }
            set
            {
                this.goodsItemNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("declarationGoodsItemNumber", Namespace="")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(ushort), "1", "1999")]
        public ushort DeclarationGoodsItemNumber
        {
            get
            {
                return this.declarationGoodsItemNumberField;
            }
            set
            {
                this.declarationGoodsItemNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("declarationType", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(5)]
        public string DeclarationType
        {
            get
            {
                return this.declarationTypeField;
            }
            set
            {
                this.declarationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("countryOfDispatch", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[a-zA-Z]{2}")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        public string CountryOfDispatch
        {
            get
            {
                return this.countryOfDispatchField;
            }
            set
            {
                this.countryOfDispatchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("countryOfDestination", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Za-z]{2}")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        public string CountryOfDestination
        {
            get
            {
                return this.countryOfDestinationField;
            }
            set
            {
                this.countryOfDestinationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("referenceNumberUCR", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[ -~]{1,35}")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        public string ReferenceNumberUCR
        {
            get
            {
                return this.referenceNumberUCRField;
            }
            set
            {
                this.referenceNumberUCRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("itemPriceEUR", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "9999999999999999")]
        public decimal ItemPriceEURValue
        {
            get
            {
                return this.itemPriceEURValueField;
            }
            set
            {
                this.itemPriceEURValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ItemPriceEURValueSpecified
        {
            get
            {
                return this.itemPriceEURValueFieldSpecified;
            }
            set
            {
                this.itemPriceEURValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<decimal> ItemPriceEUR
        {
            get
            {
                if ((this.ItemPriceEURValueSpecified == true))
                {
                    return this.ItemPriceEURValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.ItemPriceEURValue = value.GetValueOrDefault();
                this.ItemPriceEURValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Consignee", Namespace="")]
        public Consignee Consignee
        {
            get
            {
                return this.consigneeField;
            }
            set
            {
                this.consigneeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalSupplyChainActor", Namespace="")]
        public Collection<AdditionalSupplyChainActor> AdditionalSupplyChainActor
        {

            get
            {
                return this._additionalSupplyChainActor;
            }
            private set
            {
                this._additionalSupplyChainActor = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalSupplyChainActorSpecified
        {
            get
            {
                return (AdditionalSupplyChainActor.Count != 0);
            }
        }
        public ConsignmentItem()
        {
            _additionalSupplyChainActor = new Collection<AdditionalSupplyChainActor>();
            this._packaging = new Collection<Packaging>();
            this._previousDocument = new Collection<PreviousDocument_1>();
            this._supportingDocument = new Collection<SupportingDocument>();
            this._transportDocument = new Collection<TransportDocument_1>();
            this._additionalReference = new Collection<AdditionalReference>();
            this._additionalInformation = new Collection<AdditionalInformation>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Commodity", Namespace="")]
        public Commodity Commodity
        {
            get
            {
                return this.commodityField;
            }
            set
            {
                this.commodityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Packaging", Namespace="")]
        public Collection<Packaging> Packaging
        {
            get
            {
                return this._packaging;
            }
            private set
            {
                this._packaging = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PreviousDocument", Namespace="")]
        public Collection<PreviousDocument_1> PreviousDocument
        {
            get
            {
                return this._previousDocument;
            }
            private set
            {
                this._previousDocument = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousDocumentSpecified
        {
            get
            {
                return (PreviousDocument.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SupportingDocument", Namespace="")]
        public Collection<SupportingDocument> SupportingDocument
        {
            get
            {
                return this._supportingDocument;
            }
            private set
            {
                this._supportingDocument = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupportingDocumentSpecified
        {
            get
            {
                return (SupportingDocument.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TransportDocument", Namespace="")]
        public Collection<TransportDocument_1> TransportDocument
        {
            get
            {
                return this._transportDocument;
            }
            private set
            {
                this._transportDocument = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransportDocumentSpecified
        {
            get
            {
                return (TransportDocument.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalReference", Namespace="")]
        public Collection<AdditionalReference> AdditionalReference
        {
            get
            {
                return this._additionalReference;
            }
            private set
            {
                this._additionalReference = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalReferenceSpecified
        {
            get
            {
                return (AdditionalReference.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalInformation", Namespace="")]
        public Collection<AdditionalInformation> AdditionalInformation
        {
            get
            {
                return this._additionalInformation;
            }
            private set
            {
                this._additionalInformation = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalInformationSpecified
        {
            get
            {
                return (AdditionalInformation.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TransportCharges", Namespace="")]
        public TransportCharges_1 TransportCharges
        {
            get
            {
                return this.transportChargesField;
            }
            set
            {
                this.transportChargesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Commodity", Namespace="")]
    public partial class Commodity
    {
        
        private string descriptionOfGoodsField;
        
        private string cusCodeField;
        
        private CommodityCode commodityCodeField;
        
        private GoodsMeasure goodsMeasureField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Collection<DangerousGoods> _dangerousGoods;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("descriptionOfGoods", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        public string DescriptionOfGoods
        {
            get
            {
                return this.descriptionOfGoodsField;
            }
            set
            {
                this.descriptionOfGoodsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cusCode", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(9)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(9)]
        public string CusCode
        {
            get
            {
                return this.cusCodeField;
            }
            set
            {
                this.cusCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CommodityCode", Namespace="")]
        public CommodityCode CommodityCode
        {
            get
            {
                return this.commodityCodeField;
            }
            set
            {
                this.commodityCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DangerousGoods", Namespace="")]
        public Collection<DangerousGoods> DangerousGoods
        {
            get
            {
                return this._dangerousGoods;
            }
            private set
            {
                this._dangerousGoods = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DangerousGoodsSpecified
        {
            get
            {
                return (DangerousGoods.Count != 0);
            }
        }
        public Commodity()
        {
            this._dangerousGoods = new Collection<DangerousGoods>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GoodsMeasure", Namespace="")]
        public GoodsMeasure GoodsMeasure
        {
            get
            {
                return this.goodsMeasureField;
            }
            set
            {
                this.goodsMeasureField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("CommodityCode", Namespace="")]
    public partial class CommodityCode
    {
        
        private string harmonizedSystemSubHeadingCodeField;
        
        private string combinedNomenclatureCodeField;
        
        private string nacionalCode1Field;
        
        private string nacionalCode2Field;
        
        private decimal exciseGoodsQuantityValueField;
        
        private bool exciseGoodsQuantityValueFieldSpecified;
        
        private string measurementUnitAndQualifierField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("harmonizedSystemSubHeadingCode", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(6)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(6)]
        public string HarmonizedSystemSubHeadingCode
        {
            get
            {
                return this.harmonizedSystemSubHeadingCodeField;
            }
            set
            {
                this.harmonizedSystemSubHeadingCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("combinedNomenclatureCode", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        public string CombinedNomenclatureCode
        {
            get
            {
                return this.combinedNomenclatureCodeField;
            }
            set
            {
                this.combinedNomenclatureCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nacionalCode1", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        public string NacionalCode1
        {
            get
            {
                return this.nacionalCode1Field;
            }
            set
            {
                this.nacionalCode1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nacionalCode2", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        public string NacionalCode2
        {
            get
            {
                return this.nacionalCode2Field;
            }
            set
            {
                this.nacionalCode2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("exciseGoodsQuantity", Namespace="")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "9999999999999999")]
        public decimal ExciseGoodsQuantityValue
        {
            get
            {
                return this.exciseGoodsQuantityValueField;
            }
            set
            {
                this.exciseGoodsQuantityValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ExciseGoodsQuantityValueSpecified
        {
            get
            {
                return this.exciseGoodsQuantityValueFieldSpecified;
            }
            set
            {
                this.exciseGoodsQuantityValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<decimal> ExciseGoodsQuantity
        {
            get
            {
                if ((this.ExciseGoodsQuantityValueSpecified == true))
                {
                    return this.ExciseGoodsQuantityValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.ExciseGoodsQuantityValue = value.GetValueOrDefault();
                this.ExciseGoodsQuantityValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("measurementUnitAndQualifier", Namespace="")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        public string MeasurementUnitAndQualifier
        {
            get
            {
                return this.measurementUnitAndQualifierField;
            }
            set
            {
                this.measurementUnitAndQualifierField = value;
            }
        }
    }
}
