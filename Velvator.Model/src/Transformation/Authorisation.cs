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
	[XmlType("Authorisation", Namespace = "")]
	public class Authorisation
	{
		/// <remarks/>
		[XmlElement("sequenceNumber", Namespace = "")]
		[Range(typeof(uint), "1", "99999")]
		public uint SequenceNumber { get; set; }
		/// <remarks/>
		[XmlElement("type", Namespace = "")]
		[MinLength(1)]
		[MaxLength(4)]
		public string Type { get; set; }
		/// <remarks/>
		[XmlElement("referenceNumber", Namespace = "")]
		[MinLength(1)]
		[MaxLength(35)]
		public string ReferenceNumber { get; set; }
	}
}
