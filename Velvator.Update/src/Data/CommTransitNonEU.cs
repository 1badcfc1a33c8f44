/*
 * Represents one CommTransitNonEU row as an Entity Framework entity, keyed by the string Code and
 * carrying a required Descr. Change notifications bracket each field write, so the context records
 * the original value before the update. Both string members pass isNullable false to
 * SetValidValue, and CreateCommTransitNonEU sets them in order: Code first, then Descr.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="CommTransitNonEU")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class CommTransitNonEU : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new CommTransitNonEU object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static CommTransitNonEU CreateCommTransitNonEU(global::System.String code, global::System.String descr)
        {
            // Take a call with code "X" and descr null. Code becomes "X" through the guarded
            // setter, then the Descr assignment throws a ConstraintException, and no instance is
            // returned to the caller.
            CommTransitNonEU commTransitNonEU = new CommTransitNonEU();
            commTransitNonEU.Code = code;
            commTransitNonEU.Descr = descr;
            return commTransitNonEU;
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
                // When the new value equals _Code, both reports and the SetValidValue check are
                // skipped. Reassigning an attached entity's key to the value it already holds is
                // then harmless.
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
                // Every Descr assignment reports a change, including one that repeats the current
                // text.
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
