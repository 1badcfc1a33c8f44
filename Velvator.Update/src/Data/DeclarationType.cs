/*
 * Represents one DeclarationType row as an Entity Framework entity, keyed by the string Code and
 * carrying a required Descr. Writes go through setters that tell the change tracker about the old
 * and new values. The Code setter skips both notifications when the value is unchanged.
 * CreateDeclarationType sets the two members, so its null behaviour follows those setters.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="DeclarationType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class DeclarationType : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new DeclarationType object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static DeclarationType CreateDeclarationType(global::System.String code, global::System.String descr)
        {
            // The constructor leaves both strings null. A null code therefore passes the key guard
            // untouched, while a null descr throws a ConstraintException from SetValidValue.
            DeclarationType declarationType = new DeclarationType();
            declarationType.Code = code;
            declarationType.Descr = descr;
            return declarationType;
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
                // For example, with Code already "A", assigning "A" does nothing, whereas
                // assigning "B" reports Changing, stores "B" and reports Changed. On an attached,
                // non-added entity that "B" assignment makes Entity Framework reject the key
                // change.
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
                // With no equality check, each Descr assignment is reported, even one that repeats
                // the current text.
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
