namespace Velvator.Model.Transformation {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ContactPerson", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ContactPerson {
        
        [System.Xml.Serialization.XmlElementAttribute("name", Namespace="")]
        [MinLength(1)]
        [MaxLength(70)]
        public string Name { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("phoneNumber", Namespace="")]
        [MinLength(1)]
        [MaxLength(35)]
        public string PhoneNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eMailAddress", Namespace="")]
        [MaxLength(256)]
        [RegularExpression("[^@]+@[^\\.]+\\..+")]
        public string EMailAddress { get; set; }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("RS015C", Namespace="")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("CC015C", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CC015C {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Authorisation> _authorisation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<CustomsOfficeOfTransitDeclared> _customsOfficeOfTransitDeclared;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<CustomsOfficeOfExitForTransitDeclared>
            _customsOfficeOfExitForTransitDeclared;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Guarantee> _guarantee;
        
        [System.Xml.Serialization.XmlElementAttribute("TransitOperation", Namespace="")]
        public TransitOperation TransitOperation { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Authorisation", Namespace="")]
        public System.Collections.ObjectModel.Collection<Authorisation> Authorisation {
            get {
                return this._authorisation;
            }
            private set {
                this._authorisation = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuthorisationSpecified {
            get {
                return this.Authorisation.Count != 0;
            }
        }
        
        public CC015C() {
            this._authorisation = new System.Collections.ObjectModel.Collection<Authorisation>();
            this._customsOfficeOfTransitDeclared = new System.Collections.ObjectModel.Collection<CustomsOfficeOfTransitDeclared>();
            this._customsOfficeOfExitForTransitDeclared = new System.Collections.ObjectModel.Collection<CustomsOfficeOfExitForTransitDeclared>();
            this._guarantee = new System.Collections.ObjectModel.Collection<Guarantee>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CustomsOfficeOfDeparture", Namespace="")]
        public CustomsOfficeOfDeparture CustomsOfficeOfDeparture { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("CustomsOfficeOfDestinationDeclared", Namespace="")]
        public CustomsOfficeOfDestinationDeclared CustomsOfficeOfDestinationDeclared { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("CustomsOfficeOfTransitDeclared", Namespace="")]
        public System.Collections.ObjectModel.Collection<CustomsOfficeOfTransitDeclared> CustomsOfficeOfTransitDeclared {
            get {
                return this._customsOfficeOfTransitDeclared;
            }
            private set {
                this._customsOfficeOfTransitDeclared = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomsOfficeOfTransitDeclaredSpecified {
            get {
                return this.CustomsOfficeOfTransitDeclared.Count != 0;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CustomsOfficeOfExitForTransitDeclared", Namespace="")]
        public System.Collections.ObjectModel.Collection<CustomsOfficeOfExitForTransitDeclared>
            CustomsOfficeOfExitForTransitDeclared {
            get {
                return this._customsOfficeOfExitForTransitDeclared;
            }
            private set {
                this._customsOfficeOfExitForTransitDeclared = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomsOfficeOfExitForTransitDeclaredSpecified {
            get {
                return this.CustomsOfficeOfExitForTransitDeclared.Count != 0;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HolderOfTheTransitProcedure", Namespace="")]
        public HolderOfTheTransitProcedure HolderOfTheTransitProcedure { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Representative", Namespace="")]
        public Representative Representative { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Guarantee", Namespace="")]
        public System.Collections.ObjectModel.Collection<Guarantee> Guarantee {
            get {
                return this._guarantee;
            }
            private set {
                this._guarantee = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Consignment", Namespace="")]
        public Consignment Consignment { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TransitOperation", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TransitOperation {
        
        [System.Xml.Serialization.XmlElementAttribute("LRN", Namespace="")]
        [MinLength(1)]
        [MaxLength(22)]
        public string LRN { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("fallbackProcedure", Namespace="")]
        public bool FallbackProcedure { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("MRN", Namespace="")]
        [MinLength(18)]
        [MaxLength(18)]
        [RegularExpression("[0-9]{2}[A-Z]{2}[A-Z0-9]{13}[F]")]
        public string MRN { get; set; }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("releaseDate", Namespace="", DataType="date")]
        public System.DateTime ReleaseDateValue { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ReleaseDateValueSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime? ReleaseDate {
            get {
                if (ReleaseDateValueSpecified){
                    return ReleaseDateValue;
                }
                return null;
            }
            set {
                ReleaseDateValue = value.GetValueOrDefault();
                ReleaseDateValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("declarationType", Namespace="")]
        [MinLength(1)]
        [MaxLength(5)]
        public string DeclarationType { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("additionalDeclarationType", Namespace="")]
        [MinLength(1)]
        [MaxLength(1)]
        [RegularExpression("[A-Za-z]")]
        public string AdditionalDeclarationType { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("TIRCarnetNumber", Namespace="")]
        [MinLength(1)]
        [MaxLength(12)]
        [RegularExpression("([1-9][0-9]{0,6}|(1[0-9]|2[0-4])[0-9]{0,6}|25000000|(X[A-Z]|[A-Z]X)(2[5-9]|[3-9][0-9]|[1-9][0-9][0-9])[0-9]{6})")]
        public string TIRCarnetNumber { get; set; }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("TIRValidityDate", Namespace="", DataType="date")]
        public System.DateTime TIRValidityDateValue { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool TIRValidityDateValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime? TIRValidityDate {
            get {
                if ((this.TIRValidityDateValueSpecified == true)){
                    return this.TIRValidityDateValue;
                }
                else {
                    return default(System.DateTime?);
                }
            }
            set {
                this.TIRValidityDateValue = value.GetValueOrDefault();
                this.TIRValidityDateValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("security", Namespace="")]
        [Range(typeof(byte), "0", "9")]
        public byte Security { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reducedDatasetIndicator", Namespace="")]
        public bool ReducedDatasetIndicator { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("specificCircumstanceIndicator", Namespace="")]
        [MinLength(3)]
        [MaxLength(3)]
        public string SpecificCircumstanceIndicator { get; set; }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("totalValueOfGoods", Namespace="")]
        [RegularExpression("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [Range(typeof(decimal), "0", "9999999999999999")]
        public decimal TotalValueOfGoodsValue { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool TotalValueOfGoodsValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal? TotalValueOfGoods {
            get {
                if ((this.TotalValueOfGoodsValueSpecified == true)){
                    return this.TotalValueOfGoodsValue;
                }
                else {
                    return default(decimal?);
                }
            }
            set {
                this.TotalValueOfGoodsValue = value.GetValueOrDefault();
                this.TotalValueOfGoodsValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("communicationLanguageAtDeparture", Namespace="")]
        [MinLength(2)]
        [MaxLength(2)]
        [RegularExpression("[A-Za-z]{2}")]
        public string CommunicationLanguageAtDeparture { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("bindingItinerary", Namespace="")]
        public bool BindingItinerary { get; set; }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("limitDate", Namespace="", DataType="date")]
        public System.DateTime LimitDateValue { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool LimitDateValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime? LimitDate {
            get {
                if ((this.LimitDateValueSpecified == true)){
                    return this.LimitDateValue;
                }
                else {
                    return default(System.DateTime?);
                }
            }
            set {
                this.LimitDateValue = value.GetValueOrDefault();
                this.LimitDateValueSpecified = value.HasValue;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("CustomsOfficeOfDeparture", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CustomsOfficeOfDeparture {
        
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [MinLength(8)]
        [MaxLength(8)]
        [RegularExpression("[A-Z]{2}[A-Z0-9]{6}")]
        public string ReferenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("CustomsOfficeOfDestinationDeclared", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CustomsOfficeOfDestinationDeclared {
        
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [MinLength(8)]
        [MaxLength(8)]
        [RegularExpression("[A-Z]{2}[A-Z0-9]{6}")]
        public string ReferenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("CustomsOfficeOfTransitDeclared", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CustomsOfficeOfTransitDeclared {
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [Range(typeof(uint), "1", "99999")]
        public uint SequenceNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [MinLength(8)]
        [MaxLength(8)]
        [RegularExpression("[A-Z]{2}[A-Z0-9]{6}")]
        public string ReferenceNumber { get; set; }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("arrivalDateAndTimeEstimated", Namespace="", DataType="dateTime")]
        public System.DateTime ArrivalDateAndTimeEstimatedValue { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ArrivalDateAndTimeEstimatedValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime? ArrivalDateAndTimeEstimated {
            get {
                if ((this.ArrivalDateAndTimeEstimatedValueSpecified == true)){
                    return this.ArrivalDateAndTimeEstimatedValue;
                }
                else {
                    return default(System.DateTime?);
                }
            }
            set {
                this.ArrivalDateAndTimeEstimatedValue = value.GetValueOrDefault();
                this.ArrivalDateAndTimeEstimatedValueSpecified = value.HasValue;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("CustomsOfficeOfExitForTransitDeclared", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CustomsOfficeOfExitForTransitDeclared {
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [Range(typeof(uint), "1", "99999")]
        public uint SequenceNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace="")]
        [MinLength(8)]
        [MaxLength(8)]
        [RegularExpression("[A-Z]{2}[A-Z0-9]{6}")]
        public string ReferenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("HolderOfTheTransitProcedure", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HolderOfTheTransitProcedure {
        
        [System.Xml.Serialization.XmlElementAttribute("identificationNumber", Namespace="")]
        [MinLength(1)]
        [MaxLength(17)]
        public string IdentificationNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("TIRHolderIdentificationNumber", Namespace="")]
        [MinLength(1)]
        [MaxLength(17)]
        public string TIRHolderIdentificationNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("name", Namespace="")]
        [MinLength(1)]
        [MaxLength(70)]
        public string Name { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Address", Namespace="")]
        public Address Address { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("ContactPerson", Namespace="")]
        public ContactPerson ContactPerson { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Representative", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Representative {
        
        [System.Xml.Serialization.XmlElementAttribute("identificationNumber", Namespace="")]
        [MinLength(1)]
        [MaxLength(17)]
        public string IdentificationNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("status", Namespace="")]
        [Range(typeof(byte), "0", "9")]
        public byte Status { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("ContactPerson", Namespace="")]
        public ContactPerson ContactPerson { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Guarantee", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Guarantee {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<GuaranteeReference> _guaranteeReference;
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [Range(typeof(uint), "1", "99999")]
        public uint SequenceNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("guaranteeType", Namespace="")]
        [MinLength(1)]
        [MaxLength(1)]
        [RegularExpression(".{1}")]
        public string GuaranteeType { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("otherGuaranteeReference", Namespace="")]
        [MinLength(1)]
        [MaxLength(35)]
        public string OtherGuaranteeReference { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("GuaranteeReference", Namespace="")]
        public System.Collections.ObjectModel.Collection<GuaranteeReference> GuaranteeReference {
            get {
                return this._guaranteeReference;
            }
            private set {
                this._guaranteeReference = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GuaranteeReferenceSpecified {
            get {
                return this.GuaranteeReference.Count != 0;
            }
        }
        
        public Guarantee() {
            this._guaranteeReference = new System.Collections.ObjectModel.Collection<GuaranteeReference>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("GuaranteeReference", Namespace="")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GuaranteeReference {
        
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace="")]
        [Range(typeof(uint), "1", "99999")]
        public uint SequenceNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("GRN", Namespace="")]
        [MinLength(1)]
        [MaxLength(24)]
        [RegularExpression("[0-9]{2}[A-Z]{2}[A-Z0-9]{12}[0-9]([A-Z][0-9]{6})?")]
        public string GRN { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("accessCode", Namespace="")]
        [MinLength(1)]
        [MaxLength(4)]
        public string AccessCode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("amountToBeCovered", Namespace="")]
        [RegularExpression("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [Range(typeof(decimal), "0", "9999999999999999")]
        public decimal AmountToBeCovered { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("currency", Namespace="")]
        [MinLength(3)]
        [MaxLength(3)]
        [RegularExpression("[A-Za-z]{3}")]
        public string Currency { get; set; }
    }
}
