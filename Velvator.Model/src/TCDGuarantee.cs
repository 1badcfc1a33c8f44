/*
 * Maps the TCD_Guarantee XML record, which TcdID links by string to a parent record.
 * SequenceNumber and GuaranteeType are both ints, so either one left empty in the XML stops
 * deserialization.
 */
using System.Xml.Serialization;

[XmlRoot(ElementName = "TCD_Guarantee")]
public class TCDGuarantee
{

    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    [XmlElement("TcdID")]
    public string TcdID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("guaranteeType")]
    public int GuaranteeType { get; set; }

    [XmlElement("otherGuaranteeReference")]
    public string OtherGuaranteeReference { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}
