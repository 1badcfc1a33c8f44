/*
 * Represents one DocField row as an Entity Framework entity, with the integer FieldID as its key
 * and DocID, FieldName, FieldDescr and Language as required strings. Each setter brackets its
 * write with change notifications for the ObjectContext tracker. Only FieldID compares old and new
 * values first. CreateDocField takes all five members, and the string setters reject null through
 * SetValidValue.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="DocField")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class DocField : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new DocField object.
        /// </summary>
        /// <param name="fieldID">Initial value of the FieldID property.</param>
        /// <param name="docID">Initial value of the DocID property.</param>
        /// <param name="fieldName">Initial value of the FieldName property.</param>
        /// <param name="fieldDescr">Initial value of the FieldDescr property.</param>
        /// <param name="language">Initial value of the Language property.</param>
        public static DocField CreateDocField(global::System.Int32 fieldID, global::System.String docID, global::System.String fieldName, global::System.String fieldDescr, global::System.String language)
        {
            // Assignments run in parameter order. A null in docID, fieldName, fieldDescr or
            // language throws a ConstraintException at that assignment, and the partly filled
            // instance is never returned. A fieldID of 0 equals the constructor's default, so it
            // triggers no notification.
            DocField docField = new DocField();
            docField.FieldID = fieldID;
            docField.DocID = docID;
            docField.FieldName = fieldName;
            docField.FieldDescr = fieldDescr;
            docField.Language = language;
            return docField;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FieldID
        {
            get
            {
                return _FieldID;
            }
            set
            {
                // The guard keeps a repeated assignment of the current FieldID from being reported
                // as a key change, which Entity Framework refuses on attached entities that are
                // not newly added.
                if (_FieldID != value)
                {
                    ReportPropertyChanging("FieldID");
                    // Int32 has no null case, so SetValidValue stores any integer given, with no
                    // range check applied here.
                    _FieldID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FieldID");
                }
            }
        }
        private global::System.Int32 _FieldID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DocID
        {
            get
            {
                return _DocID;
            }
            set
            {
                // DocID is a plain required string column here; this class defines no navigation
                // property linking it to another entity. The setter reports even when the value is
                // unchanged.
                ReportPropertyChanging("DocID");
                _DocID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DocID");
            }
        }
        private global::System.String _DocID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FieldName
        {
            get
            {
                return _FieldName;
            }
            set
            {
                ReportPropertyChanging("FieldName");
                // Null is rejected because SetValidValue is called with false; an empty string
                // passes.
                _FieldName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FieldName");
            }
        }
        private global::System.String _FieldName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FieldDescr
        {
            get
            {
                return _FieldDescr;
            }
            set
            {
                ReportPropertyChanging("FieldDescr");
                _FieldDescr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FieldDescr");
            }
        }
        private global::System.String _FieldDescr;
    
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
                // Language is stored as given, with no check of its format in this class. Only
                // null is refused.
                ReportPropertyChanging("Language");
                _Language = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Language");
            }
        }
        private global::System.String _Language;
    
        #endregion

    
    }
}
