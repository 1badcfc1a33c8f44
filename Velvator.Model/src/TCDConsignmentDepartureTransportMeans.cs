/*
 * Follows the same pattern as the active border record, under root
 * TCDConsignment_DepartureTransportMeans. It has string fields plus an int SequenceNumber and is
 * linked to a consignment only through the ConsignmentID string.
 */
using System.Xml.Serialization;

[XmlRoot(ElementName = "TCDConsignment_DepartureTransportMeans")]
public class TCDConsignmentDepartureTransportMeans
{

    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("ID")]
    public string ID { get; set; }

    [XmlElement("ConsignmentID")]
    public string ConsignmentID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("typeOfIdentification")]
    public string TypeOfIdentification { get; set; }

    [XmlElement("identificationNumber")]
    public string IdentificationNumber { get; set; }

    [XmlElement("nationality")]
    public string Nationality { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}
