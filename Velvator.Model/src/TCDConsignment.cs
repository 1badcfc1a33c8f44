/*
 * Describes one flat XML record with root element TCDConsignment, read and written by
 * XmlSerializer through the XmlElement names on each property. It carries a TcdID string beside
 * its own ID, and the active border, departure transport means and house consignment records carry
 * a ConsignmentID string. These strings are the only links, since no property holds another
 * object. Party and location data are flattened under prefixes such as Carrier_, Consignor_,
 * Consignee_, LocGoods_ and PlaceOfLoading_. Rbr, InlandModeOfTransport and
 * ModeOfTransportAtTheBorder are the only int properties.
 */
using System.Xml.Serialization;

[XmlRoot(ElementName = "TCDConsignment")]
public class TCDConsignment
{

    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    /// <summary>
    /// TcdID has the same string type as TCD.ID. Nothing here checks that a matching TCD record
    /// exists, so linking is left to the code that loads both.
    /// </summary>
    [XmlElement("TcdID")]
    public string TcdID { get; set; }

    /// <summary>
    /// Rbr is an int. A missing element gives 0, and empty or non-numeric text such as
    /// &lt;Rbr&gt;a&lt;/Rbr&gt; aborts deserialization. If it was never set, 0 is written.
    /// </summary>
    [XmlElement("Rbr")]
    public int Rbr { get; set; }

    [XmlElement("countryOfDispatch")]
    public string CountryOfDispatch { get; set; }

    [XmlElement("countryOfDestination")]
    public string CountryOfDestination { get; set; }

    [XmlElement("containerIndicator")]
    public string ContainerIndicator { get; set; }

    /// <summary>
    /// Both transport mode fields are ints with the same rules as Rbr, so an empty mode element
    /// cannot be read. A value of 3 reads and writes back as 3.
    /// </summary>
    [XmlElement("inlandModeOfTransport")]
    public int InlandModeOfTransport { get; set; }

    [XmlElement("modeOfTransportAtTheBorder")]
    public int ModeOfTransportAtTheBorder { get; set; }

    /// <summary>
    /// GrossMass is kept as text, so decimal separators and trailing zeros pass through unchanged.
    /// </summary>
    [XmlElement("grossMass")]
    public string GrossMass { get; set; }

    [XmlElement("referenceNumberUCR")]
    public string ReferenceNumberUCR { get; set; }

    [XmlElement("Carrier_identificationNumber")]
    public string CarrierIdentificationNumber { get; set; }

    [XmlElement("Carrier_Name")]
    public string CarrierName { get; set; }

    [XmlElement("Carrier_phoneNumber")]
    public string CarrierPhoneNumber { get; set; }

    [XmlElement("Carrier_eMailAddress")]
    public string CarrierEmailAddress { get; set; }

    [XmlElement("Consignor_APR")]
    public string ConsignorAPR { get; set; }

    [XmlElement("Consignor_identificationNumber")]
    public string ConsignorIdentificationNumber { get; set; }

    /// <summary>
    /// This element is Consignor_Name with a capital N, while TCDHouseConsignment uses
    /// Consignor_name. Names are case-sensitive, so XML written for one class does not fill this
    /// field in the other.
    /// </summary>
    [XmlElement("Consignor_Name")]
    public string ConsignorName { get; set; }

    [XmlElement("Consignor_streetAndNumber")]
    public string ConsignorStreetAndNumber { get; set; }

    [XmlElement("Consignor_postcode")]
    public string ConsignorPostcode { get; set; }

    [XmlElement("Consignor_city")]
    public string ConsignorCity { get; set; }

    [XmlElement("Consignor_country")]
    public string ConsignorCountry { get; set; }

    [XmlElement("Consignor_ContactName")]
    public string ConsignorContactName { get; set; }

    /// <summary>
    /// The contact elements here are Consignor_ContactPhoneNumber and Consignor_ContactMail,
    /// spelled differently from Consignor_phoneNumber and Consignor_Mail in TCDHouseConsignment.
    /// </summary>
    [XmlElement("Consignor_ContactPhoneNumber")]
    public string ConsignorContactPhoneNumber { get; set; }

