using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Customs office with its address; SupCO is the supervising office.
    /// </summary>
    [Serializable]
    public class CustomsOffice
    {
        public string Code { get; set; }
        public string Descr { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Email { get; set; }
        public string SupCO { get; set; }
    }
}
