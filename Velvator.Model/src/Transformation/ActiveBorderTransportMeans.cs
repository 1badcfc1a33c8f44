using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Velvator.Model.Transformation
{
	/// <remarks/>
	[GeneratedCode("XmlSchemaClassGenerator", "2.0.210.0")]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType("ActiveBorderTransportMeans", Namespace = "")]
	public class ActiveBorderTransportMeans
	{
		/// <remarks/>
		[XmlElement("sequenceNumber", Namespace = "")]
		[Range(typeof(uint), "1", "99999")]
		public uint SequenceNumber { get; set; }
		/// <remarks/>
		[XmlElement("customsOfficeAtBorderReferenceNumber", Namespace = "")]
		[MinLength(8)]
		[MaxLength(8)]
		[RegularExpression(@"[A-Z]{2}[A-Z0-9]{6}")]
		public string CustomsOfficeAtBorderReferenceNumber { get; set; }
		/// <remarks/>
		[XmlElement("typeOfIdentification", Namespace = "")]
		[Range(typeof(byte), "10", "99")]
		public byte TypeOfIdentification { get; set; }
		/// <remarks/>
		[XmlElement("identificationNumber", Namespace = "")]
		[MinLength(1)]
		[MaxLength(35)]
		public string IdentificationNumber { get; set; }
		/// <remarks/>
		[XmlElement("nationality", Namespace = "")]
		[MinLength(2)]
		[MaxLength(2)]
		[RegularExpression(@"[A-Z]{2}")]
		public string Nationality { get; set; }
		/// <remarks/>
		[XmlElement("conveyanceReferenceNumber", Namespace = "")]
		[MinLength(1)]
		[MaxLength(17)]
		[RegularExpression(@"[ -~]{1,17}")]
		public string ConveyanceReferenceNumber { get; set; }
	}
}
