namespace Velvator.Shared
{
    /// <summary>
    /// Provides facility for data exchange between windows about the CompanyData
    /// Stores the company's name, address and tax identification number.
    /// </summary>
    public class CompanyData : ChangeTrackedBase
    {
        #region Member declarations
        private string _companyName;
        #endregion

        #region Public Properties
        /// <summary>
        /// Name of the company
        /// </summary>
        public string CompanyName
        {
            // Only CompanyName raises change notification; the other properties are plain
            // auto-properties, so bindings to them do not refresh when they are set in code.
            get { return _companyName; }
            set
            {
                _companyName = value;
                // This string must equal the property name or bindings miss the change.
                OnPropertyChanged("CompanyName");
            }
        }
        /// <summary>
        /// Street address of the company
        /// </summary>
        public string CompanyAddress { get; set; }
        /// <summary>
        /// Post code of the company
        /// </summary>
        public string CompanyPostCode { get; set; }
        /// <summary>
        /// City of the company
        /// </summary>
        public string CompanyCity { get; set; }
        /// <summary>
        /// Country of the company
        /// </summary>
        public string CompanyCountry { get; set; }
        /// <summary>
        /// Tax identification number of the company
        /// </summary>
        public string CompanyTIN { get; set; }
        #endregion
    }
}
