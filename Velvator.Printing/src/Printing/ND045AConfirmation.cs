namespace Velvator.Printing
{
    /// <summary>
    /// The one record of the ND045A (write-off) confirmation report: the declaration list fills
    /// it from the stored ND045A message and hands it over under the data source key "ND045A".
    /// </summary>
    public class ND045AConfirmation
    {
        public string MRN { get; set; }
        public byte[] MRNBarcode { get; set; }
        public string WriteOffDate { get; set; }
        public string MessageID { get; set; }
        public string PrincipalName { get; set; }
        public string PrincipalAddress { get; set; }
        public string PrincipalPostalCode { get; set; }
        public string PrincipalCity { get; set; }
        public string PrincipalCountry { get; set; }
        public string PrincipalTIN { get; set; }
        public string CustomsOfficeDeparture { get; set; }
        public string CustomsOfficePresentation { get; set; }
        public string PrintTime { get; set; }
    }
}
