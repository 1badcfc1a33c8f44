/*
 * Holds one CodeList row as an Entity Framework entity, with the integer CLID as its key and
 * CLType, Code, Name, ValidFrom and ValidTo as required columns. Each setter writes its field
 * between ReportPropertyChanging and ReportPropertyChanged. That order lets the change tracker
 * capture the old value before the write and mark the property modified after it. Only the CLID
 * setter skips notification when the value does not change; the other setters report every
 * assignment. CreateCodeList fills all six required members in one call.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="CodeList")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class CodeList : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new CodeList object.
        /// </summary>
        /// <param name="cLID">Initial value of the CLID property.</param>
        /// <param name="cLType">Initial value of the CLType property.</param>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="validFrom">Initial value of the ValidFrom property.</param>
        /// <param name="validTo">Initial value of the ValidTo property.</param>
        public static CodeList CreateCodeList(global::System.Int32 cLID, global::System.String cLType, global::System.String code, global::System.String name, global::System.DateTime validFrom, global::System.DateTime validTo)
        {
            // A new instance starts with CLID 0, null strings and DateTime.MinValue dates. Each
            // assignment below goes through the tracked setters. A null cLType, code or name
            // therefore throws a ConstraintException before the object is returned. A cLID of 0
            // changes nothing, because the CLID guard sees no difference from the initial 0.
            CodeList codeList = new CodeList();
            codeList.CLID = cLID;
            codeList.CLType = cLType;
            codeList.Code = code;
            codeList.Name = name;
            codeList.ValidFrom = validFrom;
            codeList.ValidTo = validTo;
            return codeList;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 CLID
        {
            get
            {
                return _CLID;
            }
            set
            {
                // Entity Framework refuses a reported change to a key property of an entity that
                // is attached and not in the Added state. The equality check lets a caller assign
                // the same CLID again, for example 5 over 5, without reaching that error.
                if (_CLID != value)
                {
                    ReportPropertyChanging("CLID");
                    // The int overload of SetValidValue has no null case to reject, so any Int32
                    // value, including 0 and negative values, is stored.
                    _CLID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CLID");
                }
            }
        }
        private global::System.Int32 _CLID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CLType
        {
            get
            {
                return _CLType;
            }
            set
            {
                // This setter has no equality guard, so assigning a string identical to the
                // current CLType is still reported to the state manager.
                ReportPropertyChanging("CLType");
                // Passing false makes SetValidValue throw a ConstraintException on null, matching
                // IsNullable=false in the attribute above. An empty string is not null and passes
                // this check.
                _CLType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CLType");
            }
        }
        private global::System.String _CLType;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Code
        {
            get
            {
                return _Code;
            }
            set
            {
                ReportPropertyChanging("Code");
                // Code is not part of this entity's key. It can therefore change on an attached
                // entity without the key-modification error that the CLID guard avoids.
                _Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Code");
            }
        }
        private global::System.String _Code;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime ValidFrom
        {
            get
            {
                return _ValidFrom;
            }
            set
            {
                // ValidFrom and ValidTo are set independently, and nothing in this class compares
                // them. A range such as ValidFrom 2 January with ValidTo 1 January is accepted
                // here.
                ReportPropertyChanging("ValidFrom");
                _ValidFrom = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ValidFrom");
            }
        }
        private global::System.DateTime _ValidFrom;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime ValidTo
        {
            get
            {
                return _ValidTo;
            }
            set
            {
                ReportPropertyChanging("ValidTo");
                // A DateTime cannot be null, so the only value this setter can receive unset is
                // the default DateTime.MinValue left by the constructor.
                _ValidTo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ValidTo");
            }
        }
        private global::System.DateTime _ValidTo;

        #endregion

    
    }
}
