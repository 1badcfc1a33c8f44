/*
 * Row type whose three int properties form the composite key set in SifarnikMap. Datum and Verzija
 * are nullable, so a row can carry neither of them.
 */
using System;

namespace Velvator.Model
{
    public class Sifarnik
    {
        #region Primitive Properties

        public int SifarnikTip { get; set; }
        public int RedniBroj { get; set; }
        public int RBPodpodela { get; set; }
        public string Sifra { get; set; }
        public string Vrednost { get; set; }
        public Nullable<System.DateTime> Datum { get; set; }
        public Nullable<long> Verzija { get; set; }
        public string Napomena { get; set; }

        #endregion

    }
}
