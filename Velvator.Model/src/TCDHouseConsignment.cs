/*
 * Maps one TCDHouseConsignment XML record for XmlSerializer, linked to a consignment only by the
 * ConsignmentID string. SequenceNumber and BrNaim are the int properties. All the others,
 * including GrossMass and DomesticGoodsFlag, are strings kept exactly as read. Consignor_ and
 * Consignee_ data are flattened into prefixed elements as in TCDConsignment, but several element
 * names differ in spelling or case.
 */
using System.Xml.Serialization;

[XmlRoot(ElementName = "TCDHouseConsignment")]
public class TCDHouseConsignment
{

    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    [XmlElement("ConsignmentID")]
    public string ConsignmentID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("countryOfDispatch")]
    public string CountryOfDispatch { get; set; }

    [XmlElement("countryOfDestination")]
    public string CountryOfDestination { get; set; }

    [XmlElement("grossMass")]
    public string GrossMass { get; set; }

    [XmlElement("referenceNumberUCR")]
    public string ReferenceNumberUCR { get; set; }

    /// <summary>
    /// DomesticGoodsFlag is text rather than bool, so any value in the XML is accepted and nothing
    /// here maps it to true or false.
    /// </summary>
    [XmlElement("domesticGoodsFlag")]
    public string DomesticGoodsFlag { get; set; }

    [XmlElement("Consignor_APR")]
    public string ConsignorAPR { get; set; }

    [XmlElement("Consignor_identificationNumber")]
    public string ConsignorIdentificationNumber { get; set; }

    /// <summary>
    /// The element is Consignor_name with a lowercase n. An element spelled Consignor_Name, as
    /// TCDConsignment writes it, is skipped as unknown and this property stays null.
    /// </summary>
    [XmlElement("Consignor_name")]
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

    [XmlElement("Consignor_phoneNumber")]
    public string ConsignorPhoneNumber { get; set; }

    [XmlElement("Consignor_Mail")]
    public string ConsignorMail { get; set; }

    [XmlElement("Consignee_APR")]
    public string ConsigneeAPR { get; set; }

    [XmlElement("Consignee_identificationNumber")]
    public string ConsigneeIdentificationNumber { get; set; }

    [XmlElement("Consignee_name")]
    public string ConsigneeName { get; set; }

    [XmlElement("Consignee_streetAndNumber")]
    public string ConsigneeStreetAndNumber { get; set; }

    [XmlElement("Consignee_postcode")]
    public string ConsigneePostcode { get; set; }

    [XmlElement("Consignee_city")]
    public string ConsigneeCity { get; set; }

    [XmlElement("Consignee_country")]
    public string ConsigneeCountry { get; set; }

    [XmlElement("Consignee_ContactPhoneNumber")]
    public string ConsigneeContactPhoneNumber { get; set; }

    [XmlElement("Consignee_ContactEmail")]
    public string ConsigneeContactEmail { get; set; }

    [XmlElement("methodOfPayment")]
    public string MethodOfPayment { get; set; }

    /// <summary>
    /// BrNaim is an int. A missing element gives 0, and an empty one makes deserialization throw.
    /// </summary>
    [XmlElement("BrNaim")]
    public int BrNaim { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}
