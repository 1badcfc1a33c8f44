/*
 * Runs one NCTS exchange cycle with the customs gateway: it clears stale pending messages, sends
 * queued outgoing messages, then polls for waiting incoming messages and downloads each one.
 * Outgoing messages are read from the NCTS message table by status 0, source "01", operation
 * "SEND" and a participant carrying this gateway's CommunicationAuthorizationID. Each one gets an
 * envelope from GenerateMessageXmlDoc, a Data body made by running an XSLT over the serialized
 * declaration, arrival or unload record, and an XAdES signature, and is then passed to GWService.
 * Every gateway reply goes through ProcessResponseMessage. An ACK marks the referenced message as
 * status 1, and an ECC reply updates the matching declaration or arrival record, is stored as a
 * received message, and is answered with a signed CONFIRM. The _repository field is created by
 * ExchangeData and shared by the send and receive paths, and progress is reported step by step
 * through SendStatusInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Velvator.Data;
using Velvator.Model;
using System.IO;
using System.Xml.Serialization;
using Velvator.Shared;
using Velvator.XMLSigner;

namespace Velvator.ECCGW
{
    /// <summary>
    /// Apart from the constructor, ExchangeData is the only public member; every private member
    /// below depends on the _repository field that ExchangeData sets at the start of each run.
    /// </summary>
    public class NCTSClient : ECCGWClientBase
    {
        /// <summary>
        /// Shared by the send queries, message loading and DELIVER record creation. It has no
        /// initializer, so it is null until ExchangeData assigns it. ConfirmMessageStatus and the
        /// Proces* handlers open their own repositories instead, so their saves do not depend on
        /// this one.
        /// </summary>
        private NCTSMessageRepository _repository;

        /// <summary>
        /// Resolves the Prism event aggregator once, at construction, so the common service locator
        /// must already be configured when the client is built.
        /// </summary>
        public NCTSClient()
        {
            _eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<Microsoft.Practices.Prism.Events.IEventAggregator>();
        }

        #region Exchange data
        public override void ExchangeData()
        {
            // The START event comes before any database or gateway work, and the END event below
            // closes the run, so listeners can bracket one exchange between the two.
            _eventAggregator.GetEvent<DataExchangeEvent>().Publish(new DataExchangeArgs { EventCode = "START", EventMessage = "Početak razmene podataka između trejdera i carine.", EventName = "Početak razmene" });

            // A fresh repository for every run, so entities tracked during an earlier run are not
            // carried into this one.
            _repository = new NCTSMessageRepository();
            //Reset statusa koji su u blokiran
            try
            {
                // Runs before sending so that superseded pending messages are already at status 1
                // when the send queries filter on status 0. A failure here is reported and
                // swallowed, and the run goes on to send and receive.
                ResetBlockedMessages();
            }
            catch (Exception ex)
            {
                SendStatusInfo("IncomingMessageList", "Greška pri resetovanju blokiranih poruka \r\n" + ex.GetInnerExceptionMessage(), "Reset blokiranih poruka.", null, null, "");
            }

            // Sending comes before polling. Per-message failures are caught inside the individual
            // send and fetch helpers, so one bad message does not stop the others.
            SendData();
            ReceiveData();
            _eventAggregator.GetEvent<DataExchangeEvent>().Publish(new DataExchangeArgs { EventCode = "END", EventMessage = "Kraj razmene podataka između trejdera i carine.", EventName = "Kraj razmene" });
        }

        /// <summary>
        /// Marks pending messages as finished when a newer message exists for the same declaration.
        /// Only status-0 rows with a DID are considered, and one is set to status 1 only if another
        /// row has the same DID and a larger MessageID. Example: rows 10 (ND015A) and 12 (ND013A),
        /// both status 0 for DID 5, give row 10 status 1 while row 12 stays 0. Rows without a DID,
        /// such as arrival notices and DELIVER records, are never touched here.
        /// </summary>
        private void ResetBlockedMessages()
        {
            using (NCTSMessageRepository repo = new NCTSMessageRepository())
            {
                // The filter is deferred and only runs when the foreach enumerates it; the status
                // changes are made on entities tracked by this repo and are written by the single
                // Save after the loop.
                var bmsgs = repo.All.Where(m => m.MessageStatus == 0);
                foreach (var msg in bmsgs)
                {
                    if (msg.DID != null)
                    {
                        // The "newer message exists" check runs in a second repository instance
                        // per candidate row, separate from the one being enumerated and modified.
                        using (NCTSMessageRepository repoChild = new NCTSMessageRepository())
                        {
                            // Any row qualifies here whatever its status or type; a higher
                            // MessageID is the only sign of being newer.
                            if (repoChild.All.Any(m => m.DID == msg.DID && m.MessageID > msg.MessageID))
                            {
                                msg.MessageStatus = 1;
                            }
                        }
                    }
                }
                // One save covers every status change from the loop; with no qualifying rows there
                // is nothing to write.
                repo.Save();
            }
        }

        private void ReceiveData()
        {
            GetMessageList();
        }

        /// <summary>
        /// Declarations are sent before arrival and unloading notices. Within each group, the
        /// batches run in the order written in the methods below.
        /// </summary>
        private void SendData()
        {
            // The same timestamp format, day.month.year with 24-hour time, is appended to both the
            // message text and the title of this status report.
            SendStatusInfo("SendingData", "Otpočelo je slanje podataka ka carini." + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), "Slanje podataka " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), null, null, null);
            SendDeclarations();
            SendArrivalNotices();
        }

        /// <summary>
        /// Four batches are sent one after another: new declarations ND015A, amendments ND013A,
        /// cancellations ND014A and non-arrival answers ND141A. Each query is materialized with
        /// ToList before any message is sent, so status changes made by ACK processing during the
        /// loop do not alter the list being iterated. All four queries use the same filter and
        /// differ only in MessageType.
        /// </summary>
        private void SendDeclarations()
        {
            //Prosledjivanje deklaracija tj tri vrste poruka
            SendStatusInfo("SendingDeclarations", "Slanje deklaracija.", "Slanje dekalracija", null, null, null);

            //Poslate deklaracije
            var msgSentD = _repository.All.Where(m => m.MessageStatus == 0 && m.MessageSource == "01" && m.MessageType == "ND015A" && m.OperationType == "SEND" && m.MessageParticipants.Any(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID) == true).ToList();
            // The query above takes only status-0, source "01", SEND rows of type ND015A whose
            // participants include this gateway's CommunicationAuthorizationID. The count check
            // only decides whether the list is reported; the foreach below simply does nothing on
            // an empty list.
            if (msgSentD.Count > 0)
            {
                // Each pending message becomes a status row for the listener, with status 0 and a
                // description naming the batch, before anything is sent.
                List<NCTSMessageDataExchangeStatus> exstatlist = msgSentD.Select(m => new NCTSMessageDataExchangeStatus { MessageID = m.MessageID, MessageStatus = 0, MessageType = m.MessageType, Domain = m.Domain, UniqueID = m.UniqueID.ToString(), OperationType = m.OperationType, Description = "Deklaracija - slanje" }).ToList();
                SendStatusInfo("OutgoingMessageList", "Kreiranje liste deklaracija za slanje (" + exstatlist.Count.ToString() + ")", "Kreiranje liste deklaracija za slanje", null, null, exstatlist);
            }
            // Messages are sent one at a time, each through a method with its own try/catch, so a
            // failure on one message does not skip the rest of the batch.
            foreach (NCTSMessage msg in msgSentD)
            {
                SendDeclarationMessage(msg.MessageID);
            }
            //Izmenjene deklaracije
            var msgSentU = _repository.All.Where(m => m.MessageStatus == 0 && m.MessageSource == "01" && m.MessageType == "ND013A" && m.OperationType == "SEND" && m.MessageParticipants.Any(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID) == true).ToList();
            // Amendment batch; same filter as above with MessageType ND013A.
            if (msgSentU.Count > 0)
            {
                List<NCTSMessageDataExchangeStatus> exstatlist = msgSentU.Select(m => new NCTSMessageDataExchangeStatus { MessageID = m.MessageID, MessageStatus = 0, MessageType = m.MessageType, Domain = m.Domain, UniqueID = m.UniqueID.ToString(), OperationType = m.OperationType, Description = "Deklaracija - izmene" }).ToList();
                SendStatusInfo("OutgoingMessageList", "Kreiranje liste izmena za deklaraicje (" + exstatlist.Count.ToString() + ")", "Kreiranje liste izmena za deklaraicje", null, null, exstatlist);
            }
            // Each amendment is built from the declaration it references through the ND013A
            // transform.
            foreach (NCTSMessage msg in msgSentU)
            {
                SendUpdateMessage(msg.MessageID);
            }
            //Otkazane deklaracije
            var msgSentC = _repository.All.Where(m => m.MessageStatus == 0 && m.MessageSource == "01" && m.MessageType == "ND014A" && m.OperationType == "SEND" && m.MessageParticipants.Any(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID) == true).ToList();
            // Cancellation batch; same filter with MessageType ND014A.
            if (msgSentC.Count > 0)
            {
                List<NCTSMessageDataExchangeStatus> exstatlist = msgSentC.Select(m => new NCTSMessageDataExchangeStatus { MessageID = m.MessageID, MessageStatus = 0, MessageType = m.MessageType, Domain = m.Domain, UniqueID = m.UniqueID.ToString(), OperationType = m.OperationType, Description = "Deklaracija - poništavanje" }).ToList();
                SendStatusInfo("OutgoingMessageList", "Kreiranje liste otkazanih deklaracija (" + exstatlist.Count.ToString() + ")", "Kreiranje liste otkazanih deklaracija.", null, null, exstatlist);
            }
            // Each cancellation is built through the ND014A transform.
            foreach (NCTSMessage msg in msgSentC)
            {
                SendDeclarationCancelation(msg.MessageID);
            }

            //Prosledjivanje informacija o nedolasku
            var msgSentNAI = _repository.All.Where(m => m.MessageStatus == 0 && m.MessageSource == "01" && m.MessageType == "ND141A" && m.OperationType == "SEND" && m.MessageParticipants.Any(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID) == true).ToList();
            // Non-arrival answers use the same filter with MessageType ND141A, but their body
            // comes from the non-arrival info record (NAIID) rather than the declaration.
            if (msgSentNAI.Count > 0)
            {
                List<NCTSMessageDataExchangeStatus> exstatlist = msgSentNAI.Select(m => new NCTSMessageDataExchangeStatus { MessageID = m.MessageID, MessageStatus = 0, MessageType = m.MessageType, Domain = m.Domain, UniqueID = m.UniqueID.ToString(), OperationType = m.OperationType, Description = "Odgovor na urgenciju" }).ToList();
                SendStatusInfo("OutgoingMessageList", "Kreiranje odgovora na urgenciju (" + exstatlist.Count.ToString() + ")", "Kreiranje odgovora na urgenciju.", null, null, exstatlist);
            }
            // Each answer is sent on its own, so an error in one does not stop the others.
            foreach (NCTSMessage msg in msgSentNAI)
            {
                SendNonArivalInfo(msg.MessageID);
            }
        }

        /// <summary>
        /// Build, send, then process the reply. Any exception from building, signing, sending or
        /// parsing is reported as an Error for this messageID and swallowed. A failed or NAK'd
        /// message keeps status 0 because only an ACK changes it, so the next run selects and sends
        /// it again.
        /// </summary>
        private void SendDeclarationMessage(int messageID)
        {
            SendStatusInfo("SendingMessage", "Slanje poruke.", "Slanje poruke", messageID, null, null);
            try
            {
                string sentMessage = CreateDeclarationMessage(messageID);
                string response = GWService.Send(sentMessage);
                SendStatusInfo("ProcessingResponse", "Obrada odgovora.", "Obrada odgovora za poslatu poruku.", messageID, null, null);
                // The signed XML is passed along so that an ACK can store it as the message's data
                // through ConfirmMessageStatus.
                ProcessResponseMessage(response, sentMessage);
            }
            catch (Exception ex)
            {
                SendStatusInfo("Error", "Greška kod slanja poruke.", "Greška", messageID, null, ex.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Same send pattern as SendDeclarationMessage, applied to amendments.
        /// </summary>
        private void SendUpdateMessage(int messageID)
        {
            SendStatusInfo("SendingMessage", "Slanje poruke.", "Slanje poruke", messageID, null, null);
            try
            {
                string sentMessage = CreateUpdateMessage(messageID);
                string response = GWService.Send(sentMessage);
                SendStatusInfo("ProcessingResponse", "Obrada odgovora.", "Obrada odgovora za poslatu poruku.", messageID, null, null);
                ProcessResponseMessage(response, sentMessage);
            }
            catch (Exception ex)
            {
                SendStatusInfo("Error", "Greška kod slanja poruke.", "Greška", messageID, null, ex.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Same send pattern, applied to cancellations built with the ND014A transform.
        /// </summary>
        private void SendDeclarationCancelation(int messageID)
        {
            SendStatusInfo("SendingMessage", "Slanje poruke.", "Slanje poruke", messageID, null, null);
            try
            {
                string sentMessage = CreateCancelationMessage(messageID);
                string response = GWService.Send(sentMessage);
                SendStatusInfo("ProcessingResponse", "Obrada odgovora.", "Obrada odgovora za poslatu poruku.", messageID, null, null);
                ProcessResponseMessage(response, sentMessage);
            }
            catch (Exception ex)
            {
                SendStatusInfo("Error", "Greška kod slanja poruke.", "Greška", messageID, null, ex.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Same send pattern, applied to non-arrival answers built from the NAIID record.
        /// </summary>
        private void SendNonArivalInfo(int messageID)
        {
            SendStatusInfo("SendingMessage", "Slanje poruke.", "Slanje poruke", messageID, null, null);
            try
            {
                string sentMessage = CreateNonArrivalInfoMessage(messageID);
                string response = GWService.Send(sentMessage);
                SendStatusInfo("ProcessingResponse", "Obrada odgovora.", "Obrada odgovora za poslatu poruku.", messageID, null, null);
                ProcessResponseMessage(response, sentMessage);
            }
            catch (Exception ex)
            {
                SendStatusInfo("Error", "Greška kod slanja poruke.", "Greška", messageID, null, ex.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Potvrde po odredištu i istovaru
        /// </summary>
        private void SendArrivalNotices()
        {
            // Arrival notices ND007A go first, then unloading confirmations ND044A, with the same
            // status, source, operation and participant filter used for declarations.
            var msgArrN = _repository.All.Where(m => m.MessageStatus == 0 && m.MessageSource == "01" && m.MessageType == "ND007A" && m.OperationType == "SEND" && m.MessageParticipants.Any(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID) == true).ToList();
            if (msgArrN.Count > 0)
            {
                List<NCTSMessageDataExchangeStatus> exstatlist = msgArrN.Select(m => new NCTSMessageDataExchangeStatus { MessageID = m.MessageID, MessageStatus = 0, MessageType = m.MessageType, Domain = m.Domain, UniqueID = m.UniqueID.ToString(), OperationType = m.OperationType, Description = "Obaveštenje o prispeću pošiljke" }).ToList();

                // Unlike the declaration batches, the text of this report does not include the
                // count.
                SendStatusInfo("OutgoingMessageList", "Kreiranje liste obaveštenja o prispeću.", "Kreiranje liste obaveštenja o prispeću.", null, null, exstatlist);
            }
            foreach (NCTSMessage msg in msgArrN)
            {
                SendArrivalNoticeMessage(msg.MessageID);
            }


            // Unloading confirmations ND044A, selected by the same filter.
            var msgUnl = _repository.All.Where(m => m.MessageStatus == 0 && m.MessageSource == "01" && m.MessageType == "ND044A" && m.OperationType == "SEND" && m.MessageParticipants.Any(p => p.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID) == true).ToList();
            if (msgUnl.Count > 0)
            {
                List<NCTSMessageDataExchangeStatus> exstatlist = msgUnl.Select(m => new NCTSMessageDataExchangeStatus { MessageID = m.MessageID, MessageStatus = 0, MessageType = m.MessageType, Domain = m.Domain, UniqueID = m.UniqueID.ToString(), OperationType = m.OperationType, Description = "Potvrda istovara" }).ToList();

                SendStatusInfo("OutgoingMessageList", "Kreiranje liste potvrde istovara.", "Kreiranje liste potvrde istovara.", null, null, exstatlist);
            }
            // Each confirmation is built from the unload record linked to the message's DAID.
            foreach (NCTSMessage msg in msgUnl)
            {
                SendDeclUnloadMessage(msg.MessageID);
            }
        }

        /// <summary>
        /// Same send pattern as the declaration senders, with the ND007A body built from the
        /// arrival record.
        /// </summary>
        private void SendArrivalNoticeMessage(int messageID)
        {
            //Generisanje poruke za prosledjivanje obavestenja o dolasku
            SendStatusInfo("SendingMessage", "Slanje poruke.", "Slanje poruke", messageID, null, null);
            try
            {
                string sentMessage = CreateArrivalNoticeMessage(messageID);
                string response = GWService.Send(sentMessage);
                SendStatusInfo("ProcessingResponse", "Obrada odgovora.", "Obrada odgovora za poslatu poruku.", messageID, null, null);
                ProcessResponseMessage(response, sentMessage);
            }
            catch (Exception ex)
            {
                SendStatusInfo("Error", "Greška kod slanja poruke.", "Greška", messageID, null, ex.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Same send pattern, with the ND044A body built from the unload record found for the
        /// message's DAID.
        /// </summary>
        private void SendDeclUnloadMessage(int messageID)
        {
            //Generisanje poruke za prosledjivanje potvrde o istovaru
            SendStatusInfo("SendingMessage", "Slanje poruke.", "Slanje poruke", messageID, null, null);
            try
            {
                string sentMessage = CreateDeclarationUnloadMessage(messageID);
                string response = GWService.Send(sentMessage);
                SendStatusInfo("ProcessingResponse", "Obrada odgovora.", "Obrada odgovora za poslatu poruku.", messageID, null, null);
                ProcessResponseMessage(response, sentMessage);
            }
            catch (Exception ex)
            {
                SendStatusInfo("Error", "Greška kod slanja poruke.", "Greška", messageID, null, ex.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Polls the gateway for the NCTS domain with this gateway's CommunicationAuthorizationID
        /// and polling password. GetMessage catches its own errors for each identifier, so this
        /// catch mostly covers the poll call and the parsing of the list.
        /// </summary>
        private void GetMessageList()
        {
            try
            {
                //Send POLL
                SendStatusInfo("IncomingMessageList", "Preuzimanje liste poruka.", "Preuzimanje liste poruka sa servera.", null, null, null);
                // The reply is either a NAK acknowledgement or a list of MessageIdentifier
                // elements; ProcessMessageList decides which.
                string listresponse = GWService.Poll(ApplicationContext.Current.GWParameters.CommunicationAuthorizationID, "NCTS", ApplicationContext.Current.GWParameters.PollingPassword);
                ProcessMessageList(listresponse);
            }
            catch (Exception ex)
            {
                SendStatusInfo("Error", "Greška kod pollinga poruka.", "Greška", null, null, ex.GetInnerExceptionMessage());
            }
        }

        /// <summary>
        /// Handles a polling reply, either from GetMessageList or from ProcessResponseMessage when
        /// a reply has type MESSAGEIDENTIFIERS. Only a first Result element whose value is exactly
        /// "NAK" counts as a rejection. Any other reply, including one with no Result element at
        /// all, is read as a list. Example: a reply with two MessageIdentifier elements leads to
        /// two GetMessage calls in document order; a reply with none fetches nothing.
        /// </summary>
        private void ProcessMessageList(string listresponse)
        {
            XDocument listresponsedoc = XDocument.Parse(listresponse);
            if (listresponsedoc.Descendants("Result").FirstOrDefault() != null && listresponsedoc.Descendants("Result").FirstOrDefault().Value == "NAK")
            {
                // The first Acknowledgement element is assumed to exist once the result is NAK; if
                // it were missing, the Element calls below would throw to the caller.
                XElement Acknowledgement = listresponsedoc.Descendants("Acknowledgement").FirstOrDefault();
                // Each part is added only when its element is present, each with its own label and
                // a line break before it. Example: a reply carrying only errCode and
                // ErrorDescription gives two labelled lines.
                string errorMessage = (Acknowledgement.Element("errCode") != null ? " (X) Kod: " + Acknowledgement.Element("errCode").Value.ToString() : "");
                errorMessage += (Acknowledgement.Element("ErrorType") != null ? "\r\n (X) Tip greške: " + Acknowledgement.Element("ErrorType").Value.ToString() : "");
                errorMessage += (Acknowledgement.Element("ErrorDescription") != null ? "\r\n (X) Opis: " + Acknowledgement.Element("ErrorDescription").Value.ToString() : "");
                errorMessage += (Acknowledgement.Element("ErrorData") != null ? "\r\n (X) Podaci: " + Acknowledgement.Element("ErrorData").Value.ToString() : "");
                // An empty string is passed as the data payload for this error report.
                string msgData = "";
                SendStatusInfo("Error", "NAK (Preuzimanje liste poruka).\r\n" + errorMessage, "Negativan odgovor za preuzimanje polling liste.", null, null, msgData);
            }
            else
            {
                // Every MessageIdentifier anywhere in the reply is collected, wherever it is
                // nested.
                var idlist = listresponsedoc.Descendants("MessageIdentifier").Select(m => m.Value.ToString()).ToList();

                SendStatusInfo("IncomingMessageListProcessing", "Obrada liste poruka.", "Obrada liste poruka sa servera.", null, null, idlist);

                foreach (string msg in idlist)
                {
                    GetMessage(msg);
                }
            }
        }

        /// <summary>
        /// Downloads one waiting message: it creates or reuses a DELIVER record, sends it, and
        /// processes the reply, which is normally an ECC message.
        /// </summary>
        private void GetMessage(string messageIdentifier)
        {

            string deliverMessage = "";
            // Starts empty so the error report below can include whatever the gateway returned; if
            // Deliver itself threw, the report shows an empty reply.
            string response = "";

            try
            {
                SendStatusInfo("CreatingDeliverMessage", "Kreiranje DELIVER poruke (" + messageIdentifier + ").", "Kreiranje DELIVER poruke za preuzimanje podataka sa servera.", null, null, messageIdentifier);
                deliverMessage = CreateDeliverMessage(messageIdentifier);
                SendStatusInfo("SendingDeliverMessage", "Slanje DELIVER poruke (" + messageIdentifier + ").", "Slanje DELIVER poruke za preuzimanje podataka sa servera.", null, null, messageIdentifier);
                // The DELIVER XML is passed on as the "sent message", so both the CONFIRM step and
                // ConfirmMessageStatus can find the DELIVER record's UniqueID in it.
                response = GWService.Deliver(deliverMessage);
                ProcessResponseMessage(response, deliverMessage);
            }
            catch (Exception ex)
            {
                SendStatusInfo("Error", "Greška kod preuzimanja poruke.", "Greška", null, null, ex.GetInnerExceptionMessage() + "\r\n\r\nPoruka:\r\n" + response + "\r\n");
            }
        }

        /// <summary>
        /// Returns a signed DELIVER request for one server message identifier. An existing ADM001
        /// DELIVER row for that identifier is reused, so polling the same identifier again does not
        /// add a second row. Because the operation is DELIVER and the type is ADM001, the SEND
        /// queries never pick this row up, even though it has status 0 and source "01".
        /// </summary>
        private string CreateDeliverMessage(string messageIdentifier)
        {
            NCTSMessage msg = _repository.GetMessageForMessageIdentifier(messageIdentifier, "ADM001", "DELIVER");
            //Potrebno je da se generise deliver poruka sa odredjenim id-jem poruke na servera
            //Snimanje poruke u bazi sa statusom 0 (New) i da je tipa ADM001
            if (msg == null)
            {
                // Created through the repository so the Save below stores it together with its
                // participant.
                msg = _repository.CreateNCTSMessage();
                msg.OperationType = "DELIVER";
                msg.UniqueID = Guid.NewGuid();

                msg.Version = "1.0";
                msg.Domain = "NCTS";
                msg.MessageType = "ADM001";
                msg.MessageStatus = 0;
                msg.EmpID = ApplicationContext.Current.User.EmpID;
                // Guid.Parse throws FormatException for a non-GUID identifier; the exception
                // reaches the catch in GetMessage.
                msg.MessageIdentifier = Guid.Parse(messageIdentifier);
                msg.MessageSource = "01";
                //Ucesnici sa strane prijema
                msg.MessageParticipants.Add(new MessageParticipant { CommAuthID = ApplicationContext.Current.GWParameters.CommunicationAuthorizationID, OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN, ScenarioID = Guid.NewGuid(), AppID = "", AppVersion = "" });

                // Saving before the status report and serialization, both of which read
                // msg.MessageID.
                _repository.Save();
            }

            SendStatusInfo("CreatedDeliverMessage", "Kreirana poruka.", "Kreirana je DELIVER poruka.", null, null, new NCTSMessageDataExchangeStatus { MessageID = msg.MessageID, MessageStatus = 0, MessageType = msg.MessageType, Domain = msg.Domain, UniqueID = msg.UniqueID.ToString(), OperationType = msg.OperationType, Description = "DELIVER poruka" });

            // The record is serialized with the type's serializer overrides and then shaped into
            // the gateway envelope by NCTSDelivery.xslt; CreateConfirmMessage builds its envelope
            // the same way.
            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(NCTSMessage), NCTSMessage.GetSerializerOverrides());
            serializer.Serialize(stream, msg);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            string messageXml = reader.ReadToEnd();
            reader.Close();

            string transformedMessage = TransformXml(messageXml, ApplicationContext.Current.GWParameters.XSLTFolder + "/NCTSDelivery.xslt");

            XmlDocument finalMessage = new XmlDocument();
            finalMessage.LoadXml(transformedMessage);
            // The identifier of the requested message is appended under the first Data element.
            // Item(0) returns null when the transform output has no Data element, and the
            // AppendChild call then throws.
            XmlElement messIdEl = finalMessage.CreateElement("MessageIdentifier");
            messIdEl.InnerText = messageIdentifier;
            finalMessage.GetElementsByTagName("Data").Item(0).AppendChild(messIdEl);

            // Signing is the last step, after the MessageIdentifier has been added, because an XML
            // signature covers the content present at signing time and any later edit would no
            // longer match it.
            Signer signer = XAdESSigner.Current;
            signer.Sign(finalMessage);
            return finalMessage.InnerXml;
        }

        /// <summary>
        /// Dispatches a gateway reply on the value of its first ResponseType element. Both
        /// spellings of acknowledgement go to ProcessAcknowledgement, identifier lists go back into
        /// ProcessMessageList, and ECC messages go to ProcessECC. Other types are ignored. A reply
        /// without ResponseType throws NullReferenceException to the caller's catch. The same
        /// dispatcher handles replies to sends, DELIVER and CONFIRM.
        /// </summary>
        private void ProcessResponseMessage(string response, string sentMessage)
        {
            XDocument doc = XDocument.Parse(response);
            string messageType = doc.Descendants("ResponseType").FirstOrDefault().Value.ToString();
            switch (messageType)
            {
                case "Acknowledgement":
                case "ACKNOWLEDGEMENT":
                    // The first Acknowledgement element is passed on; if there is none,
                    // ProcessAcknowledgement receives null and throws when it reads Result.
                    ProcessAcknowledgement(doc.Descendants("Acknowledgement").FirstOrDefault(), sentMessage);
                    break;
                case "MESSAGEIDENTIFIERS":
                    // This re-enters the polling path: ProcessMessageList calls GetMessage, which
                    // calls this method again, so a DELIVER reply that is itself a list causes
                    // nested fetches.
                    ProcessMessageList(response);
                    break;
                case "ECC":
                    ProcessECC(doc, sentMessage);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Applies one ECC message to local records, stores it, and confirms it. deliverMessage is
        /// whichever message produced this reply: the DELIVER request when polling, or the sent
        /// declaration or notice when an ECC comes back directly from Send. That message's UniqueID
        /// is what CreateConfirmMessage marks as status 1. If a handler throws, for example because
        /// no declaration matches, both the save and the CONFIRM are skipped for this message.
        /// </summary>
        private void ProcessECC(XDocument messageData, string deliverMessage)
        {
            // The first MessageType element selects the handler; an unknown type runs no handler
            // but is still saved and confirmed.
            string messageType = messageData.Descendants("MessageType").FirstOrDefault().Value.ToString();
            DateTime statusDateTime = DateTime.Now;
            SendStatusInfo("ProcessingECC", "Obrada ECC poruke (" + messageType + ").", "Kreiranje ECC poruke preuzete sa servera.", null, null, messageType);
            switch (messageType)
            {
                // Handlers for declaration events return the timestamp they parsed; the arrival,
                // discrepancy, access-code and certificate handlers below return nothing.
                case "ND012A":
                    //Registrovana (primljena) deklaracija
                    statusDateTime = ProcesND012A(messageData);
                    break;
                case "ND028A":
                    //Prihvaćene (prihvaćena i potvrđena) deklaracija 
                    statusDateTime = ProcesND028A(messageData);
                    break;
                case "ND029A":
                    //Nije primljena (Nije prihvaćena i nepotvrđena) deklaracija
                    statusDateTime = ProcesND029A(messageData);
                    break;
                case "ND045A":
                    //Otpis deklaracije
                    statusDateTime = ProcesND045A(messageData);
                    break;
                case "ND004A":
                    //Izmenjena (registrovana) deklaracija
                    statusDateTime = ProcesND004A(messageData);
                    break;
                case "ND060A":
                    //Kontrolna obrada u toku
                    statusDateTime = ProcesND060A(messageData);
                    break;
                case "ND051A":
                    //Proces deklaracije je dozvoljen – prebačaj robe
                    statusDateTime = ProcesND051A(messageData);
                    break;
                case "ND009A":
                    //Obrađeno otkazivanje deklaracije – protestno obaveštenje (poništena/otkazana deklaracija)
                    statusDateTime = ProcesND009A(messageData);
                    break;
                case "ND043A":
                    //Prislo pošiljci – pošiljka odbijena
                    ProcesND043A(messageData);
                    break;
                case "ND100A":
                    //Pošiljka na odredištu – prihvaćena – rasterećenje u roku – zatvaranje tranzita (primljen pošiljka)
                    ProcesND100A(messageData);
                    break;
                case "ND025A":
                    //Prihvatanje izveštaja o odstupanju (potvrda istovara ako je pošiljka bila otvorena za istovar) 
                    ProcesND025A(messageData);
                    break;
                case "ND140A":
                    //Pošiljka nije primljena – rasterećenje nije u roku
                    ProcesND140A(messageData);
                    break;
                case "ND019A":
                    //Odstupanje pri istovaru – odluka o odstupanju
                    ProcesND019A(messageData);
                    break;
                case "ND223A":
                    //Odgovor na zahtev za pristanak radi korišćenja podataka u posedu trećih lica i u okviru njihovih evidencija
                    ProcesND223A(messageData);
                    break;
                case "ND906A":
                    //Potvrda o isteku važenja sertifikata sa kojim je predmetna poruka potpisana
                    ProcesND906A(messageData);
                    break;
            }

            // Saving comes before the confirmation, so the received data is already in the
            // database before the server is told it was taken. A repeated UniqueID is skipped
            // inside SaveIncomingMessage.
            SaveIncomingMessage(messageData, deliverMessage);

            SendStatusInfo("ECCReceived", "Uspešno preuzimanje ECC poruke (" + messageType + ").", "Uspešno preuzimanje ECC poruke preuzete sa servera.", null, null, messageType);
            SendConfirm(messageData, deliverMessage);
        }

        /// <summary>
        /// Stores an incoming ECC message as a received row (operation RECEIVE, status 1, source
        /// "02") unless a row with its UniqueID already exists, so a message delivered twice is
        /// stored once. The row is linked to a declaration and an arrival through the ScenarioID
        /// that this gateway's participant carries in the header.
        /// </summary>
        private void SaveIncomingMessage(XDocument messageDoc, string deliverMessage)
        {
            XElement header = messageDoc.Descendants("Header").FirstOrDefault();
            XElement lrn = messageDoc.Descendants("LRN").FirstOrDefault();
            // The header must contain UniqueID; a missing element makes the Value access throw
            // before anything is stored.
            string uniqueID = header.Element("UniqueID").Value.ToString();

            //Snimanje poruke odpovarajuceg tipa u bazi sa statusom primljena "1"
            if (!_repository.CheckMessageForMessageUniqueID(uniqueID))
            {
                // The header's participants must include this gateway's
                // CommunicationAuthorizationID. Otherwise FirstOrDefault returns null and reading
                // ScenarioID throws.
                string scenarioID = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;
                // Both lookups return 0 when nothing matches, and the checks below leave DID or
                // DAID unset in that case rather than storing 0.
                int did = GetDIDForScenarioID(scenarioID);
                int daid = GetDAIDForScenarioID(scenarioID);
                NCTSMessage msg = _repository.CreateNCTSMessage();
                msg.OperationType = "RECEIVE";
                msg.UniqueID = Guid.Parse(header.Element("UniqueID").Value.ToString());
                msg.Version = header.Element("Version").Value.ToString();
                msg.Domain = header.Element("Domain").Value.ToString();
                msg.MessageType = header.Element("Message").Element("MessageType").Value.ToString();
                msg.MessageStatus = 1;
                msg.EmpID = ApplicationContext.Current.User.EmpID;
                msg.MessageSource = "02";
                if (did != 0) msg.DID = did;
                if (daid != 0) msg.DAID = daid;

                // Every participant in the header is copied, each with its ScenarioID, which must
                // parse as a GUID.
                foreach (var p in header.Element("Participants").Descendants("Participant"))
                {
                    MessageParticipant prt = new MessageParticipant();
                    prt.CommAuthID = p.Element("CommunicationAuthorizationID").Value.ToString();
                    prt.ScenarioID = Guid.Parse(p.Element("ScenarioID").Value.ToString());
                    prt.AppID = (p.Element("AppID") != null ? p.Element("AppID").Value.ToString() : "");
                    prt.AppVersion = (p.Element("AppVersion") != null ? p.Element("AppVersion").Value.ToString() : "");
                    // This gateway's own participant is stored with the company's TIN instead of
                    // any OrganizationID in the message; other participants keep theirs, or an
                    // empty string when it is absent.
                    if (prt.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID)
                    {
                        prt.OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN;
                    }
                    else
                    {
                        prt.OrganizationID = (p.Element("OrganizationID") != null ? p.Element("OrganizationID").Value.ToString() : "");
                    }
                    msg.MessageParticipants.Add(prt);
                }

                // The whole ECC document is stored on one line, without formatting whitespace, as
                // the message data.
                msg.NCTSMessageData = new NCTSMessageData { MessageID = msg.MessageID, MessageData = messageDoc.ToString(System.Xml.Linq.SaveOptions.DisableFormatting) };

                _repository.Save();

                SendStatusInfo("CreatedECCMessage", "Kreirana poruka.", "Kreirana je ECC poruka.", null, null, new NCTSMessageDataExchangeStatus { MessageID = msg.MessageID, MessageStatus = 2, MessageType = msg.MessageType, Domain = msg.Domain, UniqueID = msg.UniqueID.ToString(), OperationType = msg.OperationType, Description = "ECC poruka" });
            }
        }

        /// <summary>
        /// Answers a received ECC message with a signed CONFIRM and sends it through
        /// GWService.Confirm. Its reply goes through the same dispatcher, so an ACK, a list or even
        /// another ECC in that reply is handled as it would be anywhere else.
        /// </summary>
        private void SendConfirm(XDocument messageDoc, string deliverMessage)
        {
            XElement header = messageDoc.Descendants("Header").FirstOrDefault();
            //Kreiranje CONFIRM poruke i slanje u odgovoru na DELIVER poruku
            SendStatusInfo("CreatingConfirmMessage", "Kreiranje CONFIRM poruke (" + header.Element("UniqueID").Value.ToString() + ").", "Kreiranje CONFIRM poruke za preuzimanje podataka sa servera.", null, null, header.Element("UniqueID").Value.ToString());
            string confirmMessage = CreateConfirmMessage(messageDoc, deliverMessage);
            SendStatusInfo("SendConfirmMessage", "Slanje CONFIRM poruke (" + header.Element("UniqueID").Value.ToString() + ").", "Slanje CONFIRM poruke za preuzimanje podataka sa servera.", null, null, header.Element("UniqueID").Value.ToString());
            string response = GWService.Confirm(confirmMessage);
            ProcessResponseMessage(response, confirmMessage);
        }

        /// <summary>
        /// Builds the CONFIRM envelope for a received message. Its MessageIdentifier is the
        /// received message's UniqueID, and only this gateway appears as a participant, under a
        /// freshly generated ScenarioID. As a side effect, the DELIVER (or sent) message behind the
        /// reply is marked as status 1 while the CONFIRM is being built, before it is sent, so a
        /// later failure to send the CONFIRM does not undo that status.
        /// </summary>
        private string CreateConfirmMessage(XDocument messageDoc, string deliverMessage)
        {
            XElement header = messageDoc.Descendants("Header").FirstOrDefault();
            XElement lrn = messageDoc.Descendants("LRN").FirstOrDefault();
            string uniqueID = header.Element("UniqueID").Value.ToString();
            // Created with new NCTSMessage() rather than through the repository; it only serves as
            // input for serialization.
            NCTSMessage msg = new NCTSMessage();
            msg.OperationType = "CONFIRM";
            msg.UniqueID = Guid.NewGuid();
            msg.Version = "1.0";
            msg.Domain = "NCTS";
            msg.MessageType = "ADM001";
            msg.MessageStatus = 0;
            msg.EmpID = ApplicationContext.Current.User.EmpID;
            msg.MessageSource = "01";
            msg.MessageIdentifier = Guid.Parse(uniqueID);

            //Ucesnici sa strane prijema
            string scenarioID = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;

            // One new ScenarioID is generated per CONFIRM and is used in place of the ScenarioID
            // the message carried for this gateway.
            Guid commonscn = Guid.NewGuid();
            foreach (var p in header.Element("Participants").Descendants("Participant"))
            {
                MessageParticipant prt = new MessageParticipant();
                prt.CommAuthID = p.Element("CommunicationAuthorizationID").Value.ToString();
                prt.ScenarioID = Guid.Parse(p.Element("ScenarioID").Value.ToString());
                // Participants other than this gateway are skipped by the continue below, so every
                // participant added to the CONFIRM is this gateway's own.
                if (prt.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID)
                {
                    prt.ScenarioID = commonscn;
                }
                else
                {
                    //Preskačem jer ne želim da prosledjujem ostalim učesnicima
                    continue;
                }
                prt.AppID = (p.Element("AppID") != null ? p.Element("AppID").Value.ToString() : "");
                prt.AppVersion = (p.Element("AppVersion") != null ? p.Element("AppVersion").Value.ToString() : "");
                if (prt.CommAuthID == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID)
                {
                    prt.OrganizationID = ApplicationContext.Current.CompanyData.CompanyTIN;
                }
                else
                {
                    prt.OrganizationID = (p.Element("OrganizationID") != null ? p.Element("OrganizationID").Value.ToString() : "");
                }
                msg.MessageParticipants.Add(prt);
            }

            SendStatusInfo("CreatedCONFIRMMessage", "Kreirana poruka.", "Kreirana je CONFIRM poruka.", null, null, new NCTSMessageDataExchangeStatus { MessageID = msg.MessageID, MessageStatus = 0, MessageType = msg.MessageType, Domain = msg.Domain, UniqueID = msg.UniqueID.ToString(), OperationType = msg.OperationType, Description = "CONFIRM poruka" });

            //Generisanje CONFIRM poruke sa trenutnom porukom generisanom oko RESPONSE-a
            XDocument origmessageDoc = XDocument.Parse(deliverMessage);
            // The first UniqueID under the first Header of the originating message identifies the
            // stored row to mark as confirmed.
            string origUniqueID = origmessageDoc.Descendants("Header").FirstOrDefault().Descendants("UniqueID").FirstOrDefault().Value;
            // Marks that row as status 1 and, if it has no data yet, stores the originating XML as
            // its data.
            ConfirmMessageStatus(origUniqueID, deliverMessage);
            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(NCTSMessage), NCTSMessage.GetSerializerOverrides());
            serializer.Serialize(stream, msg);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            string messageXml = reader.ReadToEnd();
            reader.Close();

            string transformedMessage = TransformXml(messageXml, ApplicationContext.Current.GWParameters.XSLTFolder + "/NCTSDelivery.xslt");

            XmlDocument msgDoc = new XmlDocument();
            msgDoc.LoadXml(transformedMessage);
            XmlElement messIdEl = msgDoc.CreateElement("MessageIdentifier");
            // The CONFIRM refers to the received message by its UniqueID, appended under the first
            // Data element after the XSLT has run.
            messIdEl.InnerText = header.Element("UniqueID").Value.ToString();
            msgDoc.GetElementsByTagName("Data").Item(0).AppendChild(messIdEl);

            // Signing happens after the identifier is appended, so the signature covers it.
            Signer signer = XAdESSigner.Current;
            signer.Sign(msgDoc);

            return msgDoc.InnerXml;
        }

        /// <summary>
        /// Handles an acknowledgement reply. An ACK marks the stored message whose UniqueID equals
        /// Reference as status 1; a NAK only reports the error text. Because a NAK leaves the
        /// status at 0, a rejected outgoing message is selected again on the next run. Other Result
        /// values are ignored. Result and Reference must be present, or the Value access throws.
        /// </summary>
        private void ProcessAcknowledgement(XElement messageData, string message)
        {
            string ackResult = messageData.Element("Result").Value.ToString();
            switch (ackResult)
            {
                case "ACK":
                    //Prijem potvrde za kreiranu poruku - oznaciti poruku kao poslatu
                    string messageReference = messageData.Element("Reference").Value.ToString();
                    ConfirmMessageStatus(messageReference, message);
                    SendStatusInfo("ACKResponse", "ACK (" + messageReference + ").", "Potvrdan odgovor o prijemu poruke koja je poslata ka serveru.", null, null, messageReference);
                    break;
                case "NAK":
                    string mRef = messageData.Element("Reference").Value.ToString();
                    // The error text is built the same way as for a polling NAK: each optional
                    // element adds its labelled line only when present.
                    string errorMessage = (messageData.Element("errCode") != null ? " (X) Kod: " + messageData.Element("errCode").Value.ToString() : "");
                    errorMessage += (messageData.Element("ErrorType") != null ? "\r\n (X) Tip greške: " + messageData.Element("ErrorType").Value.ToString() : "");
                    errorMessage += (messageData.Element("ErrorDescription") != null ? "\r\n (X) Opis: " + messageData.Element("ErrorDescription").Value.ToString() : "");
                    errorMessage += (messageData.Element("ErrorData") != null ? "\r\n (X) Podaci: " + messageData.Element("ErrorData").Value.ToString() : "");
                    SendStatusInfo("NAKResponse", "NAK (" + mRef + ").\r\n" + errorMessage, "Negativan odgovor o prijemu poruke koja je poslata ka serveru.", null, null, mRef);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Marks a stored message, found by UniqueID, as status 1 and stamps StatusDT. It uses its
        /// own repository, so the save does not depend on, or flush, pending changes in
        /// _repository. An unknown reference is ignored. Existing message data is kept, and
        /// sentMessage is stored only when the row has none.
        /// </summary>
        private void ConfirmMessageStatus(string messageReference, string sentMessage)
        {
            using (NCTSMessageRepository repo = new NCTSMessageRepository())
            {
                NCTSMessage msg = repo.GetMessageForMessageUniqueID(messageReference);
                if (msg != null)
                {
                    msg.MessageStatus = 1;
                    msg.StatusDT = DateTime.Now;
                    if (msg.NCTSMessageData == null)
                    {
                        // The stored data is the XML that was actually sent, so it already
                        // includes the signature.
                        msg.NCTSMessageData = new NCTSMessageData { MessageID = msg.MessageID, MessageData = sentMessage };
                    }
                    repo.Save();
                }
            }
        }

        /// <summary>
        /// Registrovana deklaracija
        /// </summary>
        /// <param name="messageDoc"></param>
        /// <returns></returns>
        private DateTime ProcesND012A(XDocument messageDoc)
        {
            // The declaration is found by the LRN in the first Header under Data. A missing LRN
            // element or an unknown LRN throws, and ProcessECC then stores and confirms nothing.
            string lrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("LRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForLRN(lrn);
                //Status poruke koji je prispeo
                //Postavljanje polja J18 u tabeli
                string regTS = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("RegistrationTimestamp").Value;
                DateTime regDateTime = DateTime.Now;
                // TryParse writes its out value even when it fails, leaving DateTime.MinValue. In
                // that case RgstTS is left unchanged and MinValue is returned; the DateTime.Now
                // initializer is replaced either way.
                if (DateTime.TryParse(regTS, out regDateTime))
                {
                    dec.RgstTS = regDateTime;
                }
                // The declaration is marked registered whether or not the timestamp parsed.
                dec.IsRegistered = true;
                // The field changes are saved before SetStatus records status "012".
                decRepository.Save(true);
                decRepository.SetStatus(dec.DID, "012");
                return regDateTime; 
            }

        }

        /// <summary>
        /// Prihvaćene (prihvaćena i potvrđena) deklaracija
        /// </summary>
        /// <param name="messageDoc"></param>
        /// <returns></returns>
        private DateTime ProcesND028A(XDocument messageDoc)
        {
            string lrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("LRN").Value;
            // MRN is read up front, so this message type must carry an MRN element even when the
            // declaration already has one.
            string mrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("MRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForLRN(lrn);
                //Dodavanje u polja
                //H01 - Datum vreme prihvatanja
                string acceptDateTime = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("AcceptanceDateTime").Value;
                DateTime accdt = DateTime.Now;
                // AcceptDT is set only when AcceptanceDateTime parses; otherwise it is unchanged
                // and DateTime.MinValue is returned.
                if (DateTime.TryParse(acceptDateTime, out accdt))
                {
                    dec.AcceptDT = accdt;
                }
                //A1-Referentni broj
                if (string.IsNullOrEmpty(dec.MRN))
                {
                    dec.MRN = mrn; //Postavljanje MRN broja
                    dec.IsRegistered = true;
                }
                decRepository.Save(true);
                decRepository.SetStatus(dec.DID, "028");
                return accdt;
            }
        }

        /// <summary>
        /// Nije primljena (Nije prihvaćena i nepotvrđena) deklaracija
        /// </summary>
        /// <param name="messageDoc"></param>
        private DateTime ProcesND029A(XDocument messageDoc)
        {
            string lrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("LRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForLRN(lrn);
                // IssuingDate must be present; only a value that fails to parse is tolerated,
                // leaving IssueDT unchanged.
                string issueDate = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("IssuingDate").Value;
                DateTime isudt = DateTime.Now;
                if (DateTime.TryParse(issueDate, out isudt))
                {
                    dec.IssueDT = isudt;
                }
                // The declaration is saved even when nothing changed, then status "029" is
                // recorded.
                decRepository.Save(true);
                decRepository.SetStatus(dec.DID, "029");
                return isudt;
            }
        }

        /// <summary>
        /// Otpis
        /// </summary>
        /// <param name="messageDoc"></param>
        /// <returns></returns>
        private DateTime ProcesND045A(XDocument messageDoc)
        {
            // Write-off messages are matched by MRN, not LRN, so the declaration must already have
            // received its MRN.
            string mrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("MRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForMRN(mrn);
                string wodate = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("WriteOffDate").Value;
                DateTime wroffdt = DateTime.Now;
                // Save runs only when the write-off date parses, but status "045" below is set
                // either way.
                if (DateTime.TryParse(wodate, out wroffdt))
                {
                    dec.WriteOffDate = wroffdt;
                    decRepository.Save(true);
                }
                decRepository.SetStatus(dec.DID, "045");
                return wroffdt;
            }
        }

        /// <summary>
        /// Izmenjena (registrovana) deklaracija
        /// </summary>
        /// <param name="messageDoc"></param>
        private DateTime ProcesND004A(XDocument messageDoc)
        {
            // Amendments are matched by LRN; status "004" is set before the timestamp is read, so
            // it is recorded even if the Amendment part is missing and the lookup below throws.
            string lrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("LRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForLRN(lrn);
                decRepository.SetStatus(dec.DID, "004");
                //Polje H34 AC1 Datum i vreme prihvatanja izmene
                string eccTS = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Amendment").FirstOrDefault().Element("TimeStamp").Value;
                DateTime eccdt = DateTime.Now;
                if (DateTime.TryParse(eccTS, out eccdt))
                {
                    // AmdTS is saved only when the timestamp parses.
                    dec.AmdTS = eccdt;
                    decRepository.Save(true);
                }
                return eccdt;
            }
        }

        /// <summary>
        /// Kontrolna obrada u toku
        /// </summary>
        /// <param name="messageDoc"></param>
        private DateTime ProcesND060A(XDocument messageDoc)
        {
            // Matched by MRN; ControlDT is saved only when ControlNotificationDate parses, while
            // status "060" is always set.
            string mrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("MRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForMRN(mrn);
                string cnd = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("ControlNotificationDate").Value;
                DateTime condate = DateTime.Now;
                if (DateTime.TryParse(cnd, out condate))
                {
                    dec.ControlDT = condate;
                    decRepository.Save(true);
                }

                decRepository.SetStatus(dec.DID, "060");
                return condate;
            }
        }

        /// <summary>
        /// Proces deklaracije je dozvoljen – prebačaj robe 
        /// </summary>
        /// <param name="messageDoc"></param>
        private DateTime ProcesND051A(XDocument messageDoc)
        {
            // Only status "051" is recorded; nothing is read from the message beyond the LRN, and
            // the current time is returned.
            string lrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("LRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForLRN(lrn);
                decRepository.SetStatus(dec.DID, "051");
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Obrađeno otkazivanje deklaracije – protestno obaveštenje (poništena/otkazana deklaracija) 
        /// </summary>
        /// <param name="messageDoc"></param>
        private DateTime ProcesND009A(XDocument messageDoc)
        {
            // Both elements are read as XElement so that either may be absent without a throw at
            // this point.
            XElement mrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("MRN");
            XElement lrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("LRN");
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec;
                // MRN takes precedence when present; otherwise LRN is used, and if both are
                // missing the LRN Value access throws.
                if (mrn != null)
                {
                    dec = decRepository.GetDeclarationForMRN(mrn.Value);
                }
                else
                {
                    dec = decRepository.GetDeclarationForLRN(lrn.Value);
                }

                string candate = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("CancellationDate").Value;
                DateTime condate = DateTime.Now;
                // CancelTS is saved only when CancellationDate parses; status "009" is recorded
                // either way.
                if (DateTime.TryParse(candate, out condate))
                {
                    dec.CancelTS = condate;
                    decRepository.Save(true);
                }

                decRepository.SetStatus(dec.DID, "009");
                return condate;
            }
        }

        #region Arrival notice messages
        /// <summary>
        /// The arrival record is found only through this gateway's ScenarioID in the header. There
        /// is no MRN fallback here, so an unmatched scenario makes da null and the DAID access
        /// throws.
        /// </summary>
        private void ProcesND043A(XDocument messageDoc)
        {
            string scenarioID = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;
            using (DeclarationArrivalRepository daRepo = new DeclarationArrivalRepository())
            {
                DeclarationArrival da = daRepo.GetDeclarationArrivalForScenarioID(scenarioID);
                daRepo.SetStatus(da.DAID, "043");
            }
        }

        private void ProcesND100A(XDocument messageDoc)
        {
            string mrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("MRN").Value;
            string scenarioID = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;
            using (DeclarationArrivalRepository daRepo = new DeclarationArrivalRepository())
            {
                // Scenario lookup first; if no arrival shares this ScenarioID, the MRN from the
                // Data header is tried next.
                DeclarationArrival da = daRepo.GetDeclarationArrivalForScenarioID(scenarioID);
                if (da == null)
                {
                    //Ako nema sa istim scenario idem pokusava se pronalazak po mrn 
                    da = daRepo.GetDeclarationArrivalForMRN(mrn);
                }
                // If neither lookup matches, da is null and this throws, so ProcessECC neither
                // stores nor confirms the message.
                daRepo.SetStatus(da.DAID, "100");
            }
        }

        private void ProcesND025A(XDocument messageDoc)
        {
            string mrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("MRN").Value;
            string scenarioID = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;
            using (DeclarationArrivalRepository daRepo = new DeclarationArrivalRepository())
            {
                // Same two-step lookup as ProcesND100A: ScenarioID first, then MRN.
                DeclarationArrival da = daRepo.GetDeclarationArrivalForScenarioID(scenarioID);
                if (da == null)
                {
                    //Ako nema sa istim scenario idem pokusava se pronalazak po mrn 
                    da = daRepo.GetDeclarationArrivalForMRN(mrn);
                }
                daRepo.SetStatus(da.DAID, "025");
            }
        }
        #endregion

        #region Non arrival info messages
        /// <summary>
        /// Records a customs request for non-arrival information: the declaration, found by MRN,
        /// gets status "140" and a new DeclNonArrivalRequest row. Verdict, Justification and
        /// Instructions come from the first Decision element, and all three must be present.
        /// </summary>
        private void ProcesND140A(XDocument messageDoc)
        {
            string mrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("MRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForMRN(mrn);
                // The status is set before the Decision and Enquiry parts are read, so a missing
                // element there throws after status "140" has already been requested.
                decRepository.SetStatus(dec.DID, "140");
                //Dodavanje podataka u evidenciju
                //DDI04	Kontrolna obrada: primljen zahtev za dostavljanje informacija o nedolasku robe 	//ND140	
                DeclNonArrivalRequest nrInfo = new DeclNonArrivalRequest(); 
                nrInfo.DID = dec.DID;
                // CDate is the local receive time, not a time taken from the message.
                nrInfo.CDate = DateTime.Now;
                nrInfo.Verdict = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Decision").FirstOrDefault().Element("Verdict").Value;
                nrInfo.Justification = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Decision").FirstOrDefault().Element("Justification").Value;
                nrInfo.Instructions = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Decision").FirstOrDefault().Element("Instructions").Value;
                nrInfo.DeclStatusID = "140";
                DateTime aToReactDT;
                // RequestDate and DateLimitResponse are copied only when they parse; otherwise
                // those properties keep whatever value a new DeclNonArrivalRequest starts with.
                // Both elements must still exist in the first Enquiry.
                if (DateTime.TryParse(messageDoc.Descendants("Data").FirstOrDefault().Descendants("Enquiry").FirstOrDefault().Element("RequestDate").Value, out aToReactDT))
                {
                    nrInfo.RequestDate = aToReactDT;
                }
                DateTime dateLimitResponse;
                if (DateTime.TryParse(messageDoc.Descendants("Data").FirstOrDefault().Descendants("Enquiry").FirstOrDefault().Element("DateLimitResponse").Value, out dateLimitResponse))
                {
                    nrInfo.DateLimitResponse = dateLimitResponse; 
                }
                // The request row is added through the same repository that set the declaration
                // status.
                decRepository.AddNonArrivalRequest(nrInfo);
            }
        }
        #endregion

        #region Discrepancy messages
        /// <summary>
        /// Records an unloading discrepancy decision: status "019" on the declaration, found by
        /// MRN, plus a DeclDiscrepancy row.
        /// </summary>
        private void ProcesND019A(XDocument messageDoc)
        {
            string mrn = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("MRN").Value;
            using (DeclarationRepository decRepository = new DeclarationRepository())
            {
                Declaration dec = decRepository.GetDeclarationForMRN(mrn);
                decRepository.SetStatus(dec.DID, "019");
                //Dodavanje podataka u evidenciju
                //DDI05		Kontrolna obrada:Zatvaranje tranzita	//ND019
                DeclDiscrepancy discrepancies = new DeclDiscrepancy();
                discrepancies.DID = dec.DID;
                discrepancies.CDate = DateTime.Now;
                discrepancies.DeclStatusID = "019";
                DateTime discNotDT;
                // DiscrepanciesNotificationDate must be present; only a parse failure is
                // tolerated, leaving NotificationDate unset.
                if (DateTime.TryParse(messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("DiscrepanciesNotificationDate").Value, out discNotDT))
                {
                    discrepancies.NotificationDate = discNotDT;
                }
                // The notification text is optional and copied only when the element exists.
                if (messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("DiscrepanciesNotificationText") != null)
                {
                    discrepancies.NotificationText = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("DiscrepanciesNotificationText").Value;
                }
                decRepository.AddDiscrepancy(discrepancies);
            }
        }
        #endregion

        #region GMS messages
        /// <summary>
        /// Applies a customs answer to a third-party data access request, found by RequestID. Every
        /// AccessCodes element in the message is matched by its AccessCode value against the
        /// request's codes, and a match gets StatusID 1. Example: a request holding codes A and B
        /// and an answer listing B and C sets only B; C is ignored.
        /// </summary>
        private void ProcesND223A(XDocument messageDoc)
        {
            string requestID = messageDoc.Descendants("Data").FirstOrDefault().Descendants("Header").FirstOrDefault().Element("RequestID").Value;
            using (ACRequestRepository acrRepository = new ACRequestRepository())
            {
                GMSACRequest acr = acrRepository.GetACRequestFull(requestID);

                foreach (XElement acceptedCode in messageDoc.Descendants("AccessCodes"))
                {
                    // If the request was not found, acr is null and this line throws on the first
                    // AccessCodes element; with no AccessCodes elements, the loop never touches
                    // acr.
                    GMSAccessCode soughtCode = acr.GMSAccessCodes.FirstOrDefault(ac => ac.AccessCode == acceptedCode.Element("AccessCode").Value);
                    if (soughtCode != null)
                    {
                        // The code is accepted by customs.
                        soughtCode.StatusID = 1;
                    }
                }
                // One save covers every code status changed in the loop.
                acrRepository.Save();
            }
        }
        #endregion
        #region PKI
        /// <summary>
        /// Handles a notice about the certificate used to sign a message. The ScenarioID is looked
        /// up first among declarations: a match gets status "906", and so does its non-arrival info
        /// if one exists. Arrivals are checked only when no declaration matched. If nothing
        /// matches, the message is still stored and confirmed by ProcessECC, without any status
        /// change.
        /// </summary>
        private void ProcesND906A(XDocument messageDoc)
        {
            string scenarioID = messageDoc.Descendants("Header").FirstOrDefault().Descendants("Participant").FirstOrDefault(e => e.Element("CommunicationAuthorizationID").Value == ApplicationContext.Current.GWParameters.CommunicationAuthorizationID).Element("ScenarioID").Value;
            // Records whether a declaration matched, so that the arrival lookup runs only when
            // none did.
            bool declfound = false;
            using (DeclarationRepository repo = new DeclarationRepository())
            {
                Declaration dec = repo.GetDeclarationForScenarioID(scenarioID);
                if (dec != null)
                {
                    repo.SetStatus(dec.DID, "906");
                    declfound = true;
                    using (NonArrivalInfoRepository repo1 = new NonArrivalInfoRepository())
                    {
                        DeclNonArrivalInfo info = repo1.GetNonArrivalInfoFullForDeclaration(dec.DID);
                        if (info != null)
                        {
                            repo1.SetStatus(info.NAIID, "906");
                        }
                    }
                }
            }

            if (!declfound)
            {
                using (DeclarationArrivalRepository repo = new DeclarationArrivalRepository())
                {
                    DeclarationArrival da = repo.GetDeclarationArrivalForScenarioID(scenarioID);
                    if (da != null)
                    {
                        repo.SetStatus(da.DAID, "906");
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Create xml messages
        /// <summary>
        /// Builds the signed ND015A declaration message: it loads the stored message with its
        /// details, builds the envelope, replaces the Data body with the transformed declaration,
        /// and signs last. Any exception is rethrown, so SendDeclarationMessage reports it and the
        /// message stays at status 0.
        /// </summary>
        private string CreateDeclarationMessage(int messageID)
        {
            SendStatusInfo("CreatingSendMessage", "Kreiranje poruke ND015A.", "Kreiranje poruke za slanje deklaracije.", messageID, null, null);
            try
            {
                NCTSMessage msg = _repository.GetMessageFull(messageID);
                XmlDocument signedMessage = GenerateMessageXmlDoc(msg);

                SendStatusInfo("CreatingSendMessage", "Upisivanje podataka ND015A.", "Generisanje podatkovanog dela poruke na osnovu deklaracije.", messageID, null, null);

                // A message without a DID passes 0 to the declaration lookup.
                AppendMessageND015(msg.DID ?? 0, signedMessage);

                SendStatusInfo("CreatingSendMessage", "Potpisivanje poruke ND015A.", "Potpisivanje koverte sa kvalifikovanim elektronskim potpisom.", messageID, null, null);
                // Signing comes after the body is filled in, so the signature covers the
                // declaration data.
                Signer signer = XAdESSigner.Current;
                signer.Sign(signedMessage);

                return signedMessage.InnerXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Loads the full declaration in a repository that is disposed before serialization. It
        /// then serializes it with the type's overrides and runs it through ND015A.xslt.
        /// </summary>
        private void AppendMessageND015(int did, XmlDocument signedMessage)
        {
            Declaration dec;
            using (DeclarationRepository repo = new DeclarationRepository())
            {
                dec = repo.GetDeclarationFull(did);
            }

            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides());
            serializer.Serialize(stream, dec);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            string messageXml = reader.ReadToEnd();
            reader.Close();

            string transformedMessage = TransformXml(messageXml, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND015A.xslt");
            // Setting InnerXml replaces everything inside the first Data element, so any content
            // that GenerateMessageXmlDoc placed there is dropped. The DELIVER and CONFIRM builders
            // append to Data instead.
            signedMessage.GetElementsByTagName("Data").Item(0).InnerXml = transformedMessage;
        }

        /// <summary>
        /// Same build sequence as CreateDeclarationMessage, using the ND013A amendment transform
        /// over the same declaration record.
        /// </summary>
        private string CreateUpdateMessage(int messageID)
        {
            SendStatusInfo("CreatingSendMessage", "Kreiranje poruke ND013A.", "Kreiranje poruke za slanje izmena registrovane deklaracije.", messageID, null, null);
            try
            {
                NCTSMessage msg = _repository.GetMessageFull(messageID);
                XmlDocument signedMessage = GenerateMessageXmlDoc(msg);

                SendStatusInfo("CreatingSendMessage", "Upisivanje podataka ND013A.", "Generisanje podatkovanog dela poruke na osnovu deklaracije.", messageID, null, null);

                // The amendment body is built from the full current declaration record, not from a
                // stored list of changes.
                AppendMessageND013(msg.DID ?? 0, signedMessage);

                SendStatusInfo("CreatingSendMessage", "Potpisivanje poruke ND013A.", "Potpisivanje koverte sa kvalifikovanim elektronskim potpisom.", messageID, null, null);
                Signer signer = XAdESSigner.Current;
                signer.Sign(signedMessage);

                return signedMessage.InnerXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Identical to AppendMessageND015 except for the stylesheet, ND013A.xslt.
        /// </summary>
        private void AppendMessageND013(int did, XmlDocument signedMessage)
        {
            Declaration dec;
            using (DeclarationRepository repo = new DeclarationRepository())
            {
                dec = repo.GetDeclarationFull(did);
            }

            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides());
            serializer.Serialize(stream, dec);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            string messageXml = reader.ReadToEnd();
            reader.Close();

            string transformedMessage = TransformXml(messageXml, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND013A.xslt");
            signedMessage.GetElementsByTagName("Data").Item(0).InnerXml = transformedMessage;
        }

        /// <summary>
        /// Same build sequence, using the ND014A cancellation transform over the declaration.
        /// </summary>
        private string CreateCancelationMessage(int messageID)
        {
            SendStatusInfo("CreatingSendMessage", "Kreiranje poruke ND014A.", "Kreiranje poruke za poništavanje registrovane deklaracije.", messageID, null, null);
            try
            {
                NCTSMessage msg = _repository.GetMessageFull(messageID);
                XmlDocument signedMessage = GenerateMessageXmlDoc(msg);

                SendStatusInfo("CreatingSendMessage", "Upisivanje podataka ND014A.", "Generisanje podatkovanog dela poruke na osnovu deklaracije.", messageID, null, null);

                AppendMessageND014(msg.DID ?? 0, signedMessage);

                SendStatusInfo("CreatingSendMessage", "Potpisivanje poruke ND014A.", "Potpisivanje koverte sa kvalifikovanim elektronskim potpisom.", messageID, null, null);
                Signer signer = XAdESSigner.Current;
                signer.Sign(signedMessage);

                return signedMessage.InnerXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Identical to AppendMessageND015 except for the stylesheet, ND014A.xslt.
        /// </summary>
        private void AppendMessageND014(int did, XmlDocument signedMessage)
        {
            Declaration dec;
            using (DeclarationRepository repo = new DeclarationRepository())
            {
                dec = repo.GetDeclarationFull(did);
            }

            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides());
            serializer.Serialize(stream, dec);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            string messageXml = reader.ReadToEnd();
            reader.Close();

            string transformedMessage = TransformXml(messageXml, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND014A.xslt");
            signedMessage.GetElementsByTagName("Data").Item(0).InnerXml = transformedMessage;
        }

        /// <summary>
        /// Same build sequence, but the body comes from the non-arrival info record referenced by
        /// NAIID; a message without one passes 0.
        /// </summary>
        private string CreateNonArrivalInfoMessage(int messageID)
        {
            SendStatusInfo("CreatingSendMessage", "Kreiranje poruke ND141A.", "Kreiranje poruke za informacije o nedolasku.", messageID, null, null);
            try
            {
                NCTSMessage msg = _repository.GetMessageFull(messageID);
                XmlDocument signedMessage = GenerateMessageXmlDoc(msg);

                SendStatusInfo("CreatingSendMessage", "Upisivanje podataka ND141A.", "Generisanje podatkovanog dela poruke na osnovu deklaracije.", messageID, null, null);

                AppendMessageND141(msg.NAIID ?? 0, signedMessage);

                SendStatusInfo("CreatingSendMessage", "Potpisivanje poruke ND141A.", "Potpisivanje koverte sa kvalifikovanim elektronskim potpisom.", messageID, null, null);
                Signer signer = XAdESSigner.Current;
                signer.Sign(signedMessage);

                return signedMessage.InnerXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The record is read through NonArrivalInfoRepository and transformed with ND141A.xslt.
        /// </summary>
        private void AppendMessageND141(int naiid, XmlDocument signedMessage)
        {
            DeclNonArrivalInfo nai;
            using (NonArrivalInfoRepository repo = new NonArrivalInfoRepository())
            {
                nai = repo.GetNonArrivalInfoFull(naiid);
            }

            MemoryStream stream = new MemoryStream();
            // This is the only serializer in this file built without serializer overrides, so
            // DeclNonArrivalInfo is written with its default XML mapping.
            XmlSerializer serializer = new XmlSerializer(typeof(DeclNonArrivalInfo));
            serializer.Serialize(stream, nai);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            string messageXml = reader.ReadToEnd();
            reader.Close();

            string transformedMessage = TransformXml(messageXml, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND141A.xslt");
            signedMessage.GetElementsByTagName("Data").Item(0).InnerXml = transformedMessage;
        }

        /// <summary>
        /// Same build sequence, with the body taken from the arrival record referenced by DAID; a
        /// message without one passes 0.
        /// </summary>
        private string CreateArrivalNoticeMessage(int messageID)
        {
            //Generisanje poruke za slanje potvrde o dolasku - obavestenje o dolasku
            SendStatusInfo("CreatingSendMessage", "Kreiranje poruke ND007A.", "Kreiranje poruke za obaveštenje o dolasku.", messageID, null, null);
            try
            {
                NCTSMessage msg = _repository.GetMessageFull(messageID);
                XmlDocument signedMessage = GenerateMessageXmlDoc(msg);

                SendStatusInfo("CreatingSendMessage", "Upisivanje podataka ND007A.", "Generisanje podatkovanog dela poruke na osnovu deklaracije.", messageID, null, null);

                AppendMessageND007(msg.DAID ?? 0, signedMessage);

                SendStatusInfo("CreatingSendMessage", "Potpisivanje poruke ND007A.", "Potpisivanje koverte sa kvalifikovanim elektronskim potpisom.", messageID, null, null);
                Signer signer = XAdESSigner.Current;
                signer.Sign(signedMessage);

                return signedMessage.InnerXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Loads the full arrival record, serializes it with its overrides and transforms it with
        /// ND007A.xslt into the Data element.
        /// </summary>
        private void AppendMessageND007(int daid, XmlDocument signedMessage)
        {
            DeclarationArrival da;
            using (DeclarationArrivalRepository decRepository = new DeclarationArrivalRepository())
            {
                da = decRepository.GetDeclarationArrivalFull(daid);
            }

            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(DeclarationArrival), DeclarationArrival.GetSerializerOverrides());
            serializer.Serialize(stream, da);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            string messageXml = reader.ReadToEnd();
            reader.Close();

            string transformedMessage = TransformXml(messageXml, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND007A.xslt");
            signedMessage.GetElementsByTagName("Data").Item(0).InnerXml = transformedMessage;
        }

        /// <summary>
        /// Same build sequence for ND044A; the message's DAID is used to find the unload record.
        /// </summary>
        private string CreateDeclarationUnloadMessage(int messageID)
        {
            //Generisanje poruke za slanje potvrde o istovaru
            SendStatusInfo("CreatingSendMessage", "Kreiranje poruke ND044A.", "Kreiranje poruke za potvrdu istovara.", messageID, null, null);
            try
            {
                NCTSMessage msg = _repository.GetMessageFull(messageID);
                XmlDocument signedMessage = GenerateMessageXmlDoc(msg);

                SendStatusInfo("CreatingSendMessage", "Upisivanje podataka ND044A.", "Generisanje podatkovanog dela poruke na osnovu deklaracije.", messageID, null, null);
                AppendMessageND044(msg.DAID ?? 0, signedMessage);

                SendStatusInfo("CreatingSendMessage", "Potpisivanje poruke ND044A.", "Potpisivanje koverte sa kvalifikovanim elektronskim potpisom.", messageID, null, null);
                Signer signer = XAdESSigner.Current;
                signer.Sign(signedMessage);

                return signedMessage.InnerXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The unload record is found through the arrival it belongs to, keyed by DAID, not by an
        /// unload id of its own.
        /// </summary>
        private void AppendMessageND044(int daid, XmlDocument signedMessage)
        {
            DeclarationUnload du;
            using (DeclarationUnloadRepository decRepository = new DeclarationUnloadRepository())
            {
                du = decRepository.GetDeclarationUnloadFullForArrivalNotice(daid);
            }

            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(DeclarationUnload), DeclarationUnload.GetSerializerOverrides());
            serializer.Serialize(stream, du);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream);
            string messageXml = reader.ReadToEnd();
            reader.Close();

            // The serialized unload record is transformed by ND044A.xslt and replaces the contents
            // of the first Data element.
            string transformedMessage = TransformXml(messageXml, ApplicationContext.Current.GWParameters.XSLTFolder + "/ND044A.xslt");
            signedMessage.GetElementsByTagName("Data").Item(0).InnerXml = transformedMessage;
        }
        #endregion

        #region Varia Methods
        /// <summary>
        /// Returns the DID of the declaration with this LRN, or 0 when none exists.
        /// </summary>
        private int GetDIDForLRN(string LRN)
        {
            int did = 0;
            using (DeclarationRepository repo = new DeclarationRepository())
            {
                Declaration dec = repo.GetDeclarationForLRN(LRN);
                if (dec != null) did = dec.DID;
            }
            return did;
        }

        /// <summary>
        /// Returns 0 when no declaration has this ScenarioID; SaveIncomingMessage reads 0 as "no
        /// declaration link".
        /// </summary>
        private int GetDIDForScenarioID(string scenarioID)
        {
            int did = 0;
            using (DeclarationRepository repo = new DeclarationRepository())
            {
                Declaration dec = repo.GetDeclarationForScenarioID(scenarioID);
                if (dec != null) did = dec.DID;
            }
            return did;
        }

        /// <summary>
        /// Returns 0 when no arrival has this ScenarioID; SaveIncomingMessage then leaves DAID
        /// unset.
        /// </summary>
        private int GetDAIDForScenarioID(string scenarioID)
        {
            int daid = 0;
            using (DeclarationArrivalRepository repo = new DeclarationArrivalRepository())
            {
                DeclarationArrival da = repo.GetDeclarationArrivalForScenarioID(scenarioID);
                if (da != null) daid = da.DAID;
            }
            return daid;
        }
        #endregion
    }
}
