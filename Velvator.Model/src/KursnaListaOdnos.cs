using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Rate of one currency (Valuta) in an exchange rate list.
    /// </summary>
    [Serializable]
    public class KursnaListaOdnos
    {
        public int KursnaListaOdnosID { get; set; }
        public int KursnaListaID { get; set; }
        public string Valuta { get; set; }
        public decimal? Kurs { get; set; }
    }
}
