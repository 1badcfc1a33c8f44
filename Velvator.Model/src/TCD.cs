/*
 * Describes one flat XML record with root element TCD, read and written by XmlSerializer. Each
 * public property maps to one child element named by its XmlElement attribute, not by the property
 * name. Nested party data is flattened into prefixed elements such as Holder_, Representative_ and
 * Urg_ rather than child objects. Every value is a string except StatusKod, BrNaim and Security,
 * which are int and so must parse as whole numbers when read. The class has no logic, and the
 * serializer creates instances through the implicit public parameterless constructor.
 */
using System.Xml.Serialization;

/// <summary>
/// The root name is matched exactly and case-sensitively, so a document whose root is spelled
/// differently fails to deserialize with an InvalidOperationException. No namespace is set, so the
/// elements are expected without one.
/// </summary>
[XmlRoot(ElementName = "TCD")]
public class TCD
{

    /// <summary>
    /// APPEND is declared first and POST last in every record class here, and both are plain
    /// strings carried through unchanged.
    /// </summary>
    [XmlElement("APPEND")]
    public string Append { get; set; }

    /// <summary>
    /// ID is text, not a number, so leading zeros and non-digit characters survive a round trip.
    /// </summary>
    [XmlElement("ID")]
    public string ID { get; set; }

    /// <summary>
    /// Datum and the other date-like fields stay strings, and the serializer copies their text
    /// as-is. No date parsing, time zone or culture conversion happens, so a malformed value is
    /// only noticed by code that parses it later.
    /// </summary>
    [XmlElement("Datum")]
    public string Datum { get; set; }

    [XmlElement("Opis")]
    public string Opis { get; set; }

    [XmlElement("Pozicija")]
    public string Pozicija { get; set; }

    [XmlElement("Operater")]
    public string Operater { get; set; }

    [XmlElement("Status")]
    public string Status { get; set; }

    /// <summary>
    /// StatusKod is an int. A missing element leaves 0, which cannot be told apart from an explicit
    /// 0. An empty or non-numeric element such as &lt;StatusKod&gt;&lt;/StatusKod&gt; makes
    /// Deserialize throw. When writing, the element is always emitted, as
    /// &lt;StatusKod&gt;0&lt;/StatusKod&gt; if it was never set.
    /// </summary>
    [XmlElement("StatusKod")]
    public int StatusKod { get; set; }

    [XmlElement("Referat")]
    public string Referat { get; set; }

    /// <summary>
    /// BrNaim follows the same int rules as StatusKod.
    /// </summary>
    [XmlElement("BrNaim")]
    public int BrNaim { get; set; }

    [XmlElement("LRN")]
    public string LRN { get; set; }

    [XmlElement("FallbackProcedure")]
    public string FallbackProcedure { get; set; }

    [XmlElement("MRN")]
    public string MRN { get; set; }

    [XmlElement("User01")]
    public string User01 { get; set; }

    [XmlElement("User02")]
    public string User02 { get; set; }

    [XmlElement("User03")]
    public string User03 { get; set; }

    [XmlElement("User04")]
    public string User04 { get; set; }

    [XmlElement("User05")]
    public string User05 { get; set; }

    [XmlElement("User06")]
    public string User06 { get; set; }

    [XmlElement("User07")]
    public string User07 { get; set; }

    /// <summary>
    /// Iznos01 to Iznos07 are strings, so a number written as 1234,50 or as 1234.50 is kept
    /// verbatim rather than normalised.
    /// </summary>
    [XmlElement("Iznos01")]
    public string Iznos01 { get; set; }

    [XmlElement("Iznos02")]
    public string Iznos02 { get; set; }

    [XmlElement("Iznos03")]
    public string Iznos03 { get; set; }

    [XmlElement("Iznos04")]
    public string Iznos04 { get; set; }

    [XmlElement("Iznos05")]
    public string Iznos05 { get; set; }

    [XmlElement("Iznos06")]
    public string Iznos06 { get; set; }

    [XmlElement("Iznos07")]
    public string Iznos07 { get; set; }

    /// <summary>
    /// From here the element names switch to lower camel case, for example releaseDate for the
    /// property ReleaseDate. The attribute string is what must match the XML.
    /// </summary>
    [XmlElement("releaseDate")]
    public string ReleaseDate { get; set; }

    [XmlElement("declarationType")]
    public string DeclarationType { get; set; }

    [XmlElement("additionalDeclarationType")]
    public string AdditionalDeclarationType { get; set; }

    [XmlElement("TIRCarnetNumber")]
    public string TIRCarnetNumber { get; set; }

    [XmlElement("TIRValidityDate")]
    public string TIRValidityDate { get; set; }

    /// <summary>
    /// Security is an int, unlike the indicator fields around it, which are strings.
    /// &lt;security&gt;1&lt;/security&gt; reads as 1, while an empty element fails the whole
    /// deserialization.
    /// </summary>
    [XmlElement("security")]
    public int Security { get; set; }

    [XmlElement("reducedDatasetIndicator")]
    public string ReducedDatasetIndicator { get; set; }

    [XmlElement("specificCircumstanceIndicator")]
    public string SpecificCircumstanceIndicator { get; set; }

    [XmlElement("totalValueOfGoods")]
    public string TotalValueOfGoods { get; set; }

