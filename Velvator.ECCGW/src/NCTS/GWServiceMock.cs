/*
 * Answers the four gateway calls with fixed XML read from files on disk. Poll loads one file,
 * Deliver another, and Confirm and Send both load the same third file.
 */
using System.Xml;

namespace Velvator.NCTS
{
    public class GWServiceMock
    {
        public string Poll()
        {
            XmlDocument xmlMessages = new XmlDocument();
            xmlMessages.Load(@"D:/Documents/Visual Studio 2010/Projects/VelvatorCP/Velvator.NCTS.Service.Module/TestMessages/MessageIdentifiers.xml");
            return xmlMessages.InnerXml;
        }

        /// <summary>
        /// The envelope argument is ignored. Each call reloads its file, so edits to the file show
        /// on the next call, and a missing or malformed file throws from Load.
        /// </summary>
        public string Deliver(string envelope)
        {
            XmlDocument xmlMessages = new XmlDocument();
            xmlMessages.Load(@"D:/Documents/Visual Studio 2010/Projects/VelvatorCP/Velvator.NCTS.Service.Module/TestMessages/ECC.xml");
            return xmlMessages.InnerXml;
        }

        public string Confirm(string envelope)
        {
            XmlDocument xmlMessages = new XmlDocument();
            xmlMessages.Load(@"D:/Documents/Visual Studio 2010/Projects/VelvatorCP/Velvator.NCTS.Service.Module/TestMessages/ACK.xml");
            return xmlMessages.InnerXml;
        }

        public string Send(string envelope)
        {
            XmlDocument xmlMessages = new XmlDocument();
            xmlMessages.Load(@"D:/Documents/Visual Studio 2010/Projects/VelvatorCP/Velvator.NCTS.Service.Module/TestMessages/ACK.xml");
            return xmlMessages.InnerXml;
        }
    }
}
