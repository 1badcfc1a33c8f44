/*
 * Maps one XML record with root TCDConsignment_ActiveBorder to properties through XmlSerializer.
 * The root name keeps an underscore that the class name drops. ConsignmentID is the string that
 * ties it to a consignment record's ID. SequenceNumber is the only int, so it must hold a whole
 * number when read and is written as 0 if unset.
 */
using System.Xml.Serialization;

[XmlRoot(ElementName = "TCDConsignment_ActiveBorder")]
public class TCDConsignmentActiveBorder
{

    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    [XmlElement("ConsignmentID")]
    public string ConsignmentID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("customsOfficeAtBorderReferenceNumber")]
    public string CustomsOfficeAtBorderReferenceNumber { get; set; }

    [XmlElement("typeOfIdentification")]
    public string TypeOfIdentification { get; set; }

    [XmlElement("identificationNumber")]
    public string IdentificationNumber { get; set; }

    [XmlElement("nationality")]
    public string Nationality { get; set; }

    [XmlElement("conveyanceReferenceNumber")]
    public string ConveyanceReferenceNumber { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}
