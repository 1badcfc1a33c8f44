/*
 * Represents one Country row as an Entity Framework entity, with the string Code as its key and a
 * required Descr. Setters notify the change tracker before and after each write. The key setter is
 * the only one that checks for an unchanged value first. CreateCountry assigns both members
 * through those setters, so their null rules apply to it.
 */
namespace Velvator.Data
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="Country")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class Country : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory method
        
        /// <summary>
        /// Create a new Country object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static Country CreateCountry(global::System.String code, global::System.String descr)
        {
            // Fields start null, so the guarded Code setter treats a null code as "no change" and
            // stores nothing. A null descr reaches SetValidValue and throws a ConstraintException.
            Country country = new Country();
            country.Code = code;
            country.Descr = descr;
            return country;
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
                // Skipping equal values avoids reporting a key change. Entity Framework rejects
                // such a report for attached entities that are not newly added.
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
                // This setter is not guarded, so reassigning "abc" over "abc" still sends both
                // notifications.
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
            }
        }
        private global::System.String _Descr;
    
        #endregion

    
    }
}
