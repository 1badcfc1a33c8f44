/*
 * Maps a flat XML document onto classes for XmlSerializer. SoftDesignTCD is the root, and each of
 * its lists collects every sibling element of one name found directly under that root, with no
 * wrapper element in between. Records do not nest inside their parents; each refers to its parent
 * through a string key, such as TCDItemID or ConsignmentID, that is compared against the parent's
 * ID, so callers join the lists themselves. Every record class other than the root also carries
 * APPEND and POST elements, kept as plain strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Velvator.Model;

/// <summary>
/// The XmlRoot name is used only when a TCDItem is serialized on its own; inside SoftDesignTCD the
/// XmlElement name on the Items property decides the element name.
/// </summary>
[XmlRoot(ElementName = "TCDItem")]
public class TCDItem
{
    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    /// <summary>
    /// Links the item to a house consignment record by that record's ID, as a string; nothing here
    /// checks that such a record exists.
    /// </summary>
    [XmlElement("HouseConsignmentID")]
    public string HouseConsignmentID { get; set; }

    /// <summary>
    /// XmlSerializer parses int elements itself, so an empty element or non-integer text makes
    /// Deserialize throw InvalidOperationException, while a missing element leaves the value at 0.
    /// </summary>
    [XmlElement("goodsItemNumber")]
    public int GoodsItemNumber { get; set; }

    [XmlElement("declarationGoodsItemNumber")]
    public int DeclarationGoodsItemNumber { get; set; }

    [XmlElement("declarationType")]
    public string DeclarationType { get; set; }

    [XmlElement("countryOfDispatch")]
    public string CountryOfDispatch { get; set; }

    [XmlElement("countryOfDestination")]
    public string CountryOfDestination { get; set; }

    [XmlElement("referenceNumberUCR")]
    public string ReferenceNumberUCR { get; set; }

    /// <summary>
    /// Prices, masses and quantities are kept as strings, so text such as an empty value or a comma
    /// decimal reads without error and callers must parse it themselves.
    /// </summary>
    [XmlElement("itemPriceEUR")]
    public string ItemPriceEUR { get; set; }

    /// <summary>
    /// Element names are matched exactly and case-sensitively, so Consignee_name fills
    /// ConsigneeName but consignee_name would be skipped as an unknown element.
    /// </summary>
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

    [XmlElement("descriptionOfGoods")]
    public string DescriptionOfGoods { get; set; }

    [XmlElement("cusCode")]
    public string CusCode { get; set; }

    [XmlElement("harmonizedSystemSubHeadingCode")]
    public string HarmonizedSystemSubHeadingCode { get; set; }

    [XmlElement("combinedNomenclatureCode")]
    public string CombinedNomenclatureCode { get; set; }

    [XmlElement("nacionalCode1")]
    public string NacionalCode1 { get; set; }

    [XmlElement("nacionalCode2")]
    public string NacionalCode2 { get; set; }

    [XmlElement("exciseGoodsQuantity")]
    public string ExciseGoodsQuantity { get; set; }

    [XmlElement("measurementUnitAndQualifier")]
    public string MeasurementUnitAndQualifier { get; set; }

    [XmlElement("grossMass")]
    public string GrossMass { get; set; }

    [XmlElement("netMass")]
    public string NetMass { get; set; }

    [XmlElement("supplementaryUnits")]
    public string SupplementaryUnits { get; set; }

    [XmlElement("methodOfPayment")]
    public string MethodOfPayment { get; set; }

    [XmlElement("CenaRobe")]
    public string CenaRobe { get; set; }

    [XmlElement("Kurs")]
    public string Kurs { get; set; }

    [XmlElement("Valuta")]
    public string Valuta { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}

[XmlRoot(ElementName = "TCDItem_Packaging")]
public class TCDItemPackaging
{
    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    /// <summary>
    /// Holds the ID of the parent TCDItem; the link exists only as matching strings between two
    /// lists of the root.
    /// </summary>
    [XmlElement("TCDItemID")]
    public string TCDItemID { get; set; }

    /// <summary>
    /// XmlSerializer does not sort by sequenceNumber; list order is the order of the elements in
    /// the document.
    /// </summary>
    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("typeOfPackages")]
    public string TypeOfPackages { get; set; }

    /// <summary>
    /// An int here but a string in TCDItemPreviousDocument, so an empty numberOfPackages fails
    /// deserialization in this record yet is accepted there.
    /// </summary>
    [XmlElement("numberOfPackages")]
    public int NumberOfPackages { get; set; }

    [XmlElement("shippingMarks")]
    public string ShippingMarks { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}

[XmlRoot(ElementName = "TCDItem_PreviousDocument")]
public class TCDItemPreviousDocument
{
    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    [XmlElement("TCDItemID")]
    public string TCDItemID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("type")]
    public string Type { get; set; }

    [XmlElement("referenceNumber")]
    public string ReferenceNumber { get; set; }

    [XmlElement("goodsItemNumber")]
    public string GoodsItemNumber { get; set; }

    [XmlElement("typeOfPackages")]
    public string TypeOfPackages { get; set; }

    [XmlElement("numberOfPackages")]
    public string NumberOfPackages { get; set; }

    [XmlElement("measurementUnitAndQualifier")]
    public string MeasurementUnitAndQualifier { get; set; }

    [XmlElement("quantity")]
    public string Quantity { get; set; }

    [XmlElement("complementOfInformation")]
    public string ComplementOfInformation { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}

[XmlRoot(ElementName = "TCDItem_SupportDocument")]
public class TCDItemSupportDocument
{
    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    [XmlElement("TCDItemID")]
    public string TCDItemID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("type")]
    public string Type { get; set; }

    [XmlElement("referenceNumber")]
    public string ReferenceNumber { get; set; }

    [XmlElement("documentLineItemNumber")]
    public string DocumentLineItemNumber { get; set; }

    [XmlElement("complementOfInformation")]
    public string ComplementOfInformation { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}

[XmlRoot(ElementName = "TCDConsignment_CountryOfRouting")]
public class TCDConsignmentCountryOfRouting
{
    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    /// <summary>
    /// Points to a consignment by its ID string, the same way item sub-records point to an item.
    /// </summary>
    [XmlElement("ConsignmentID")]
    public string ConsignmentID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("country")]
    public string Country { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}

[XmlRoot(ElementName = "TCD_COfTransitDeclared")]
public class TCDCOfTransitDeclared
{
    [XmlElement("APPEND")]
    public string Append { get; set; }

    /// <summary>
    /// Has no ID element of its own and is tied to the declaration only through TcdID.
    /// </summary>
    [XmlElement("TcdID")]
    public string TcdID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("referenceNumber")]
    public string ReferenceNumber { get; set; }

    [XmlElement("arrivalDateAndTimeEstimated")]
    public string ArrivalDateAndTimeEstimated { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}

/// <summary>
/// With IsNullable set, serializing a null root writes the element with xsi:nil="true".
/// </summary>
[XmlRoot(ElementName = "SoftDesign_TCD", DataType = "string", IsNullable = true)]
public class SoftDesignTCD
{
    [XmlElement("TCD")]
    public TCD TCD { get; set; }

    /// <summary>
    /// Each entry is written as a repeated TCD_Guarantee element directly under the root; a null or
    /// empty list writes nothing.
    /// </summary>
    [XmlElement("TCD_Guarantee")]
    public List<TCDGuarantee> Guarantees { get; set; }

    [XmlElement("TCD_GuaranteeReference")]
    public List<TCDGuaranteeReference> GuaranteeReferences { get; set; }

    [XmlElement("TCDConsignment")]
    public List<TCDConsignment> Consignments { get; set; }

    [XmlElement("TCDConsignment_ActiveBorder")]
    public List<TCDConsignmentActiveBorder> ConsignmentActiveBorders { get; set; }

    [XmlElement("TCDConsignment_DepartureTransportMeans")]
    public List<TCDConsignmentDepartureTransportMeans> DepartureTransportMeans { get; set; }

    [XmlElement("TCDHouseConsignment")]
    public List<TCDHouseConsignment> HouseConsignments { get; set; }

    /// <summary>
    /// Holds the items of every house consignment in one list, so callers filter by
    /// HouseConsignmentID to find one consignment's items.
    /// </summary>
    [XmlElement("TCDItem")]
    public List<TCDItem> Items { get; set; }

    [XmlElement("TCDItem_Packaging")]
    public List<TCDItemPackaging> ItemPackagings { get; set; }

    [XmlElement("TCDItem_PreviousDocument")]
    public List<TCDItemPreviousDocument> ItemPreviousDocuments { get; set; }

    [XmlElement("TCDItem_SupportDocument")]
    public List<TCDItemSupportDocument> ItemSupportDocuments { get; set; }

    [XmlElement("TCDConsignment_CountryOfRouting")]
    public List<TCDConsignmentCountryOfRouting> CountryOfRoutings { get; set; }

    [XmlElement("TCD_COfTransitDeclared")]
    public List<TCDCOfTransitDeclared> COfTransitDeclared { get; set; }
}
