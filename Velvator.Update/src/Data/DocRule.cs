/*
 * Represents one DocRule row as an Entity Framework entity with a two-part key, RuleCode and
 * RuleDomain. RuleDescrOrig and RuleDescr are optional strings. Both key setters skip notification
 * when the value is unchanged. The description setters report every assignment. CreateDocRule sets
 * only the key pair, so both descriptions stay null until assigned.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="DocRule")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class DocRule : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new DocRule object.
        /// </summary>
        /// <param name="ruleCode">Initial value of the RuleCode property.</param>
        /// <param name="ruleDomain">Initial value of the RuleDomain property.</param>
        public static DocRule CreateDocRule(global::System.String ruleCode, global::System.String ruleDomain)
        {
            // Both parameters feed key properties. A null ruleCode or ruleDomain on this fresh
            // instance equals the initial null, so the guards skip SetValidValue and no
            // ConstraintException is thrown. For example, ("R1", "D1") reports two changes and
            // yields the key pair R1/D1.
            DocRule docRule = new DocRule();
            docRule.RuleCode = ruleCode;
            docRule.RuleDomain = ruleDomain;
            return docRule;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RuleCode
        {
            get
            {
                return _RuleCode;
            }
            set
            {
                // Both parts of the composite key carry this guard. Reassigning either part to its
                // current value on an attached entity is ignored instead of being reported as a
                // key change that Entity Framework refuses.
                if (_RuleCode != value)
                {
                    ReportPropertyChanging("RuleCode");
                    _RuleCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("RuleCode");
                }
            }
        }
        private global::System.String _RuleCode;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RuleDomain
        {
            get
            {
                return _RuleDomain;
            }
            set
            {
                // The identity of a row depends on both RuleDomain and RuleCode. Changing only
                // RuleDomain, say from "D1" to "D2", produces a different key even when RuleCode
                // stays "R1".
                if (_RuleDomain != value)
                {
                    ReportPropertyChanging("RuleDomain");
                    _RuleDomain = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("RuleDomain");
                }
            }
        }
        private global::System.String _RuleDomain;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RuleDescrOrig
        {
            get
            {
                return _RuleDescrOrig;
            }
            set
            {
                // true allows null, so RuleDescrOrig can be absent or cleared. Each assignment is
                // reported, even an unchanged one.
                ReportPropertyChanging("RuleDescrOrig");
                _RuleDescrOrig = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RuleDescrOrig");
            }
        }
        private global::System.String _RuleDescrOrig;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RuleDescr
        {
            get
            {
                return _RuleDescr;
            }
            set
            {
                // RuleDescr is set independently of RuleDescrOrig; nothing in this class copies
                // one into the other.
                ReportPropertyChanging("RuleDescr");
                _RuleDescr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RuleDescr");
            }
        }
        private global::System.String _RuleDescr;
    
        #endregion

    
    }
}
