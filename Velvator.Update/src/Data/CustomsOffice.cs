namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="CustomsOffice")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class CustomsOffice : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new CustomsOffice object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        /// <param name="address">Initial value of the Address property.</param>
        /// <param name="postCode">Initial value of the PostCode property.</param>
        /// <param name="city">Initial value of the City property.</param>
        /// <param name="country">Initial value of the Country property.</param>
        public static CustomsOffice CreateCustomsOffice(global::System.String code, global::System.String descr, global::System.String address, global::System.String postCode, global::System.String city, global::System.String country)
        {
            // The factory sets the six non-nullable columns, and a null in any of them throws
            // ConstraintException from that setter. Email and SupCO are nullable, have no
            // parameter, and stay null.
            CustomsOffice customsOffice = new CustomsOffice();
            customsOffice.Code = code;
            customsOffice.Descr = descr;
            customsOffice.Address = address;
            customsOffice.PostCode = postCode;
            customsOffice.City = city;
            customsOffice.Country = country;
            return customsOffice;
        }

        #endregion

        #region Primitive Properties
    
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
                // Code is the entity key. The guard skips the change reports when the same value
                // is assigned again. A different value on an attached entity can be rejected by
                // the context.
                if (_Code != value)
                {
                    // Changing runs before the write so the original value is recorded. Changed
                    // runs after it.
                    ReportPropertyChanging("Code");
                    _Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Code");
                }
            }
        }
        private global::System.String _Code;
    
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
                // Non-key setters report on every assignment, so reassigning the current text
                // still marks the column modified.
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Address
        {
            get
            {
                return _Address;
            }
            set
            {
                ReportPropertyChanging("Address");
                _Address = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Address");
            }
        }
        private global::System.String _Address;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PostCode
        {
            get
            {
                return _PostCode;
            }
            set
            {
                // PostCode is stored as a non-nullable string. An empty string passes
                // SetValidValue; only null is rejected.
                ReportPropertyChanging("PostCode");
                _PostCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PostCode");
            }
        }
        private global::System.String _PostCode;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String City
        {
            get
            {
                return _City;
            }
            set
            {
                ReportPropertyChanging("City");
                _City = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("City");
            }
        }
        private global::System.String _City;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Country
        {
            get
            {
                return _Country;
            }
            set
            {
                // Country is a plain string column here. It is not a navigation to the Country
                // entity.
                ReportPropertyChanging("Country");
                _Country = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Country");
            }
        }
        private global::System.String _Country;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Email
        {
            get
            {
                return _Email;
            }
            set
            {
                // Passing true to SetValidValue lets null through, so Email can be cleared. The
                // non-nullable columns above cannot be.
                ReportPropertyChanging("Email");
                _Email = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Email");
            }
        }
        private global::System.String _Email;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SupCO
        {
            get
            {
                return _SupCO;
            }
            set
            {
                // SupCO is also nullable and is a plain string. This class keeps no link from it
                // to another CustomsOffice.
                ReportPropertyChanging("SupCO");
                _SupCO = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SupCO");
            }
        }
        private global::System.String _SupCO;
    
        #endregion

    
    }
}
