namespace Velvator.Shared
{
    /// <summary>
    /// The application settings loaded at start (APP001, APP009-APP011, DLMTNT, DLMTT1).
    /// </summary>
    public class AppParamters
    {
        /// <summary>
        /// "01" or "02" (work together with the older logistic database).
        /// </summary>
        public string AppWorkRegime { get; set; }

        /// <summary>
        /// "02" takes the partners from the older logistic database.
        /// </summary>
        public string PartnersSource { get; set; }

        public string ExchangeRatesSource { get; set; }

        public string CustomsTariffSource { get; set; }

        /// <summary>
        /// Days from the declaration date to its time limit for NT and for T1 declarations.
        /// </summary>
        public int DateLimitNT { get; set; }

        public int DateLimitT1 { get; set; }
    }
}
