#pragma warning disable 1591

namespace Velvator.Data
{
    #region Entités

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="VelvatorCM", Name="FormWP")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class FormWP : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new FormWP object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static FormWP CreateFormWP(global::System.String code, global::System.String descr)
        {
            return new FormWP()
            {
                Code = code,
                Descr = descr,
            };
        }

        private global::System.String _Code;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Code
        {
            get
            {
                return _Code;
            }
            set
            {
                if (_Code != value)
                {
                    this.ReportPropertyChanging("Code");
                    _Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("Code");
                }
            }
        }

        private global::System.String _Descr;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                this.ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Descr");
            }
        }

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="VelvatorCM", Name="MessageError")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class MessageError : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new MessageError object.
        /// </summary>
        /// <param name="errorID">Initial value of the ErrorID property.</param>
        /// <param name="errorDomain">Initial value of the ErrorDomain property.</param>
        /// <param name="errorValue">Initial value of the ErrorValue property.</param>
        /// <param name="errorTranslation">Initial value of the ErrorTranslation property.</param>
        /// <param name="language">Initial value of the Language property.</param>
        public static MessageError CreateMessageError(global::System.Int32 errorID, global::System.String errorDomain, global::System.String errorValue, global::System.String errorTranslation, global::System.String language)
        {
            return new MessageError()
            {
                ErrorID = errorID,
                ErrorDomain = errorDomain,
                ErrorValue = errorValue,
                ErrorTranslation = errorTranslation,
                Language = language,
            };
        }

        private global::System.Int32 _ErrorID;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ErrorID
        {
            get
            {
                return _ErrorID;
            }
            set
            {
                if (_ErrorID != value)
                {
                    this.ReportPropertyChanging("ErrorID");
                    _ErrorID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ErrorID");
                }
            }
        }

        private global::System.String _ErrorDomain;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ErrorDomain
        {
            get
            {
                return _ErrorDomain;
            }
            set
            {
                this.ReportPropertyChanging("ErrorDomain");
                _ErrorDomain = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ErrorDomain");
            }
        }

        private global::System.String _ErrorValue;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ErrorValue
        {
            get
            {
                return _ErrorValue;
            }
            set
            {
                this.ReportPropertyChanging("ErrorValue");
                _ErrorValue = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ErrorValue");
            }
        }

        private global::System.String _ErrorTranslation;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ErrorTranslation
        {
            get
            {
                return _ErrorTranslation;
            }
            set
            {
                this.ReportPropertyChanging("ErrorTranslation");
                _ErrorTranslation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ErrorTranslation");
            }
        }

        private global::System.String _Language;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Language
        {
            get
            {
                return _Language;
            }
            set
            {
                this.ReportPropertyChanging("Language");
                _Language = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Language");
            }
        }

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="VelvatorCM", Name="SensitiveGoods")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class SensitiveGoods : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SensitiveGoods object.
        /// </summary>
        /// <param name="tariff">Initial value of the Tariff property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        /// <param name="sGCode">Initial value of the SGCode property.</param>
        public static SensitiveGoods CreateSensitiveGoods(global::System.String tariff, global::System.String descr, global::System.Int32 sGCode)
        {
            return new SensitiveGoods()
            {
                Tariff = tariff,
                Descr = descr,
                SGCode = sGCode,
            };
        }

        private global::System.String _Tariff;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Tariff
        {
            get
            {
                return _Tariff;
            }
            set
            {
                if (_Tariff != value)
                {
                    this.ReportPropertyChanging("Tariff");
                    _Tariff = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("Tariff");
                }
            }
        }

        private global::System.String _Descr;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                this.ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Descr");
            }
        }

        private global::System.Int32 _SGCode;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SGCode
        {
            get
            {
                return _SGCode;
            }
            set
            {
                this.ReportPropertyChanging("SGCode");
                _SGCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SGCode");
            }
        }

    }

    #endregion

}

#pragma warning restore 1591