    [XmlElement("communicationLanguageAtDeparture")]
    public string CommunicationLanguageAtDeparture { get; set; }

    [XmlElement("bindingItinerary")]
    public string BindingItinerary { get; set; }

    [XmlElement("limitDate")]
    public string LimitDate { get; set; }

    [XmlElement("CustomsOfficeOfDepartureRN")]
    public string CustomsOfficeOfDepartureRN { get; set; }

    [XmlElement("CustomsOfficeOfDestinationDeclaredRN")]
    public string CustomsOfficeOfDestinationDeclaredRN { get; set; }

    /// <summary>
    /// The underscore appears only in the XML name and the property drops it, so Holder_APR becomes
    /// HolderAPR.
    /// </summary>
    [XmlElement("Holder_APR")]
    public string HolderAPR { get; set; }

    [XmlElement("Holder_identificationNumber")]
    public string HolderIdentificationNumber { get; set; }

    [XmlElement("Holder_TIRHolderIdentificationNumber")]
    public string HolderTIRHolderIdentificationNumber { get; set; }

    [XmlElement("Holder_Name")]
    public string HolderName { get; set; }

    [XmlElement("Holder_Address_streetAndNumber")]
    public string HolderAddressStreetAndNumber { get; set; }

    [XmlElement("Holder_Address_postcode")]
    public string HolderAddressPostcode { get; set; }

    [XmlElement("Holder_Address_city")]
    public string HolderAddressCity { get; set; }

    [XmlElement("Holder_Address_country")]
    public string HolderAddressCountry { get; set; }

    [XmlElement("Holder_ContactPerson_Name")]
    public string HolderContactPersonName { get; set; }

    [XmlElement("Holder_ContactPerson_phoneNumber")]
    public string HolderContactPersonPhoneNumber { get; set; }

    [XmlElement("Holder_ContactPerson_eMail")]
    public string HolderContactPersonEmail { get; set; }

    [XmlElement("Representative_identificationNumber")]
    public string RepresentativeIdentificationNumber { get; set; }

    [XmlElement("Representative_status")]
    public string RepresentativeStatus { get; set; }

    [XmlElement("Representative_ContactPerson_Name")]
    public string RepresentativeContactPersonName { get; set; }

    [XmlElement("Representative_ContactPerson_phoneNumber")]
    public string RepresentativeContactPersonPhoneNumber { get; set; }

    [XmlElement("Representative_ContactPerson_eMail")]
    public string RepresentativeContactPersonEmail { get; set; }

    [XmlElement("ScenarioID")]
    public string ScenarioID { get; set; }

    [XmlElement("AcceptanceDateTime")]
    public string AcceptanceDateTime { get; set; }

    [XmlElement("RegistrationTimestamp")]
    public string RegistrationTimestamp { get; set; }

    [XmlElement("releaseDateUC")]
    public string ReleaseDateUC { get; set; }

    [XmlElement("DateLimit")]
    public string DateLimit { get; set; }

    [XmlElement("ControlNotificationDateTime")]
    public string ControlNotificationDateTime { get; set; }

    [XmlElement("WriteOffDate")]
    public string WriteOffDate { get; set; }

    [XmlElement("CancellationRequestDateTime")]
    public string CancellationRequestDateTime { get; set; }

    [XmlElement("CancellationRequestReason")]
    public string CancellationRequestReason { get; set; }

    [XmlElement("decisionDateAndTime")]
    public string DecisionDateAndTime { get; set; }

    [XmlElement("decision")]
    public string Decision { get; set; }

    [XmlElement("amendmentAcceptanceDateAndTime")]
    public string AmendmentAcceptanceDateAndTime { get; set; }

    [XmlElement("PrelodgedDateTime")]
    public string PrelodgedDateTime { get; set; }

    /// <summary>
    /// Each Urg_ field is an independent string, so a partly filled group is accepted without
    /// complaint.
    /// </summary>
    [XmlElement("Urg_TC11DeliveryDate")]
    public string UrgTC11DeliveryDate { get; set; }

    [XmlElement("Urg_EnquiryText")]
    public string UrgEnquiryText { get; set; }

    [XmlElement("Urg_CustomsOfficeOfDestinationActualRN")]
    public string UrgCustomsOfficeOfDestinationActualRN { get; set; }

    [XmlElement("Urg_ConsigneeActual_ID")]
    public string UrgConsigneeActualID { get; set; }

    [XmlElement("Urg_ConsigneeActual_name")]
    public string UrgConsigneeActualName { get; set; }

    [XmlElement("Urg_ConsigneeActual_status")]
    public string UrgConsigneeActualStatus { get; set; }

    [XmlElement("Urg_ConsigneeActual_streetAndNumber")]
    public string UrgConsigneeActualStreetAndNumber { get; set; }

    [XmlElement("Urg_ConsigneeActual_postcode")]
    public string UrgConsigneeActualPostcode { get; set; }

    [XmlElement("Urg_ConsigneeActual_city")]
    public string UrgConsigneeActualCity { get; set; }

    [XmlElement("Urg_ConsigneeActual_country")]
    public string UrgConsigneeActualCountry { get; set; }

    /// <summary>
    /// String properties left null are omitted from serialized output, while an empty string is
    /// written as an empty element, so null and "" produce different XML.
    /// </summary>
    [XmlElement("POST")]
    public string Post { get; set; }
}
