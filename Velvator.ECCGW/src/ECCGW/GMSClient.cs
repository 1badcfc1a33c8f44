/*
 * Runs one data exchange with the customs gateway for the "GMS" domain. It publishes a START
 * event, sends the pending ND026A and ND034A requests, polls for the list of waiting incoming
 * messages, fetches each of them, and then publishes an END event. Each outgoing envelope gets its
 * Data section from the linked request, which is XML-serialized and run through an XSLT, and it is
 * signed before it is sent. Every gateway reply goes through ProcessResponseMessage, which
 * dispatches on ResponseType: an ACK marks the sent message confirmed, an identifier list triggers
 * DELIVER calls, and an ECC payload updates request status, is stored and is answered with a
 * CONFIRM. The _repository field is created by ExchangeData and used by all later steps, so
 * ExchangeData must run before any of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;

namespace Velvator.ECCGW
{
    /// <summary>
    /// Gateway client for the GMS domain; one call to ExchangeData performs the whole
    /// send-then-receive cycle.
    /// </summary>
    public class GMSClient : ECCGWClientBase
    {
        /// <summary>
        /// Message store shared by every step of one cycle. It stays null until ExchangeData
        /// creates it, and each new cycle replaces it with a fresh instance.
        /// </summary>
        NCTSMessageRepository _repository = null;

        /// <summary>
        /// Resolves the event aggregator through the service locator, so IEventAggregator must be
        /// registered before this client is constructed.
        /// </summary>
        public GMSClient()
        {
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        /// <summary>
        /// The order is fixed: the START event, a fresh repository, sends, receives, then the END
        /// event. Per-message failures are caught and reported further down, so one bad message
        /// does not stop the rest of the cycle.
        /// </summary>
        public override void ExchangeData()
        {
            _eventAggregator.GetEvent<DataExchangeEvent>().Publish(
                   new DataExchangeArgs()
                   {
                       EventCode = "START",
                       EventMessage = "Početak razmene podataka između trejdera i carine.",
                       EventName = "Početak razmene"
                   });

            // A new repository for this cycle; all send, deliver and confirm steps below read and
            // save through it.
            _repository = new NCTSMessageRepository();

            // Outgoing requests are sent before polling for incoming messages.
            SendData();
            ReceiveData();

            _eventAggregator.GetEvent<DataExchangeEvent>().Publish(
                   new DataExchangeArgs()
                   {
                       EventCode = "END",
                       EventMessage = "Kraj razmene podataka između trejdera i carine.",
                       EventName = "Kraj razmene"
                   });
        }

        /// <summary>
        /// Receiving consists only of the poll; delivery, storage and confirmation of each listed
        /// message follow from GetMessageList.
        /// </summary>
        void ReceiveData()
        {
            GetMessageList();
        }

        #region Send ND026 and ND034

        void SendData()
        {
            // Both texts get the current local time appended in dd.MM.yyyy HH:mm:ss form, e.g.
            // "05.03.2024 14:07:09".
            SendStatusInfo("SendingData",
                  "Otpočelo je slanje podataka ka carini." + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"),
                  "Slanje podataka " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
            SendGuarantees();
        }

        void SendGuarantees()
        {
            SendStatusInfo("SendingDeclarations",
                 "Slanje - garancije.",
                 "Slanje - garancije");

            // Access-code requests are sent before guarantee queries.
            SendAccessCodeRequests();
            SendGuaranteeQueryRequests();
        }

        void SendAccessCodeRequests()
        {
            // Selects queued ND026A requests: status 0, source "01", operation SEND. An ACK later
            // sets a message to status 1 in ConfirmMessageStatus, so it drops out of this query.
            // Messages that got a NAK or failed to send stay at 0 and are picked up again in the
            // next cycle.
            List<NCTSMessage> messages = _repository.All.Where(
                m => m.MessageStatus == 0 &&
                   m.MessageSource == "01" &&
                   m.MessageType == "ND026A" &&
                   m.OperationType == "SEND").ToList();


            // The outgoing list is reported only when at least one message is queued.
            if (messages.Count > 0)
            {
                // Builds one status row per queued message for the UI report. It is a snapshot and
                // is not written back to the store.
                List<NCTSMessageDataExchangeStatus> msglist = messages.Select(m =>
                    new NCTSMessageDataExchangeStatus()
                    {
                        MessageID = m.MessageID,
                        MessageStatus = 0,
                        MessageType = m.MessageType,
                        Domain = m.Domain,
                        UniqueID = m.UniqueID.ToString(),
                        OperationType = m.OperationType,
                        Description = "Garancije - pristupni kodovi"
                    }).ToList();

                SendStatusInfo("OutgoingMessageList", "Kreiranje liste zahteva za slanje (" + msglist.Count.ToString() + ")", "Kreiranje liste zahteva za slanje", statusObject: msglist);
            }

            // Each message is sent on its own; SendGuaranteeAccessCodesMessage catches its own
            // exceptions, so one failure does not stop the loop.
            foreach (NCTSMessage msg in messages)
            {
                SendGuaranteeAccessCodesMessage(msg.MessageID);
            }
        }

        /// <summary>
        /// Builds, sends and handles the reply for one ND026A message. Any exception from these
        /// steps is reported as an Error tagged with the message ID and then swallowed. The message
        /// status is left unchanged, so the message is retried next cycle.
        /// </summary>
        private void SendGuaranteeAccessCodesMessage(int messageID)
        {
            SendStatusInfo("SendingMessage", "Slanje poruke.", "Slanje poruke", messageID);
            try
            {
                string sendMessage = CreateGuaranteeAccessCodesMessage(messageID);

                // The reply is returned synchronously as an XML string.
                string response = GWService.Send(sendMessage);

                SendStatusInfo("ProcessingResponse", "Obrada odgovora.", "Obrada odgovora za poslatu poruku.", messageID);

                // The signed outgoing XML is passed along so that, on an ACK, ConfirmMessageStatus
                // can store it as the message's data.
                ProcessResponseMessage(response, sendMessage);
            }
            catch (Exception e)
            {
                SendStatusInfo("Error", "Greška kod slanja poruke.", "Greška", messageID, statusObject: e.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Loads the message with its related data, builds the envelope, fills its Data element
        /// with the ND026A payload, and signs it last. Signing last means the signature is computed
        /// over the completed data section.
        /// </summary>
        private string CreateGuaranteeAccessCodesMessage(int messageID)
        {
            SendStatusInfo("CreatingSendMessage", "Kreiranje poruke ND026A.", "Kreiranje poruke za slanje pristupnih kodova garancije.", messageID);

            try
            {
                NCTSMessage message = _repository.GetMessageFull(messageID);
                XmlDocument doc = GenerateMessageXmlDoc(message);

                // ND026 range
                SendStatusInfo("CreatingSendMessage", "Upisivanje podataka ND026A.", "Generisanje podatkovanog dela poruke na osnovu zahteva.", messageID);
                // A message with no ACRequestID looks up the request by an empty string.
                AppendMessageND026(message.ACRequestID ?? "", doc);

                SendStatusInfo("CreatingSendMessage", "Potpisivanje poruke ND026A.", "Potpisivanje koverte sa kvalifikovanim elektronskim potpisom.", messageID);
                XAdESSigner.Current.Sign(doc);

                return doc.InnerXml;
            }
            catch (Exception e)
            {
                // Rethrown to SendGuaranteeAccessCodesMessage, where it is reported as an Error.
                throw e;
            }
        }

        /// <summary>
        /// Turns the stored access-code request into the envelope's data section. The request is
        /// loaded in its own short-lived repository, serialized with the type's serializer
        /// overrides, and transformed by ND026A.xslt from the configured XSLT folder.
        /// </summary>
        void AppendMessageND026(string requestID, XmlDocument signedMessage)
        {
            GMSACRequest request = null;
            using (ACRequestRepository repo = new ACRequestRepository())
            {
                request = repo.GetACRequestFull(requestID);
            }

            // The request is serialized into memory so the resulting XML can be read back as a
            // string.
            MemoryStream ms = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(GMSACRequest), GMSACRequest.GetSerializerOverrides());
            xs.Serialize(ms, request);

            // Rewinds after serialization; without this the reader would start at the end of the
            // stream and ReadToEnd would return an empty string.
            ms.Position = 0;

            StreamReader sr = new StreamReader(ms);
            string xmlInner = sr.ReadToEnd();
            sr.Close();

            // The stylesheet path is the configured folder plus "/ND026A.xslt".
            string xml = TransformXml(xmlInner, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND026A.xslt");

            // Replaces the contents of the first element named Data. If the envelope has no Data
            // element, the indexer returns null and this line throws.
            signedMessage.GetElementsByTagName("Data")[0].InnerXml = xml;
        }

        void SendGuaranteeQueryRequests()
        {
            // Selects queued ND034A requests with the same status, source and operation rules as
            // the ND026A query.
            List<NCTSMessage> messages = _repository.All.Where(
                m => m.MessageStatus == 0 &&
                    m.MessageSource == "01" &&
                    m.MessageType == "ND034A" &&
                    m.OperationType == "SEND").ToList();

            // As with access codes, the list is reported only when it is non-empty.
            if (messages.Count > 0)
            {
                List<NCTSMessageDataExchangeStatus> msglist = messages.Select(m =>
                    new NCTSMessageDataExchangeStatus()
                    {
                        MessageID = m.MessageID,
                        MessageStatus = 0,
                        MessageType = m.MessageType,
                        Domain = m.Domain,
                        UniqueID = m.UniqueID.ToString(),
                        OperationType = m.OperationType,
                        Description = "Garancije - upit u stanje"
                    }).ToList();

                SendStatusInfo("OutgoingMessageList", "Kreiranje upita za slanje (" + msglist.Count.ToString() + ")", "Kreiranje upita za slanje", statusObject: msglist);
            }
            foreach (NCTSMessage msg in messages)
            {
                SendGuaranteeGQueryRequestMessage(msg.MessageID);
            }
        }

        /// <summary>
        /// Same build, send and reply handling as SendGuaranteeAccessCodesMessage, but for ND034A
        /// guarantee queries; failures are reported and swallowed.
        /// </summary>
        private void SendGuaranteeGQueryRequestMessage(int messageID)
        {
            SendStatusInfo("SendingMessage", "Slanje poruke.", "Slanje poruke", messageID);
            try
            {
                string sendMessage = CreateGuaranteeQueryMessage(messageID);

                string response = GWService.Send(sendMessage);

                SendStatusInfo("ProcessingResponse", "Obrada odgovora.", "Obrada odgovora za poslatu poruku.", messageID);

                ProcessResponseMessage(response, sendMessage);
            }
            catch (Exception e)
            {
                SendStatusInfo("Error", "Greška kod slanja poruke.", "Greška", messageID, statusObject: e.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Same steps as CreateGuaranteeAccessCodesMessage, with the data section taken from the
        /// guarantee-query request linked through GQRequestID.
        /// </summary>
        private string CreateGuaranteeQueryMessage(int messageID)
        {
            SendStatusInfo("CreatingSendMessage", "Kreiranje poruke ND034A.", "Kreiranje poruke za slanje upita u garancije.", messageID);

            try
            {
                NCTSMessage message = _repository.GetMessageFull(messageID);
                XmlDocument doc = GenerateMessageXmlDoc(message);

                // ND034 range
                SendStatusInfo("CreatingSendMessage", "Upisivanje podataka ND034A.", "Generisanje podatkovanog dela poruke na osnovu zahteva.", messageID);
                AppendMessageND034(message.GQRequestID ?? "", doc);

                SendStatusInfo("CreatingSendMessage", "Potpisivanje poruke ND034A.", "Potpisivanje koverte sa kvalifikovanim elektronskim potpisom.", messageID);
                XAdESSigner.Current.Sign(doc);

                return doc.InnerXml;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Serializes the guarantee-query request and transforms it with ND034A.xslt into the first
        /// Data element, in the same way as AppendMessageND026.
        /// </summary>
        void AppendMessageND034(string requestID, XmlDocument signedMessage)
        {
            GMSGQueryRequest request = null;
            using (GQRequestRepository repo = new GQRequestRepository())
            {
                request = repo.GetGQRequestFull(requestID);
            }

            MemoryStream ms = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(GMSGQueryRequest), GMSGQueryRequest.GetSerializerOverrides());
            xs.Serialize(ms, request);

            ms.Position = 0;

            StreamReader sr = new StreamReader(ms);
            string xmlInner = sr.ReadToEnd();
            sr.Close();

            string xml = TransformXml(xmlInner, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND034A.xslt");

            signedMessage.GetElementsByTagName("Data")[0].InnerXml = xml;
        }

        #endregion

        #region Deliver

        /// <summary>
        /// Polls the gateway for waiting GMS messages using the configured communication
        /// authorization ID and polling password. Any failure in the poll or the list handling is
        /// reported and swallowed, so ExchangeData still reaches its END event.
        /// </summary>
        private void GetMessageList()
        {
            try
            {
                SendStatusInfo("IncomingMessageList", "Preuzimanje liste poruka.", "Preuzimanje liste poruka sa servera.");

                string response = GWService.Poll(ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                    "GMS", ApplicationContext.Current.GWParameters.PollingPassword);

                ProcessMessageList(response);

            }
            catch (Exception e)
            {
                SendStatusInfo("Error", "Greška kod pollinga poruka.", "Greška", statusObject: e.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Handles a poll reply. If the first Result element is "NAK", an error report is built
        /// from the Acknowledgement element; otherwise every MessageIdentifier in the reply is
        /// fetched in turn. A NAK with no Acknowledgement element throws here.
        /// </summary>
        private void ProcessMessageList(string listresponse)
        {
            XDocument doc = XDocument.Parse(listresponse);

            // A reply with no Result element, or with any value other than "NAK", is treated as a
            // message list.
            if (doc.Descendants("Result").FirstOrDefault() != null &&
                doc.Descendants("Result").FirstOrDefault().Value == "NAK")
            {
                XElement ack = doc.Descendants("Acknowledgement").FirstOrDefault();

                // Only the error fields that are present are added. For example, errCode "12" and
                // ErrorDescription "x" give " (X) Kod: 12\r\n (X) Opis: x".
                string errmessage = ack.Element("errCode") != null ? " (X) Kod: " + ack.Element("errCode").Value.ToString() : "";
                errmessage += ack.Element("ErrorType") != null ? "\r\n (X) Tip greške: " + ack.Element("ErrorType").Value.ToString() : "";
                errmessage += ack.Element("ErrorDescription") != null ? "\r\n (X) Opis: " + ack.Element("ErrorDescription").Value.ToString() : "";
                errmessage += ack.Element("ErrorData") != null ? "\r\n (X) Podaci: " + ack.Element("ErrorData").Value.ToString() : "";

                SendStatusInfo("Error", "NAK (Preuzimanje liste poruka)." + "\r\n" + errmessage,
                    "Negativan odgovor za preuzimanje polling liste.", statusObject: "");
            }
            else
            {
                // Collects every MessageIdentifier anywhere in the reply; an empty list fetches
                // nothing.
                List<string> msgList = doc.Descendants("MessageIdentifier").Select(m => m.Value.ToString()).ToList();

                SendStatusInfo("IncomingMessageListProcessing", "Obrada liste poruka.",
                    "Obrada liste poruka sa servera.", statusObject: msgList);

                // Each identifier is fetched separately; GetMessage catches its own exceptions, so
                // one failing fetch does not stop the others.
                foreach (string messageIdentifier in msgList)
                {
                    GetMessage(messageIdentifier);
                }
            }
        }

        /// <summary>
        /// Builds and sends a DELIVER request for one identifier, then hands the reply to
        /// ProcessResponseMessage. Exceptions from building, sending, processing or the follow-up
        /// CONFIRM all end up here and are reported without rethrowing.
        /// </summary>
        private void GetMessage(string messageIdentifier)
        {
            string deliverMessage, response;

            try
            {
                SendStatusInfo("CreatingDeliverMessage", "Kreiranje DELIVER poruke (" + messageIdentifier + ").",
                    "Kreiranje DELIVER poruke za preuzimanje podataka sa servera.",
                    statusObject: messageIdentifier);

                deliverMessage = CreateDeliverMessage(messageIdentifier);

                SendStatusInfo("SendingDeliverMessage", "Slanje DELIVER poruke (" + messageIdentifier + ").",
                    "Slanje DELIVER poruke za preuzimanje podataka sa servera.",
                    statusObject: messageIdentifier);

                response = GWService.Deliver(deliverMessage);

                ProcessResponseMessage(response, deliverMessage);
            }
            catch (Exception e)
            {
                SendStatusInfo("Error", "Greška kod preuzimanja poruke.", "Greška",
                    statusObject: e.GetInnerExceptionMessage());
            }

        }

        /// <summary>
        /// Reuses the stored ADM001 DELIVER record for this identifier if one exists; otherwise it
        /// creates and saves one, so repeated polls for the same identifier do not add duplicate
        /// DELIVER rows. The record is then serialized, transformed with NCTSDelivery.xslt, given a
        /// MessageIdentifier element and signed.
        /// </summary>
        private string CreateDeliverMessage(string messageIdentifier)
        {
            NCTSMessage message = _repository.GetMessageForMessageIdentifier(messageIdentifier, "ADM001", "DELIVER");
            if (message == null)
            {
                // Create Message 
                message = _repository.CreateNCTSMessage();
                message.OperationType = "DELIVER";
                message.UniqueID = Guid.NewGuid();
                message.Version = "1.0";
                message.Domain = "GMS";
                message.MessageType = "ADM001";
                message.MessageStatus = 0;
                message.EmpID = ApplicationContext.Current.User.EmpID;
                // Guid.Parse throws FormatException if the gateway identifier is not a GUID;
                // GetMessage catches and reports it.
                message.MessageIdentifier = Guid.Parse(messageIdentifier);
                message.MessageSource = "01";
                // The new DELIVER record has one participant: this client's communication
                // authorization, the company TIN and a fresh ScenarioID.
                message.MessageParticipants.Add(new MessageParticipant()
                {
                    CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID,
                    OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN,
                    ScenarioID = Guid.NewGuid(),
                    AppID = "",
                    AppVersion = ""
                });

                // Persists the new record, so a later call for the same identifier finds it
                // instead of creating another.
                _repository.Save();
            }


            SendStatusInfo("CreatedDeliverMessage", "Kreirana poruka.", "Kreirana je DELIVER poruka.",
                statusObject: new NCTSMessageDataExchangeStatus()
                {
                    MessageID = message.MessageID,
                    MessageStatus = 0,
                    MessageType = message.MessageType,
                    Domain = message.Domain,
                    UniqueID = message.UniqueID.ToString(),
                    OperationType = message.OperationType,
                    Description = "DELIVER poruka"
                });


            // The same serialize-and-rewind steps as AppendMessageND026, here applied to the
            // message record itself.
            MemoryStream ms = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(NCTSMessage), NCTSMessage.GetSerializerOverrides());
            xs.Serialize(ms, message);

            ms.Position = 0;

            StreamReader sr = new StreamReader(ms);
            string xmlInner = sr.ReadToEnd();
            sr.Close();

            // The delivery stylesheet produces the full envelope, not just a data section.
            string xml = TransformXml(xmlInner, ApplicationContext.Current.GWParameters.XSLTFolder + "/NCTSDelivery.xslt");

            // Add messageIdentifierElement
            XmlDocument doc = new XmlDocument();
            // Loaded into an XmlDocument so an element can be appended and the document signed.
            doc.LoadXml(xml);

            // Create MessageIdentifier
            XmlElement msgid = doc.CreateElement("MessageIdentifier");
            msgid.InnerText = messageIdentifier;

            // The identifier is appended as the last child of the first Data element; signing
            // follows, so it is covered by the signature.
            doc.GetElementsByTagName("Data")[0].AppendChild(msgid);

            // Sign doc
            XAdESSigner.Current.Sign(doc);

            return doc.InnerXml;
        }

        #endregion

        #region Process response

        /// <summary>
        /// Dispatches a gateway reply by its first ResponseType element. Both spellings of
        /// Acknowledgement are accepted, and any other type is ignored. A reply without
        /// ResponseType throws, which the calling send or deliver method reports.
        /// </summary>
        private void ProcessResponseMessage(string response, string sentMessage)
        {
            XDocument doc = XDocument.Parse(response);
            string responseType = doc.Descendants("ResponseType").FirstOrDefault().Value.ToString();

            switch (responseType)
            {
                case "Acknowledgement":
                case "ACKNOWLEDGEMENT":
                    // The sent XML travels with the acknowledgement so it can be stored against
                    // the confirmed message.
                    ProcessAcknowledgement(doc.Descendants("Acknowledgement").FirstOrDefault(), sentMessage);
                    break;
                case "MESSAGEIDENTIFIERS":
                    // The whole reply is parsed again as a poll list, and each identifier it
                    // contains is delivered within the current call.
                    ProcessMessageList(response);
                    break;
                case "ECC":
                    ProcessECC(doc, sentMessage);
                    break;
            }
        }

        /// <summary>
        /// Handles a delivered ECC message in a fixed order: update the linked request by message
        /// type, store the message, report, then send a CONFIRM. If any earlier step throws, no
        /// CONFIRM is sent and the exception reaches GetMessage. Message types other than the three
        /// listed skip the request update but are still stored and confirmed.
        /// </summary>
        private void ProcessECC(XDocument messageData, string deliverMessage)
        {
            string messageType = messageData.Descendants("MessageType").FirstOrDefault().Value.ToString();

            SendStatusInfo("ProcessingECC", "Obrada ECC poruke (" + messageType + ").",
                "Kreiranje ECC poruke preuzete sa servera.",
                statusObject: messageType);

            switch (messageType)
            {
                case "ND223A": // Response for ND026A
                    ProcesND223A(messageData);
                    break;
                case "ND037A": // Response for ND034A
                    ProcesND037A(messageData);
                    break;
                case "ND906A": // Status
                    ProcesND906A(messageData);
                    break;
            }

            // deliverMessage is the signed DELIVER XML that fetched this message; it is passed
            // through to CreateConfirmMessage.
            SaveIncomingMessage(messageData, deliverMessage);

            SendStatusInfo("ECCReceived", "Uspešno preuzimanje ECC poruke (" + messageType + ").",
                "Uspešno preuzimanje ECC poruke preuzete sa servera.",
                statusObject: messageType);

            SendConfirm(messageData, deliverMessage);
        }

        /// <summary>
        /// Applies an ND223A reply to its access-code request, found by the RequestID in the first
        /// Header under the first Data. Returned codes that match the request's codes are marked,
        /// the status becomes "223", and any invalid-guarantee reasons are recorded. A reply
        /// without Data, Header, RequestID or Guarantee/GuaranteeReference throws.
        /// </summary>
        private void ProcesND223A(XDocument messageDoc)
        {
            string requestID = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("RequestID").Value;
            XElement gtenode = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Guarantee").FirstOrDefault().Element("GuaranteeReference");


            using (ACRequestRepository repo = new ACRequestRepository())
            {
                GMSACRequest request = repo.GetACRequestFull(requestID);

                // Each returned access code of the request is marked accepted; SetStatus below
                // saves it with the request.
                foreach (XElement acode in messageDoc.Descendants("AccessCodes"))
                {
                    // Each AccessCodes element must have an AccessCode child. Codes that the
                    // request does not hold are skipped.
                    GMSAccessCode ac = request.GMSAccessCodes.FirstOrDefault(c => c.AccessCode == acode.Element("AccessCode").Value);
                    if (ac != null)
                    {
                        ac.StatusID = 1;
                    }
                }

                // Status "223" is set whether or not any codes matched.
                repo.SetStatus(requestID, "223");

                // The invalid flag and codes are written only when at least one
                // GuaranteeInvalidReason exists; otherwise no further save is made.
                if (gtenode.Descendants("GuaranteeInvalidReason").Count() > 0)
                {
                    request.GuaranteeInvalid = true;

                    string invalidCode = "";
                    foreach (XElement reason in gtenode.Descendants("GuaranteeInvalidReason"))
                    {
                        invalidCode += reason.Element("Code").Value + ",";
                    }
                    // The codes are joined with commas and the trailing comma is trimmed. For
                    // example, "G1" and "G2" give "G1,G2," and then "G1,G2".
                    request.GuaranteeInvalidCode = invalidCode.TrimEnd(',');

                    repo.Save(false);
                }
            }
        }

        /// <summary>
        /// Sets the guarantee-query request named in the reply header to status "037". No other
        /// payload field is read here; the full XML is stored later by SaveIncomingMessage.
        /// </summary>
        private void ProcesND037A(XDocument messageDoc)
        {
            string requestID = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("RequestID").Value;

            using (GQRequestRepository repo = new GQRequestRepository())
            {
                repo.SetStatus(requestID, "037");
            }
        }

        /// <summary>
        /// Uses the ScenarioID of the participant whose CommunicationAuthorizationID is this
        /// client's own to find the request the ND906A refers to. Access-code requests are checked
        /// first, then guarantee queries, and the first match is set to "906". If neither matches,
        /// nothing changes. If no participant matches, this throws.
        /// </summary>
        private void ProcesND906A(XDocument messageDoc)
        {
            string scenarioID = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value ==
                ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;
            bool success = false;

            using (ACRequestRepository repo = new ACRequestRepository())
            {
                GMSACRequest item = repo.GetACRequestForScenarioID(scenarioID);
                if (item != null)
                {
                    // Set status
                    repo.SetStatus(item.RequestID, "906");
                    success = true;
                }
            }

            // The guarantee-query lookup runs only when no access-code request was found.
            if (!success)
            {
                using (GQRequestRepository repo = new GQRequestRepository())
                {
                    GMSGQueryRequest item = repo.GetGQRequestForScenarioID(scenarioID);
                    if (item != null)
                    {
                        // Set status
                        repo.SetStatus(item.RequestID, "906");
                        success = true;
                    }
                }
            }
        }

        /// <summary>
        /// Stores an incoming ECC message once, keyed by its header UniqueID. A redelivered message
        /// with a known UniqueID writes nothing, although ProcessECC still confirms it. A new
        /// message becomes a RECEIVE record with status 1, source "02", copies of all header
        /// participants, links to any matching requests, and the unformatted XML as its data.
        /// </summary>
        void SaveIncomingMessage(XDocument messageDoc, string deliverMessage)
        {
            XElement header = messageDoc.Descendants("Header").FirstOrDefault();
            XElement lrn = messageDoc.Descendants("LRN").FirstOrDefault();

            string uniqueID = header.Element("UniqueID").Value.ToString();

            if (!_repository.CheckMessageForMessageUniqueID(uniqueID))
            {
                // This client's own participant entry gives the ScenarioID used to link the
                // message to its request.
                string currentCommAuthScenario = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value ==
                        ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;

                NCTSMessage message = _repository.CreateNCTSMessage();
                message.OperationType = "RECEIVE";
                // The header UniqueID must parse as a GUID; otherwise this throws.
                message.UniqueID = Guid.Parse(header.Element("UniqueID").Value.ToString());
                message.Version = header.Element("Version").Value.ToString();
                message.Domain = header.Element("Domain").Value.ToString();
                message.MessageType = header.Element("Message").Element("MessageType").Value.ToString();
                message.MessageStatus = 1; // Received
                message.EmpID = ApplicationContext.Current.User.EmpID;
                message.MessageSource = "02";
                // Each helper returns "" when no request has this ScenarioID, and the matching
                // property is then left unset. A ScenarioID found in both request tables sets both
                // IDs.
                string accodeRequestID = GetRequestIDForScenarioID(currentCommAuthScenario);
                string gQueryRequestID = GetGQRequestIDForScenarioID(currentCommAuthScenario);
                if (accodeRequestID != "") message.ACRequestID = accodeRequestID;
                if (gQueryRequestID != "") message.GQRequestID = gQueryRequestID;

                // Participants
                MessageParticipant participant;
                // Every Participant under the header's Participants element is copied; AppID and
                // AppVersion default to "".
                foreach (XElement part in header.Element("Participants").Descendants("Participant"))
                {
                    participant = new MessageParticipant();
                    participant.CommAuthID = part.Element("CommunicationAuthorizationID").Value.ToString();
                    participant.ScenarioID = Guid.Parse(part.Element("ScenarioID").Value.ToString());
                    participant.AppID = part.Element("AppID") != null ? part.Element("AppID").Value.ToString() : "";
                    participant.AppVersion = part.Element("AppVersion") != null ? part.Element("AppVersion").Value.ToString() : "";

                    // For this client's own entry the company TIN is used instead of the message's
                    // OrganizationID.
                    if (participant.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID)
                    {
                        participant.OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN;
                    }
                    else
                    {
                        participant.OrganizationID = part.Element("OrganizationID") != null ? part.Element("OrganizationID").Value.ToString() : "";
                    }

                    message.MessageParticipants.Add(participant);
                }

                // The whole received document is stored without indentation or line breaks.
                message.NCTSMessageData = new NCTSMessageData()
                {
                    MessageID = message.MessageID,
                    MessageData = messageDoc.ToString(SaveOptions.DisableFormatting)
                };

                _repository.Save();

                SendStatusInfo("CreatedECCMessage", "Kreirana poruka.", "Kreirana je ECC poruka.",
                    statusObject: new NCTSMessageDataExchangeStatus()
                    {
                        MessageID = message.MessageID,
                        MessageStatus = 2,
                        MessageType = message.MessageType,
                        Domain = message.Domain,
                        UniqueID = message.UniqueID.ToString(),
                        OperationType = message.OperationType,
                        Description = "ECC poruka"
                    });
            }
        }

        /// <summary>
        /// Confirms receipt of an ECC message identified by its header UniqueID. The CONFIRM is
        /// built, sent and its reply dispatched like any other reply, so an ACK goes through
        /// ProcessAcknowledgement with the CONFIRM XML as the data to store. Exceptions are not
        /// caught here and propagate to GetMessage.
        /// </summary>
        void SendConfirm(XDocument messageDoc, string deliverMessage)
        {
            string messageIdentifier = messageDoc.Descendants("Header").FirstOrDefault().Element("UniqueID").Value.ToString();

            SendStatusInfo("CreatingConfirmMessage", "Kreiranje CONFIRM poruke (" + messageIdentifier + ").",
                "Kreiranje CONFIRM poruke za preuzimanje podataka sa servera.",
                statusObject: messageIdentifier);

            string confirmMessage = CreateConfirmMessage(messageDoc, deliverMessage);


            SendStatusInfo("SendConfirmMessage", "Slanje CONFIRM poruke (" + messageIdentifier + ").",
               "Slanje CONFIRM poruke za preuzimanje podataka sa servera.",
               statusObject: messageIdentifier);

            string response = GWService.Confirm(confirmMessage);

            ProcessResponseMessage(response, confirmMessage);
        }

        /// <summary>
        /// Reuses the stored ADM001 CONFIRM record for this ECC UniqueID if one exists. Otherwise
        /// it creates one with copied participants and the access-code request link, saves it, and
        /// marks the DELIVER message that fetched the ECC as confirmed. The record is then
        /// serialized with the same delivery stylesheet, given a MessageIdentifier and signed.
        /// </summary>
        string CreateConfirmMessage(XDocument messageDoc, string deliverMessage)
        {
            XElement header = messageDoc.Descendants("Header").FirstOrDefault();
            XElement lrn = messageDoc.Descendants("LRN").FirstOrDefault();

            string messageIdentifier = header.Element("UniqueID").Value.ToString();

            NCTSMessage message = _repository.GetMessageForMessageIdentifier(messageIdentifier, "ADM001", "CONFIRM");
            if (message == null)
            {
                message = _repository.CreateNCTSMessage();
                message.OperationType = "CONFIRM";
                message.UniqueID = Guid.NewGuid();
                message.Version = "1.0";
                message.Domain = "GMS";
                message.MessageType = "ADM001";
                message.MessageStatus = 0;
                message.EmpID = ApplicationContext.Current.User.EmpID;
                message.MessageSource = "01";

                // The ECC UniqueID must parse as a GUID; otherwise this throws.
                message.MessageIdentifier = Guid.Parse(messageIdentifier);

                string currentCommAuthScenario = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value ==
                        ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;

                // Only the access-code request is linked here, unlike SaveIncomingMessage, which
                // also links guarantee queries.
                string accodeRequestID = GetRequestIDForScenarioID(currentCommAuthScenario);

                if (accodeRequestID != "") message.ACRequestID = accodeRequestID;

                // Participants
                MessageParticipant participant;
                // Participants are copied with the same rules as in SaveIncomingMessage.
                foreach (XElement part in header.Element("Participants").Descendants("Participant"))
                {
                    participant = new MessageParticipant();
                    participant.CommAuthID = part.Element("CommunicationAuthorizationID").Value.ToString();
                    participant.ScenarioID = Guid.Parse(part.Element("ScenarioID").Value.ToString());
                    participant.AppID = part.Element("AppID") != null ? part.Element("AppID").Value.ToString() : "";
                    participant.AppVersion = part.Element("AppVersion") != null ? part.Element("AppVersion").Value.ToString() : "";

                    if (participant.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID)
                    {
                        participant.OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN;
                    }
                    else
                    {
                        participant.OrganizationID = part.Element("OrganizationID") != null ? part.Element("OrganizationID").Value.ToString() : "";
                    }

                    message.MessageParticipants.Add(participant);
                }

                _repository.Save();

                SendStatusInfo("CreatedCONFIRMMessage", "Kreirana poruka.", "Kreirana je CONFIRM poruka.",
                    statusObject: new NCTSMessageDataExchangeStatus()
                    {
                        MessageID = message.MessageID,
                        MessageStatus = 0,
                        MessageType = message.MessageType,
                        Domain = message.Domain,
                        UniqueID = message.UniqueID.ToString(),
                        OperationType = message.OperationType,
                        Description = "CONFIRM poruka"
                    });


                // Update DELIVER message status
                XDocument confirmDoc = XDocument.Parse(deliverMessage);
                // Reads the first UniqueID under the DELIVER envelope's Header to find the stored
                // DELIVER record.
                string uniqueID = confirmDoc.Descendants("Header").FirstOrDefault().Descendants("UniqueID").FirstOrDefault().Value;

                // Runs only when the CONFIRM record is first created; if the record is reused, the
                // DELIVER status is not touched again.
                ConfirmMessageStatus(uniqueID, deliverMessage);
            }
            // Serialization and transform steps match CreateDeliverMessage.
            MemoryStream ms = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(NCTSMessage), NCTSMessage.GetSerializerOverrides());
            xs.Serialize(ms, message);

            ms.Position = 0;

            StreamReader sr = new StreamReader(ms);
            string xmlInner = sr.ReadToEnd();
            sr.Close();

            string xml = TransformXml(xmlInner, ApplicationContext.Current.GWParameters.XSLTFolder + "/NCTSDelivery.xslt");

            // Add messageIdentifierElement
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            // Create MessageIdentifier
            XmlElement msgid = doc.CreateElement("MessageIdentifier");
            // The MessageIdentifier is the ECC message's UniqueID, not the CONFIRM record's own.
            msgid.InnerText = header.Element("UniqueID").Value.ToString();

            doc.GetElementsByTagName("Data")[0].AppendChild(msgid);

            // Sign doc
            XAdESSigner.Current.Sign(doc);

            string confirmMessage = doc.InnerXml;

            return confirmMessage;
        }

        /// <summary>
        /// Handles an Acknowledgement element. ACK marks the message named by Reference as
        /// confirmed and reports it. NAK reports the reference with whatever error fields are
        /// present and leaves the message status unchanged. Other results are ignored. A null
        /// element, from a reply without Acknowledgement, throws.
        /// </summary>
        void ProcessAcknowledgement(XElement messageData, string message)
        {
            string result = messageData.Element("Result").Value.ToString();

            switch (result)
            {
                case "ACK":
                    string ackReference = messageData.Element("Reference").Value.ToString();
                    // The sent XML is stored only if the confirmed message has no data yet.
                    ConfirmMessageStatus(ackReference, message);

                    SendStatusInfo("ACKResponse", "ACK (" + ackReference + ").", "Potvrdan odgovor o prijemu poruke koja je poslata ka serveru.",
                        statusObject: ackReference);
                    break;
                case "NAK":
                    string nakReference = messageData.Element("Reference").Value.ToString();

                    // The same error-text format as the poll NAK. For example, ErrorType "T" alone
                    // gives "\r\n (X) Tip greške: T".
                    string errmessage = messageData.Element("errCode") != null ? " (X) Kod: " + messageData.Element("errCode").Value.ToString() : "";
                    errmessage += messageData.Element("ErrorType") != null ? "\r\n (X) Tip greške: " + messageData.Element("ErrorType").Value.ToString() : "";
                    errmessage += messageData.Element("ErrorDescription") != null ? "\r\n (X) Opis: " + messageData.Element("ErrorDescription").Value.ToString() : "";
                    errmessage += messageData.Element("ErrorData") != null ? "\r\n (X) Podaci: " + messageData.Element("ErrorData").Value.ToString() : "";

                    SendStatusInfo("NAKResponse", "NAK (" + nakReference + ").\r\n" + errmessage, "Negativan odgovor o prijemu poruke koja je poslata ka serveru.",
                        statusObject: nakReference);
                    break;
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Returns the RequestID of the guarantee-query request with this ScenarioID, or "" if
        /// there is none. It uses its own repository, which is disposed before returning.
        /// </summary>
        string GetGQRequestIDForScenarioID(string scenarioID)
        {
            string ret = "";

            using (GQRequestRepository repo = new GQRequestRepository())
            {
                GMSGQueryRequest request = repo.GetGQRequestForScenarioID(scenarioID);

                if (request != null) ret = request.RequestID;
            }

            return ret;
        }

        /// <summary>
        /// Returns the RequestID of the access-code request with this ScenarioID, or "" if there is
        /// none. It uses its own repository.
        /// </summary>
        string GetRequestIDForScenarioID(string scenarioID)
        {
            string ret = "";

            using (ACRequestRepository repo = new ACRequestRepository())
            {
                GMSACRequest request = repo.GetACRequestForScenarioID(scenarioID);

                if (request != null) ret = request.RequestID;
            }

            return ret;
        }

        /// <summary>
        /// Marks the stored message with this UniqueID as status 1 and stamps StatusDT with the
        /// local time, using a separate repository that saves on its own. An unknown reference
        /// changes nothing. A repeated ACK refreshes StatusDT, and already stored data is kept
        /// rather than replaced by sentMessage.
        /// </summary>
        void ConfirmMessageStatus(string messageReference, string sentMessage)
        {
            using (NCTSMessageRepository repo = new NCTSMessageRepository())
            {
                NCTSMessage message = repo.GetMessageForMessageUniqueID(messageReference);
                if (message != null)
                {
                    message.MessageStatus = 1; // Confirmed message
                    message.StatusDT = DateTime.Now;

                    if (message.NCTSMessageData == null)
                    {
                        message.NCTSMessageData = new NCTSMessageData()
                        {
                            MessageID = message.MessageID,
                            MessageData = sentMessage
                        };
                    }

                    repo.Save();
                }
            }
        }

        #endregion
    }
}
