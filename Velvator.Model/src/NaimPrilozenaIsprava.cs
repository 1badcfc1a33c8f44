/*
 * Entity for one attached-document row under a declaration item, stored through Entity Framework
 * with its key, column limits and parent link set in NaimPrilozenaIspravaMap.
 */
namespace Velvator.Model
{
    [System.Serializable]
    public class NaimPrilozenaIsprava
    {
        public string BrojDeklaracije { get; set; }
        public int NaimRBr { get; set; }
        public int RedniBroj { get; set; }
        public string Sifra { get; set; }
        public string Zbirni { get; set; }
        public string OriginalDok { get; set; }
        public string Iznos { get; set; }
        public string CI { get; set; }
        public string VrstaIsprave { get; set; }
        public string BrojDok { get; set; }
        public string Godina { get; set; }
        public string Proizvod { get; set; }
        public string Datum { get; set; }
        public string PIB { get; set; }
        public string Valuta { get; set; }
    
        /// <summary>
        /// Virtual so Entity Framework can lazy-load the parent item this row points to through
        /// BrojDeklaracije and NaimRBr.
        /// </summary>
        public virtual DeklaracijaNaimenovanje DeklaracijaNaimenovanje { get; set; }
    }}
