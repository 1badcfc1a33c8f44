using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Model
{
    /// <summary>
    /// Exchange rate list of the older database; the current list has no DatumDO.
    /// </summary>
    [Serializable]
    public class KursnaLista
    {
        public KursnaLista()
        {
            KursnaListaOdnosi = new List<KursnaListaOdnos>();
        }

        public int KursnaListaID { get; set; }
        public DateTime? DatumOD { get; set; }
        public DateTime? DatumDO { get; set; }

        public virtual List<KursnaListaOdnos> KursnaListaOdnosi { get; set; }
    }
}
