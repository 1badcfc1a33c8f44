/*
 * Settings object holding a gateway URL, an XSLT folder, and two pairs of authorization ID and
 * polling password, the second pair prefixed OU.
 */
using System.ComponentModel.Composition.Hosting;
using System.Xml.Serialization;

namespace Velvator.Shared
{
    public class GWParameters
    {
        public string GWURL { get; set; }
        public string CommunicationAuthorizationID { get; set; }
        public string PollingPassword { get; set; }
        public string OUCommunicationAuthorizationID { get; set; }
        public string OUPollingPassword { get; set; }
        public string XSLTFolder { get; set; }
    }
}
