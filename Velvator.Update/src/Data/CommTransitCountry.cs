/*
 * Represents one CommTransitCountry row as an Entity Framework entity, keyed by the string Code
 * and carrying a required Descr. Both setters wrap the field write in ReportPropertyChanging and
 * ReportPropertyChanged, so the change tracker sees the old and new values. Both pass isNullable
 * false to SetValidValue, which rejects null. CreateCommTransitCountry builds an instance with
 * both values assigned through those setters.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="CommTransitCountry")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class CommTransitCountry : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new CommTransitCountry object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static CommTransitCountry CreateCommTransitCountry(global::System.String code, global::System.String descr)
        {
            // Assigning through the properties runs the null checks, so a null descr throws a
            // ConstraintException. A null code behaves differently: on this fresh instance it
            // equals the initial null, so the key guard skips SetValidValue and Code stays null.
            CommTransitCountry commTransitCountry = new CommTransitCountry();
            commTransitCountry.Code = code;
            commTransitCountry.Descr = descr;
            return commTransitCountry;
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
                // Equal values skip both reports. This keeps a repeated assignment of the same key
                // on an attached entity from raising Entity Framework's key-modification error.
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
                // Descr has no equality guard, so every assignment is reported to the tracker,
                // even one with an identical string.
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
