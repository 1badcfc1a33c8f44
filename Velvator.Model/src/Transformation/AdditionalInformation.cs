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
	[XmlType("AdditionalInformation", Namespace = "")]
	public class AdditionalInformation
	{
		/// <remarks/>
		[XmlElement("sequenceNumber", Namespace = "")]
		[Range(typeof(uint), "1", "99999")]
		public uint SequenceNumber { get; set; }
		/// <remarks/>
		[XmlElement("code", Namespace = "")]
		[MinLength(5)]
		[MaxLength(5)]
		public string Code { get; set; }
		/// <remarks/>
		[XmlElement("text", Namespace = "")]
		[MinLength(1)]
		[MaxLength(512)]
		public string Text { get; set; }
	}
}
