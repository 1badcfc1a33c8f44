/*
 * Represents one Currency row as an Entity Framework entity, keyed by the string Code and carrying
 * a required Descr. Each setter surrounds its field write with ReportPropertyChanging and
 * ReportPropertyChanged, so the ObjectContext can track the original value. SetValidValue is
 * called with false for both members, so neither member accepts null once the setter reaches that
 * call. CreateCurrency assigns both members and returns the new instance.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="Currency")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class Currency : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new Currency object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static Currency CreateCurrency(global::System.String code, global::System.String descr)
        {
            // The Code assignment comes first. If descr is null, the Descr setter throws after
            // Code has already been set on the discarded instance.
            Currency currency = new Currency();
            currency.Code = code;
            currency.Descr = descr;
            return currency;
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
                // The guard compares by string value. Assigning an equal string skips the change
                // reports that Entity Framework would refuse for the key of a tracked entity.
                if (_Code != value)
                {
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
                // Descr is not a key, so it reports unconditionally and may be changed freely on
                // an attached entity.
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
