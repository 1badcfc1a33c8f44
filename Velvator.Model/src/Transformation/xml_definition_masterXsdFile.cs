namespace Velvator.Model.Transformation
{
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DangerousGoods", Namespace = "")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DangerousGoods
    {

        private uint sequenceNumberField;

        private string uNNumberField;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace = "")]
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
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(4)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        [System.Xml.Serialization.XmlElementAttribute("UNNumber", Namespace = "")]
        public string UNNumber
        {
            get
            {
                return this.uNNumberField;
            }
            set
            {
                this.uNNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("GoodsMeasure", Namespace = "")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GoodsMeasure
    {

        private decimal grossMassField;

        private decimal netMassValueField;

        private bool netMassValueFieldSpecified;

        private decimal supplementaryUnitsValueField;

        private bool supplementaryUnitsValueFieldSpecified;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "9999999999999999")]
        [System.Xml.Serialization.XmlElementAttribute("grossMass", Namespace = "")]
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
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "9999999999999999")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("netMass", Namespace = "")]
        public decimal NetMassValue
        {
            get
            {
                return this.netMassValueField;
            }
            set
            {
                this.netMassValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool NetMassValueSpecified
        {
            get
            {
                return this.netMassValueFieldSpecified;
            }
            set
            {
                this.netMassValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal? NetMass
        {
            get
            {
                if (this.NetMassValueSpecified)
                {
                    return this.NetMassValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.NetMassValue = value.GetValueOrDefault();
                this.NetMassValueSpecified = value != null;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "9999999999999999")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("supplementaryUnits", Namespace = "")]
        public decimal SupplementaryUnitsValue
        {
            get
            {
                return this.supplementaryUnitsValueField;
            }
            set
            {
                this.supplementaryUnitsValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool SupplementaryUnitsValueSpecified
        {
            get
            {
                return this.supplementaryUnitsValueFieldSpecified;
            }
            set
            {
                this.supplementaryUnitsValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal? SupplementaryUnits
        {
            get
            {
                if (this.SupplementaryUnitsValueSpecified)
                {
                    return this.SupplementaryUnitsValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.SupplementaryUnitsValue = value.GetValueOrDefault();
                this.SupplementaryUnitsValueSpecified = value != null;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Packaging", Namespace = "")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Packaging
    {

        private uint sequenceNumberField;

        private string typeOfPackagesField;

        private uint numberOfPackagesValueField;

        private bool numberOfPackagesValueFieldSpecified;

        private string shippingMarksField;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace = "")]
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
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.Xml.Serialization.XmlElementAttribute("typeOfPackages", Namespace = "")]
        public string TypeOfPackages
        {
            get
            {
                return this.typeOfPackagesField;
            }
            set
            {
                this.typeOfPackagesField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "0", "99999999")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("numberOfPackages", Namespace = "")]
        public uint NumberOfPackagesValue
        {
            get
            {
                return this.numberOfPackagesValueField;
            }
            set
            {
                this.numberOfPackagesValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool NumberOfPackagesValueSpecified
        {
            get
            {
                return this.numberOfPackagesValueFieldSpecified;
            }
            set
            {
                this.numberOfPackagesValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public uint? NumberOfPackages
        {
            get
            {
                if (this.NumberOfPackagesValueSpecified)
                {
                    return this.NumberOfPackagesValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.NumberOfPackagesValue = value.GetValueOrDefault();
                this.NumberOfPackagesValueSpecified = value != null;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.Xml.Serialization.XmlElementAttribute("shippingMarks", Namespace = "")]
        public string ShippingMarks
        {
            get
            {
                return this.shippingMarksField;
            }
            set
            {
                this.shippingMarksField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.210.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("PreviousDocument_1", Namespace = "")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PreviousDocument_1
    {

        private uint sequenceNumberField;

        private string typeField;

        private string referenceNumberField;

        private uint goodsItemNumberValueField;

        private bool goodsItemNumberValueFieldSpecified;

        private string typeOfPackagesField;

        private uint numberOfPackagesValueField;

        private bool numberOfPackagesValueFieldSpecified;

        private string measurementUnitAndQualifierField;

        private decimal quantityValueField;

        private bool quantityValueFieldSpecified;

        private string complementOfInformationField;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace = "")]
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
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(4)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        [System.Xml.Serialization.XmlElementAttribute("type", Namespace = "")]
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
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(70)]
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace = "")]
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
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("goodsItemNumber", Namespace = "")]
        public uint GoodsItemNumberValue
        {
            get
            {
                return this.goodsItemNumberValueField;
            }
            set
            {
                this.goodsItemNumberValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GoodsItemNumberValueSpecified
        {
            get
            {
                return this.goodsItemNumberValueFieldSpecified;
            }
            set
            {
                this.goodsItemNumberValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public uint? GoodsItemNumber
        {
            get
            {
                if (this.GoodsItemNumberValueSpecified)
                {
                    return this.GoodsItemNumberValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.GoodsItemNumberValue = value.GetValueOrDefault();
                this.GoodsItemNumberValueSpecified = value != null;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(2)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(2)]
        [System.Xml.Serialization.XmlElementAttribute("typeOfPackages", Namespace = "")]
        public string TypeOfPackages
        {
            get
            {
                return this.typeOfPackagesField;
            }
            set
            {
                this.typeOfPackagesField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "0", "99999999")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("numberOfPackages", Namespace = "")]
        public uint NumberOfPackagesValue
        {
            get
            {
                return this.numberOfPackagesValueField;
            }
            set
            {
                this.numberOfPackagesValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool NumberOfPackagesValueSpecified
        {
            get
            {
                return this.numberOfPackagesValueFieldSpecified;
            }
            set
            {
                this.numberOfPackagesValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public uint? NumberOfPackages
        {
            get
            {
                if (this.NumberOfPackagesValueSpecified)
                {
                    return this.NumberOfPackagesValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.NumberOfPackagesValue = value.GetValueOrDefault();
                this.NumberOfPackagesValueSpecified = value != null;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        [System.Xml.Serialization.XmlElementAttribute("measurementUnitAndQualifier", Namespace = "")]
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

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[\\u0030-\\u0039\\u002D\\u002B\\u002E]+")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "9999999999999999")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("quantity", Namespace = "")]
        public decimal QuantityValue
        {
            get
            {
                return this.quantityValueField;
            }
            set
            {
                this.quantityValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool QuantityValueSpecified
        {
            get
            {
                return this.quantityValueFieldSpecified;
            }
            set
            {
                this.quantityValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal? Quantity
        {
            get
            {
                if (this.QuantityValueSpecified)
                {
                    return this.QuantityValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.QuantityValue = value.GetValueOrDefault();
                this.QuantityValueSpecified = value != null;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(35)]
        [System.Xml.Serialization.XmlElementAttribute("complementOfInformation", Namespace = "")]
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
    [System.Xml.Serialization.XmlTypeAttribute("TransportDocument_1", Namespace = "")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TransportDocument_1
    {

        private uint sequenceNumberValueField;

        private bool sequenceNumberValueFieldSpecified;

        private string typeField;

        private string referenceNumberField;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(uint), "1", "99999")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlElementAttribute("sequenceNumber", Namespace = "")]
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
        public uint? SequenceNumber
        {
            get
            {
                if (this.SequenceNumberValueSpecified)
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
                this.SequenceNumberValueSpecified = value != null;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(4)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(4)]
        [System.Xml.Serialization.XmlElementAttribute("type", Namespace = "")]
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
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(70)]
        [System.Xml.Serialization.XmlElementAttribute("referenceNumber", Namespace = "")]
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
}
