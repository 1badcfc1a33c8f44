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
	[XmlType("AdditionalSupplyChainActor", Namespace = "")]
	public class AdditionalSupplyChainActor
	{
		/// <remarks/>
		[XmlElement("sequenceNumber", Namespace = "")]
		[Range(typeof(uint), "1", "99999")]
		public uint SequenceNumber { get; set; }
		/// <remarks/>
		[XmlElement("role", Namespace = "")]
		[MinLength(1)]
		[MaxLength(3)]
		[RegularExpression(@"[A-Za-z]{1,3}")]
		public string Role { get; set; }
		/// <remarks/>
		[XmlElement("identificationNumber", Namespace = "")]
		[MinLength(1)]
		[MaxLength(17)]
		public string IdentificationNumber { get; set; }
	}
}
