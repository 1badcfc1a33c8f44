/*
 * Maps the TCD_GuaranteeReference record, which has no ID of its own and points to a guarantee
 * through the TCDGuaranteeID string. AmountToBeCovered and Currency are strings passed through
 * verbatim, and SequenceNumber is the only int.
 */
using System.Xml.Serialization;

[XmlRoot(ElementName = "TCD_GuaranteeReference")]
public class TCDGuaranteeReference
{

    [XmlElement("APPEND")]
    public string Append { get; set; }

    [XmlElement("TCDGuaranteeID")]
    public string TCDGuaranteeID { get; set; }

    [XmlElement("sequenceNumber")]
    public int SequenceNumber { get; set; }

    [XmlElement("GRN")]
    public string GRN { get; set; }

    [XmlElement("accessCode")]
    public string AccessCode { get; set; }

    [XmlElement("amountToBeCovered")]
    public string AmountToBeCovered { get; set; }

    [XmlElement("currency")]
    public string Currency { get; set; }

    [XmlElement("POST")]
    public string Post { get; set; }
}
