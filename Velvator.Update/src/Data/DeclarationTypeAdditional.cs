/*
 * Represents one DeclarationTypeAdditional row as an Entity Framework entity, keyed by the string
 * Code and carrying a required Descr. Each setter reports the change before and after the write,
 * and the order matters: the tracker must see the original before the field changes. Both strings
 * go through SetValidValue with isNullable false. CreateDeclarationTypeAdditional builds an
 * instance from a code and a description.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="DeclarationTypeAdditional")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class DeclarationTypeAdditional : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new DeclarationTypeAdditional object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static DeclarationTypeAdditional CreateDeclarationTypeAdditional(global::System.String code, global::System.String descr)
        {
            // Setting properties rather than fields applies the same checks a caller would hit. A
            // null descr throws a ConstraintException, while a null code on a fresh instance is
            // skipped by the key guard.
            DeclarationTypeAdditional declarationTypeAdditional = new DeclarationTypeAdditional();
            declarationTypeAdditional.Code = code;
            declarationTypeAdditional.Descr = descr;
            return declarationTypeAdditional;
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
                // An unchanged key leaves the entity untouched. Without this check, reassigning
                // the same Code on an attached entity would be reported as a key modification,
                // which Entity Framework refuses.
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
                // This setter reports every assignment, whether or not the text changes.
                ReportPropertyChanging("Descr");
                // false marks Descr as non-nullable, so SetValidValue throws a ConstraintException
                // for null but accepts an empty string.
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