    [XmlElement("Consignor_ContactMail")]
    public string ConsignorContactMail { get; set; }

    [XmlElement("Consignee_APR")]
    public string ConsigneeAPR { get; set; }

    [XmlElement("Consignee_identificationNumber")]
    public string ConsigneeIdentificationNumber { get; set; }

    [XmlElement("Consignee_Name")]
    public string ConsigneeName { get; set; }

    [XmlElement("Consignee_streetAndNumber")]
    public string ConsigneeStreetAndNumber { get; set; }

    [XmlElement("Consignee_postcode")]
    public string ConsigneePostcode { get; set; }

    [XmlElement("Consignee_city")]
    public string ConsigneeCity { get; set; }

    [XmlElement("Consignee_country")]
    public string ConsigneeCountry { get; set; }

    [XmlElement("LocGoods_typeOfLocation")]
    public string LocGoodsTypeOfLocation { get; set; }

    [XmlElement("LocGoods_qualifierOfIdentification")]
    public string LocGoodsQualifierOfIdentification { get; set; }

    [XmlElement("LocGoods_authorisationNumber")]
    public string LocGoodsAuthorisationNumber { get; set; }

    [XmlElement("LocGoods_additionalIdentifier")]
    public string LocGoodsAdditionalIdentifier { get; set; }

    [XmlElement("LocGoods_UNLocode")]
    public string LocGoodsUNLocode { get; set; }

    [XmlElement("LocGoods_COreferenceNumber")]
    public string LocGoodsCOReferenceNumber { get; set; }

    /// <summary>
    /// Latitude and longitude are strings, so nothing here checks their range or format.
    /// </summary>
    [XmlElement("LocGoods_GNSS_latitude")]
    public string LocGoodsGNSSLatitude { get; set; }

    [XmlElement("LocGoods_GNSS_longitude")]
    public string LocGoodsGNSSLongitude { get; set; }

    [XmlElement("LocGoods_EO_identificationNumber")]
    public string LocGoodsEOIdentificationNumber { get; set; }

    [XmlElement("LocGoods_streetAndNumber")]
    public string LocGoodsStreetAndNumber { get; set; }

    [XmlElement("LocGoods_postcode")]
    public string LocGoodsPostcode { get; set; }

    [XmlElement("LocGoods_city")]
    public string LocGoodsCity { get; set; }

    [XmlElement("LocGoods_country")]
    public string LocGoodsCountry { get; set; }

    [XmlElement("LocGoods_PotCode_houseNumber")]
    public string LocGoodsPotCodeHouseNumber { get; set; }

    [XmlElement("LocGoods_PotCode_postcode")]
    public string LocGoodsPotCodePostcode { get; set; }

    [XmlElement("LocGoods_PotCode_country")]
    public string LocGoodsPotCodeCountry { get; set; }

    [XmlElement("LocGoods_ContactName")]
    public string LocGoodsContactName { get; set; }

    [XmlElement("LocGoods_ContactPhoneNumber")]
    public string LocGoodsContactPhoneNumber { get; set; }

    [XmlElement("LocGoods_ContactMail")]
    public string LocGoodsContactMail { get; set; }

    [XmlElement("PlaceOfLoading_UNLocode")]
    public string PlaceOfLoadingUNLocode { get; set; }

    [XmlElement("PlaceOfLoading_country")]
    public string PlaceOfLoadingCountry { get; set; }

    [XmlElement("PlaceOfLoading_location")]
    public string PlaceOfLoadingLocation { get; set; }

    [XmlElement("PlaceOfUnloading_UNLocode")]
    public string PlaceOfUnloadingUNLocode { get; set; }

    [XmlElement("PlaceOfUnloading_country")]
    public string PlaceOfUnloadingCountry { get; set; }

    [XmlElement("PlaceOfUnloading_location")]
    public string PlaceOfUnloadingLocation { get; set; }

    [XmlElement("methodOfPayment")]
    public string MethodOfPayment { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}
