/*
 * Represents one DeclarationTypeItemLevel row as an Entity Framework entity, keyed by the string
 * Code and carrying a required Descr. ReportPropertyChanging and ReportPropertyChanged bracket
 * every field write so the object's tracked state follows its values. Only the key setter filters
 * out assignments of an equal value. CreateDeclarationTypeItemLevel assigns code and description
 * through those setters.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="DeclarationTypeItemLevel")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class DeclarationTypeItemLevel : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new DeclarationTypeItemLevel object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static DeclarationTypeItemLevel CreateDeclarationTypeItemLevel(global::System.String code, global::System.String descr)
        {
            // If descr is null, the Descr assignment throws a ConstraintException. If code is
            // null, the key guard finds it equal to the initial null and leaves Code null without
            // a check.
            DeclarationTypeItemLevel declarationTypeItemLevel = new DeclarationTypeItemLevel();
            declarationTypeItemLevel.Code = code;
            declarationTypeItemLevel.Descr = descr;
            return declarationTypeItemLevel;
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
                // Comparing before reporting keeps a repeated assignment of the current key from
                // triggering Entity Framework's refusal to modify the key of a tracked entity.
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
                // No guard: assigning the current Descr again still produces both notifications.
                ReportPropertyChanging("Descr");
                // With isNullable false, a null value raises a ConstraintException here instead of
                // being stored.
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
