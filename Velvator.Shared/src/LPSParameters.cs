/*
 * Settings object that holds a single service URL string.
 */
using System.Xml.Serialization;

namespace Velvator.Shared
{
    public class LPSParameters
    {
        public string ServiceURL { get; set; }
    }
}
