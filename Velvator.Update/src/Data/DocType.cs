/*
 * Represents one DocType row as an Entity Framework entity, keyed by the string Code and carrying
 * a required Descr. Setters send ReportPropertyChanging before and ReportPropertyChanged after
 * each write so the context records original values. Both members refuse null through
 * SetValidValue with false. CreateDocType assigns both in one call.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="DocType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class DocType : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new DocType object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static DocType CreateDocType(global::System.String code, global::System.String descr)
        {
            // On this fresh instance a null code passes silently, because the guard compares it
            // with the initial null. A null descr throws a ConstraintException and aborts
            // creation.
            DocType docType = new DocType();
            docType.Code = code;
            docType.Descr = descr;
            return docType;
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
                // For example, with Code "A", assigning "A" again skips both reports, while "B" is
                // reported. On a tracked, non-added entity, Entity Framework refuses that "B" as a
                // key change.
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
                // Descr is reported on every assignment, because this setter has no equality
                // guard.
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
