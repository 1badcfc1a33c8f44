/*
 * Plain data class with auto-properties and no change tracking, unlike the StateTrackingEntity
 * types. KomintentMap gives it its key, its table and column names, and a maximum length for each
 * string property.
 */
namespace Velvator.Model
{
    public class Komintent
    {
        #region Primitive Properties
    
        /// <summary>
        /// Primary key according to KomintentMap. As a long it is 0 on a new instance until a value
        /// is set.
        /// </summary>
        public long KomintentID
        {
            get;
            set;
        }
    
        public string PIB
        {
            get;
            set;
        }
    
        public string Naziv
        {
            get;
            set;
        }
    
        public string Adresa
        {
            get;
            set;
        }
    
        public string PostBroj
        {
            get;
            set;
        }
    
        public string Telefon
        {
            get;
            set;
        }
    
        public string Email
        {
            get;
            set;
        }
    
        public string Mesto
        {
            get;
            set;
        }
    
        public string ZiroRacun
        {
            get;
            set;
        }
    
        public string MaticniBroj
        {
            get;
            set;
        }
    
        public string Kontakt
        {
            get;
            set;
        }
    
        /// <summary>
        /// KomintentMap limits this value to 2 characters.
        /// </summary>
        public string ZP
        {
            get;
            set;
        }

        #endregion

    }
}
