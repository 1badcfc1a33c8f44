/*
 * Base for gateway exchange clients: keeps one static gateway service client that is rebuilt
 * whenever the signing certificate or configured gateway URL changes. Subclasses implement
 * ExchangeData, turn an NCTSMessage into an XmlDocument by serializing it and applying the
 * delivery XSLT, and report progress by publishing DataExchangeEvent. _eventAggregator must be set
 * before SendStatusInfo runs.
 */
namespace Velvator.ECCGW
{
	#region

	using System;
	using System.IO;
	using System.ServiceModel;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Xsl;
	using Velvator.ECCGW.ECCGateway;
	using Velvator.Model;
	using Velvator.Shared;
	using Microsoft.Practices.Prism.Events;
	using CommonServiceLocator;

	#endregion

	public abstract class ECCGWClientBase
	{
		/// <summary>
		/// Static, so every subclass instance shares one client.
		/// </summary>
		static ECCGateway.GatewayServiceClient _gwService;

		protected IEventAggregator _eventAggregator;


		public static ECCGateway.GatewayServiceClient GWService
		{
			// If the configured URL changes, the next read builds a fresh client with the new
			// address and current certificate.
			get
			{
				if (_gwService == null)
				{
					_gwService = InitializeGW();
				}
				else if(!Equals(_gwService.ClientCredentials.ClientCertificate.Certificate, XAdESSigner.Current.Certificate)||
                    _gwService.Endpoint.Address.Uri.ToString() != ApplicationContext.Current.GWParameters.GWURL)
				{
					_gwService = InitializeGW();
				}
				return _gwService;
			}
		}

		/// <summary>
		/// Uses the named endpoint configuration but replaces its address with the configured
		/// gateway URL.
		/// </summary>
		static ECCGateway.GatewayServiceClient InitializeGW()
		{
			var GWService = new ECCGateway.GatewayServiceClient(
				"BasicHttpsBinding_IGatewayService",
				ApplicationContext.Current.GWParameters.GWURL
				);


			GWService.ClientCredentials.ClientCertificate.Certificate = XAdESSigner.Current.Certificate;

			return GWService;
		}

		protected XmlDocument GenerateMessageXmlDoc(NCTSMessage message)
		{

			// Serializes with the model's own overrides, so element naming follows NCTSMessage
			// rather than defaults.
			var serializer = new XmlSerializer(typeof(NCTSMessage), NCTSMessage.GetSerializerOverrides());
			var ms = new MemoryStream();
			serializer.Serialize(ms, message);

			// Rewinds after writing; otherwise ReadToEnd would start at the end and return
			// nothing.
			ms.Position = 0;

			var sr = new StreamReader(ms);
			var messageText = sr.ReadToEnd();
			sr.Close();

			var messageXsl = TransformXml(messageText, ApplicationContext.Current.GWParameters.XSLTFolder + "/NCTSDelivery.xslt");

			var messageDoc = new XmlDocument();
			// No resolver, so loading fetches no external entities or DTDs.
			messageDoc.XmlResolver = null;
			messageDoc.LoadXml(messageXsl);
			return messageDoc;
		}


		protected string TransformXml(string xmlString, string xsltFileName)
		{
			var doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xmlString);

			var xslTransform = new XslCompiledTransform();
			xslTransform.Load(xsltFileName);

			var ms = new MemoryStream();
			xslTransform.Transform(doc, null, ms);

			ms.Position = 0;

			var sr = new StreamReader(ms);
			var strResult = sr.ReadToEnd();
			return strResult;
		}

		/// <summary>
		/// Optional values are copied only when supplied, leaving the argument defaults otherwise.
		/// </summary>
		protected void SendStatusInfo(string eventCode, string eventName, string eventMessage, int? messageID = null, string messageCode = null, object statusObject = null)
		{
			var args = new DataExchangeArgs();
			args.EventCode = eventCode;
			args.EventMessage = eventMessage;
			args.EventName = eventName;
			if (messageID.HasValue)
				args.MessageID = messageID ?? 0 ;
			if (messageCode != null)
				args.MessageCode = messageCode;
			if (statusObject != null)
				args.Parameters = statusObject;
			_eventAggregator.GetEvent<DataExchangeEvent>().Publish(args);
		}

		/// <summary>
		/// Each gateway client's exchange entry point.
		/// </summary>
		public abstract void ExchangeData();
	}
}
