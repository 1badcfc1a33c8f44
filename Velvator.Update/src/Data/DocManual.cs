/*
 * Represents one DocManual row as an Entity Framework entity, with the integer ManualID as its
 * key. DocID and FieldName are required strings; FieldRules, IsRequired, FieldTitle and Descr may
 * be null. Every setter wraps its write in change notifications for the tracker. Only ManualID
 * skips them for an unchanged value. CreateDocManual sets the three required members, and the four
 * optional ones stay null until assigned.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="DocManual")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class DocManual : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new DocManual object.
        /// </summary>
        /// <param name="manualID">Initial value of the ManualID property.</param>
        /// <param name="docID">Initial value of the DocID property.</param>
        /// <param name="fieldName">Initial value of the FieldName property.</param>
        public static DocManual CreateDocManual(global::System.Int32 manualID, global::System.String docID, global::System.String fieldName)
        {
            // A new instance has ManualID 0 and all strings null. Passing manualID 0 causes no
            // notification. A null docID or fieldName throws a ConstraintException. FieldRules,
            // IsRequired, FieldTitle and Descr are left null because the factory never touches
            // them.
            DocManual docManual = new DocManual();
            docManual.ManualID = manualID;
            docManual.DocID = docID;
            docManual.FieldName = fieldName;
            return docManual;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ManualID
        {
            get
            {
                return _ManualID;
            }
            set
            {
                // Assigning the ManualID the entity already has is ignored. A different value on
                // an attached, non-added entity would be reported as a key change, which Entity
                // Framework refuses.
                if (_ManualID != value)
                {
                    ReportPropertyChanging("ManualID");
                    _ManualID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ManualID");
                }
            }
        }
        private global::System.Int32 _ManualID;
    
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
                // SetValidValue with false throws for null, so DocID cannot be cleared once set;
                // an empty string is still allowed.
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
                _FieldName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FieldName");
            }
        }
        private global::System.String _FieldName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FieldRules
        {
            get
            {
                return _FieldRules;
            }
            set
            {
                // true lets SetValidValue accept null, matching IsNullable=true above, so
                // FieldRules can be cleared by assigning null.
                ReportPropertyChanging("FieldRules");
                _FieldRules = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FieldRules");
            }
        }
        private global::System.String _FieldRules;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IsRequired
        {
            get
            {
                return _IsRequired;
            }
            set
            {
                // IsRequired is a nullable string, not a bool, and this class does not interpret
                // its text. A null value is stored and reported like any other change.
                ReportPropertyChanging("IsRequired");
                _IsRequired = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("IsRequired");
            }
        }
        private global::System.String _IsRequired;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FieldTitle
        {
            get
            {
                return _FieldTitle;
            }
            set
            {
                // Like the other optional members, FieldTitle accepts null and reports every
                // assignment, including a repeat of the current value.
                ReportPropertyChanging("FieldTitle");
                _FieldTitle = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FieldTitle");
            }
        }
        private global::System.String _FieldTitle;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                ReportPropertyChanging("Descr");
                // Unlike the Descr members of the code-list entities, this one passes true and
                // allows null. The factory therefore does not need a description.
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
