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
	[XmlType("Address", Namespace = "")]
	public class Address
	{
		/// <remarks/>
		[XmlElement("streetAndNumber", Namespace = "")]
		[MinLength(1)]
		[MaxLength(70)]
		public string StreetAndNumber { get; set; }
		/// <remarks/>
		[XmlElement("postcode", Namespace = "")]
		[MinLength(1)]
		[MaxLength(17)]
		public string Postcode { get; set; }
		/// <remarks/>
		[XmlElement("city", Namespace = "")]
		[MinLength(1)]
		[MaxLength(35)]
		public string City { get; set; }
		/// <remarks/>
		[XmlElement("country", Namespace = "")]
		[MinLength(2)]
		[MaxLength(2)]
		[RegularExpression(@"[A-Z]{2}")]
		public string Country { get; set; }
	}
}
