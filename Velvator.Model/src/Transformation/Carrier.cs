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
	[XmlType("Carrier", Namespace = "")]
	public class Carrier
	{
		/// <remarks/>
		[XmlElement("identificationNumber", Namespace = "")]
		[MinLength(1)]
		[MaxLength(17)]
		public string IdentificationNumber { get; set; }
		/// <remarks/>
		[XmlElement("ContactPerson", Namespace = "")]
		public ContactPerson ContactPerson { get; set; }
	}
}
