/*
 * Reads and changes customs declarations and their nested documents through one long-lived
 * DeclarationContext, and reads or writes messages and LPS log rows through a short-lived
 * MessageContext opened per call. AddNewDelaration, AttachDelaration and InsertDeclarationGraph
 * only stage changes, and a later Save commits them. Every removal method saves before it returns.
 * Save, Delete, DeleteHouseConsignment and DeleteConsignmentItem check the declaration's status
 * code first, and for status 013 they also check the newest stored message. Save works on the
 * first declaration tracked by the shared context, so one must be loaded, added or attached before
 * it is called.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Velvator.Model;
using System.ComponentModel;
using Velvator.Shared;
using System.Data.Entity.Validation;
using System.Linq.Expressions;

namespace Velvator.Data
{
    /// <summary>
    /// Holds one DeclarationContext for its whole life. Entities read through All, AllIncluding or
    /// the Get methods stay tracked by it until Dispose, and that tracking is how Save later finds
    /// their edits.
    /// </summary>
    public class DeclarationRepository : IDisposable
    {
        /// <summary>
        /// Shared by every method in the class. Any SaveChanges made here, including the ones
        /// inside SetStatus or the delete methods, also commits every other pending edit staged in
        /// this context.
        /// </summary>
        private DeclarationContext _context = new DeclarationContext();

        #region Declaration

        /// <summary>
        /// Returns the set as a query that has not run yet. Callers can add filters, and the
        /// database is only hit when the result is enumerated, which requires this repository to
        /// still be undisposed.
        /// </summary>
        public IQueryable<Declaration> All
        {
            get { return _context.Declarations; }
        }

        /// <summary>
        /// Each expression adds one eager load to the query. For example, AllIncluding(d =&gt;
        /// d.DeclAuths, d =&gt; d.DeclGuarantees) loads both collections with every declaration.
        /// With no arguments, the plain set is returned unchanged.
        /// </summary>
        public IQueryable<Declaration> AllIncluding(params Expression<Func<Declaration, object>>[] includedProperties)
        {
            IQueryable<Declaration> query = _context.Declarations;
            foreach (var includedProperty in includedProperties)
            {
                query = query.Include(includedProperty);
            }
            return query;
        }

        /// <summary>
        /// Only stages the new declaration as Added. Nothing is written until Save or another
        /// method calls SaveChanges on the shared context.
        /// </summary>
        public void AddNewDelaration(Declaration declaration)
        {
            _context.Declarations.Add(declaration);
        }

        /// <summary>
        /// Attaches a declaration built elsewhere as Unchanged, so later edits to it are tracked
        /// and Save can find it in the Local view.
        /// </summary>
        public void AttachDelaration(Declaration declaration)
        {
            _context.Declarations.Attach(declaration);
        }

        /// <summary>
        /// Loads one declaration with every child collection in a single query, down to the
        /// consignment items' own documents. Delete uses this method so the children are loaded and
        /// tracked when the declaration is removed.
        /// </summary>
        public Declaration GetDeclarationFull(int id)
        {
            // A Select inside Include reaches a collection's own collections. For example,
            // DeclTransportEqups.Select(p => p.DeclSeals) loads each equipment entry together with
            // its seals. FirstOrDefault then runs the query filtered by DID.
            var declaration = _context.Declarations
                .Include(d => d.DeclAdditionalReferences)
                .Include(d => d.DeclAddSupplyChainActors)
                .Include(d => d.DeclAddtionalInfoes)
                .Include(d => d.DeclActiveBorderTransMeans)
                .Include(d => d.DeclTransportEqups.Select(p => p.DeclSeals))
                .Include(d => d.DeclTransportEqups.Select(p => p.DeclGoodsReferences))
                .Include(d => d.DeclTransportDocuments)
                .Include(d => d.DeclSupportDocuments)
                .Include(d => d.DeclPrevDocuments)
                .Include(d => d.DeclGuarantees.Select(p => p.DeclGuaranteeReferences))
                .Include(d => d.DeclDepartureTransports)
                .Include(d => d.DeclCountryRoutings)
                .Include(d => d.DeclCOTransits)
                .Include(d => d.DeclCOExits)
                .Include(d => d.DeclAuths)
                .Include(d => d.DeclHouseConsignments.Select(p => p.DeclHCTransportDocuments))
                .Include(d => d.DeclHouseConsignments.Select(p => p.DeclHCSupportDocuments))
                .Include(d => d.DeclHouseConsignments.Select(p => p.DeclHCPrevDocuments))
                .Include(d => d.DeclHouseConsignments.Select(p => p.DeclHCDepartureTransportMeans))
                .Include(d => d.DeclHouseConsignments.Select(p => p.DeclHCAdditionalSCActors))
                .Include(d => d.DeclHouseConsignments.Select(p => p.DeclHCAdditionalReferences))
                .Include(d => d.DeclHouseConsignments.Select(p => p.DeclHCAdditionalInfoes))
                .Include(d => d.DeclHouseConsignments.Select(i => i.DeclConsignmentItems.Select(c => c.DeclCITransportDocuments)))
                .Include(d => d.DeclHouseConsignments.Select(i => i.DeclConsignmentItems.Select(c => c.DeclCIDangerousGoods)))
                .Include(d => d.DeclHouseConsignments.Select(i => i.DeclConsignmentItems.Select(c => c.DeclCISupportingDocuments)))
                .Include(d => d.DeclHouseConsignments.Select(i => i.DeclConsignmentItems.Select(c => c.DeclCIPrevDocuments)))
                .Include(d => d.DeclHouseConsignments.Select(i => i.DeclConsignmentItems.Select(c => c.DeclCIPackagings)))
                .Include(d => d.DeclHouseConsignments.Select(i => i.DeclConsignmentItems.Select(c => c.DeclCIAdditSCActors)))
                .Include(d => d.DeclHouseConsignments.Select(i => i.DeclConsignmentItems.Select(c => c.DeclCIAdditionalReferences)))
                .Include(d => d.DeclHouseConsignments.Select(i => i.DeclConsignmentItems.Select(c => c.DeclCIAdditionalInfoes)))
                .FirstOrDefault(d => d.DID == id);

            // Replaces the loaded collection with a new list sorted by SequenceNumber. Callers
            // therefore see house consignments in the order 1, 2, 3 even if the database returned
            // them as 3, 1, 2.
            declaration.DeclHouseConsignments = declaration.DeclHouseConsignments.OrderBy(i => i.SequenceNumber).ToList();

            return declaration;
        }

        /// <summary>
        /// Vraca deklaraciju na osnovu broja
        /// </summary>
        public Declaration GetDeclarationForLRN(string lrn)
        {
            // Returns null when no declaration has this LRN. If several match, the first row the
            // database returns is used.
            return _context.Declarations.FirstOrDefault(d => d.LRN == lrn);
        }

        /// <summary>
        /// Vraca deklaraciju na osnovu broja
        /// </summary>
        public Declaration GetDeclarationForMRN(string mrn)
        {
            // Returns null when no declaration carries this MRN. No ordering is applied, so among
            // duplicates the database decides which one comes back.
            return _context.Declarations.FirstOrDefault(d => d.MRN == mrn);
        }

        /// <summary>
        /// Vraca deklaraciju na osnovu scnarionog IDa
        /// </summary>
        public Declaration GetDeclarationForScenarioID(string scenarioID)
        {
            // Guid.Parse throws FormatException for text that is not a GUID, before any query
            // runs. A well-formed ID with no matching declaration gives null.
            Guid sID = Guid.Parse(scenarioID);
            return _context.Declarations.FirstOrDefault(d => d.ScenarioID == sID);
        }

        /// <summary>
        /// Vraca status deklaracije
        /// </summary>
        public string GetDeclarationStatus(int did)
        {
            // An unknown DID yields an empty string rather than null.
            var declaration = _context.Declarations.FirstOrDefault(d => d.DID == did);
            if (declaration != null)
                return declaration.StatusID;
            else
                return "";
        }

        /// <summary>
        /// Vraca podatak o tipu procedure
        /// </summary>
        public bool GetSimplifiedIndicator(int did)
        {
            // An unknown DID yields false, the same result as a found declaration whose
            // SimplProcDept is false.
            var declaration = _context.Declarations.FirstOrDefault(d => d.DID == did);
            if (declaration != null)
                return declaration.SimplProcDept;
            else
                return false;
        }

        /// <summary>
        /// True when the declaration has a message from source "02" other than ND906A and RS056C.
        /// </summary>
        public bool CheckRegistration(int did)
        {
            bool ret = false;
            // A separate MessageContext is opened for this one query and disposed when the block
            // ends.
            using (MessageContext mcontext = new MessageContext())
            {

                // Any is translated into an existence check, so no message rows are loaded. For
                // example, a declaration whose only source 02 messages are ND906A and RS056C
                // returns false.
                ret = mcontext.NCTSMessages.Any(m => m.DID == did && m.MessageType != "ND906A" && m.MessageType != "RS056C" && m.MessageSource == "02");
            }

            return ret;
        }

        /// <summary>
        /// Add marks the declaration and every untracked child reachable from it as Added. The
        /// whole graph is written on the next SaveChanges.
        /// </summary>
        public void InsertDeclarationGraph(Declaration declaration)
        {
            _context.Declarations.Add(declaration);
        }

        /// <summary>
        /// Removes a declaration and all its stored messages; only statuses 000, 906, 056, 015 and
        /// 013 may be deleted.
        /// </summary>
        public void Delete(int id)
        {
            // Loads the full graph first, so the status checks and the later Remove both act on
            // the tracked declaration.
            Declaration declaration = GetDeclarationFull(id);

            if (declaration.StatusID == "000" || declaration.StatusID == "906" || declaration.StatusID == "056" ||
                declaration.StatusID == "015" || declaration.StatusID == "013")
            {
                // A received message of any type outside the four listed blocks deletion. For
                // example, a RECEIVE message of type RS015C still allows it, while any other
                // received type throws.
                using (MessageContext mcontext = new MessageContext())
                {
                    // ukoliko postoje poruke koje je dobio, ne moze se brisati
                    if (mcontext.NCTSMessages.Any(m => m.DID == declaration.DID && m.OperationType == "RECEIVE"
                        && m.MessageType != "ND906A"
                        && m.MessageType != "RS056C"
                        && m.MessageType != "RS015C"
                        && m.MessageType != "RS013C"
                        ))
                        throw new WarningException("Neispravan status deklaracije. Brisanje nije moguće. (provera poruka)");

                    // For statuses 015 and 013, DeclDate must be at least one calendar month in
                    // the past. With a DeclDate 20 days ago, DeclDate is later than now minus one
                    // month, so the call throws.
                    if ((declaration.StatusID == "015" || declaration.StatusID == "013") && declaration.DeclDate > DateTime.Now.AddMonths(-1))
                        throw new WarningException("Deklaracije sa statusom 013 ili 015 moraju da budu starije od 30 dana da bi brisanje bilo moguće.");
                }
            }
            else
            {
                throw new WarningException("Neispravan status deklaracije. Brisanje nije moguće.");
            }


            // brisanje poruka
            using (MessageContext mcontext = new MessageContext())
            {
                // Each message is loaded with its NCTSMessageData and MessageParticipants, so
                // those related rows are tracked when the message is removed. The loop removes
                // every message of the declaration, and one SaveChanges then deletes them
                // together.
                foreach (var item in mcontext.NCTSMessages.Include("NCTSMessageData")
                                                          .Include("MessageParticipants")
                                                          .Where(m => m.DID == declaration.DID)
                )
                {
                    mcontext.NCTSMessages.Remove(item);
                }

                // The messages are committed in their own context before the declaration is
                // removed. If the later declaration save throws, the messages are already gone.
                mcontext.SaveChanges();
            }

            // Removes the tracked declaration loaded above and commits it through the shared
            // context, together with any other pending edits there.
            _context.Declarations.Remove(declaration);
            _context.SaveChanges();
        }

        /// <summary>
        /// Deletes one house consignment and renumbers the rest from 1 upward in collection order;
        /// only statuses 906, 000 and 013 are allowed.
        /// </summary>
        public void DeleteHouseConsignment(int declID, int itemID)
        {
            // Find checks the entities already tracked by the shared context before it queries the
            // database by key.
            Declaration declaration = _context.Declarations.Find(declID);

            // Only 906, 000 and 013 pass here. Status 056, which Save accepts, is rejected for
            // this operation.
            if (declaration.StatusID != "906" && declaration.StatusID != "000" && declaration.StatusID != "013")
            {
                throw new WarningException("Neispravan status deklaracije. " +
                    "Brisanje nije moguće.");
            }

            // With status 013, the latest message must be ND013A with MessageStatus 2; the lookup
            // assumes at least one message exists.
            if (declaration.StatusID == "013")
            {
                // The message with the highest MessageID counts as the latest. If it is not ND013A
                // with MessageStatus 2, a plain Exception is thrown rather than a
                // WarningException.
                using (MessageContext mcontext = new MessageContext())
                {
                    // da li je postojao zahtev za otkazivanjem
                    NCTSMessage nctsMessage = mcontext.NCTSMessages
                        .Where(m => m.DID == declaration.DID)
                        .OrderByDescending(m => m.MessageID).FirstOrDefault();

                    if (nctsMessage.MessageType != "ND013A" || nctsMessage.MessageStatus != 2)
                    {
                        throw new Exception("Neispravan status deklaracije. " +
                                                "Brisanje nije moguće.");
                    }
                }
            }

            // The count is checked before removal. A declaration with two consignments can drop to
            // one here, but never to zero.
            if (declaration.DeclHouseConsignments.Count == 1)
            {
                // ne moze se obrisati pošiljka ukoliko je jedina
                throw new Exception("Ne možete brisati jedinu pošiljku na deklaraciji!");
            }

            // The consignment is removed both from the set and from the declaration's collection,
            // so the renumbering loop below sees only the ones that remain.
            DeclHouseConsignment hc = _context.DeclHouseConsignments.Find(itemID);
            _context.DeclHouseConsignments.Remove(hc);
            declaration.DeclHouseConsignments.Remove(hc);

            // Example: consignments numbered 1, 2, 3 with number 2 removed become 1, 2. Numbering
            // follows the collection's order, not the old SequenceNumber values.
            int redniBroj = 1;
            foreach (DeclHouseConsignment h in declaration.DeclHouseConsignments)
            {
                h.SequenceNumber = redniBroj;
                redniBroj++;
            }

            // A single SaveChanges writes the deletion and every renumbered SequenceNumber
            // together.
            _context.SaveChanges();
        }

        /// <summary>
        /// Deletes one consignment item and renumbers GoodsItemNo from 1 in the house consignment's
        /// collection order; statuses 906, 056, 000 and 013 are allowed.
        /// </summary>
        public void DeleteConsignmentItem(int declID, int hCID, int dCIID)
        {
            Declaration declaration = _context.Declarations.Find(declID);

            // Unlike DeleteHouseConsignment, status 056 is also accepted here.
            if (declaration.StatusID != "906" && declaration.StatusID != "056" && declaration.StatusID != "000" && declaration.StatusID != "013")
            {
                throw new WarningException("Neispravan status deklaracije. " +
                    "Brisanje nije moguće.");
            }

            // Same 013 rule as for house consignments: the latest message must be ND013A with
            // MessageStatus 2.
            if (declaration.StatusID == "013")
            {
                // This applies the same latest-message rule as the house consignment delete. It
                // throws a plain Exception when the newest message is not ND013A with
                // MessageStatus 2.
                using (MessageContext mcontext = new MessageContext())
                {
                    // da li je postojao zahtev za otkazivanjem
                    NCTSMessage nctsMessage = mcontext.NCTSMessages
                        .Where(m => m.DID == declaration.DID)
                        .OrderByDescending(m => m.MessageID).FirstOrDefault();

                    if (nctsMessage.MessageType != "ND013A" || nctsMessage.MessageStatus != 2)
                    {
                        throw new Exception("Neispravan status deklaracije. " +
                                                "Brisanje nije moguće.");
                    }
                }
            }

            // The house consignment is found by its own key, and its DeclConsignmentItems
            // collection is the one that gets renumbered.
            DeclHouseConsignment hc = _context.DeclHouseConsignments.Find(hCID);

            // The item is removed from the set and from the consignment's collection, so the loop
            // below counts only the remaining items.
            DeclConsignmentItem item = _context.DeclConsignmentItems.Find(dCIID);
            _context.DeclConsignmentItems.Remove(item);
            hc.DeclConsignmentItems.Remove(item);

            // Example: items 1, 2, 3, 4 with item 3 deleted become 1, 2, 3, following the
            // collection's order.
            int redniBroj = 1;
            foreach (DeclConsignmentItem p in hc.DeclConsignmentItems)
            {
                p.GoodsItemNo = redniBroj;
                redniBroj++;
            }

            // Writes the removal and all new GoodsItemNo values in one SaveChanges.
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise cotransit record
        /// </summary>
        public void DeleteDeclCOTransit(DeclCOTransit cotransit)
        {
            // Each single-record delete from here on removes the given entity from its set and
            // saves at once. The entity must be tracked by or attached to this context, because
            // DbSet.Remove throws InvalidOperationException for a detached entity.
            _context.DeclCOTransits.Remove(cotransit);
            _context.SaveChanges();
        }

        public void DeleteDeclCOExit(DeclCOExit coexit)
        {
            // Removes the record and commits immediately, together with any other pending edits in
            // the shared context.
            _context.DeclCOExits.Remove(coexit);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise Country Routing
        /// </summary>
        public void DeleteDeclCountryRouting(DeclCountryRouting declCountryRouting)
        {
            _context.DeclCountryRoutings.Remove(declCountryRouting);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise Departure Transport
        /// </summary>
        public void DeleteDeclDepartureTransport(DeclDepartureTransport departureTransport)
        {
            _context.DeclDepartureTransports.Remove(departureTransport);
            _context.SaveChanges();
        }


        /// <summary>
        /// Brise Active border transport means
        /// </summary>
        public void DeleteDeclActiveBorderTransMeans(DeclActiveBorderTransMean declActiveBorderTransMean)
        {
            _context.DeclActiveBorderTransMeans.Remove(declActiveBorderTransMean);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise Seal record
        /// </summary>
        public void DeleteDeclSeal(DeclSeal seal)
        {
            _context.DeclSeals.Remove(seal);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise Auth record
        /// </summary>
        public void DeleteDeclAuth(DeclAuth declAuth)
        {
            _context.DeclAuths.Remove(declAuth);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise Guarantee
        /// </summary>
        public void DeleteDeclGuarantee(DeclGuarantee guarantee)
        {
            _context.DeclGuarantees.Remove(guarantee);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise GuaranteeReference
        /// </summary>
        public void DeleteDeclGuaranteeReference(DeclGuaranteeReference guarantee)
        {
            _context.DeclGuaranteeReferences.Remove(guarantee);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise DeclPrevDocument
        /// </summary>
        public void DeleteDeclPrevDocument(DeclPrevDocument prevDoc)
        {
            _context.DeclPrevDocuments.Remove(prevDoc);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise record
        /// </summary>
        public void DeleteDeclGoodsReference(DeclGoodsReference declGoodsReference)
        {
            _context.DeclGoodsReferences.Remove(declGoodsReference);
            _context.SaveChanges();
        }

        /// <summary>
        /// Removes from DeclTransportEqups, the set that GetDeclarationFull loads together with its
        /// seals and goods references.
        /// </summary>
        public void DeleteDeclItemContainer(DeclTransportEqup declTransportEqup)
        {
            _context.DeclTransportEqups.Remove(declTransportEqup);
            _context.SaveChanges();
        }


        /// <summary>
        /// Brise record
        /// </summary>
        public void DeleteDeclTransportDocument(DeclTransportDocument declTransportDocument)
        {
            _context.DeclTransportDocuments.Remove(declTransportDocument);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise record
        /// </summary>
        public void DeleteDeclSupportDocument(DeclSupportDocument declSupportDocument)
        {
            _context.DeclSupportDocuments.Remove(declSupportDocument);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise Additional Information record
        /// </summary>
        public void DeleteDeclAdditionalInformation(DeclAddtionalInfo declAdditionalInformation)
        {
            _context.DeclAddtionalInfoes.Remove(declAdditionalInformation);
            _context.SaveChanges();
        }

        /// <summary>
        /// Brise Additional Reference record
        /// </summary>
        public void DeleteDeclAdditionalReference(DeclAdditionalReference declAdditionalReference)
        {
            // Like the other single-record deletes, this one commits any other staged edits along
            // with the removal.
            _context.DeclAdditionalReferences.Remove(declAdditionalReference);

            _context.SaveChanges();
        }

        public void DeleteDeclHCAdditionalSCActor(DeclHCAdditionalSCActor declHCAdditionalSCActor)
        {
            _context.DeclHCAdditionalSCActors.Remove(declHCAdditionalSCActor);
            _context.SaveChanges();

        }

        public void DeleteDeclHCPrevDocument(DeclHCPrevDocument declHCPrevDocument)
        {
            _context.DeclHCPrevDocuments.Remove(declHCPrevDocument);
            _context.SaveChanges();

        }

        public void DeleteDeclHCSupportDocument(DeclHCSupportDocument declHCSupportDocument)
        {
            _context.DeclHCSupportDocuments.Remove(declHCSupportDocument);
            _context.SaveChanges();
        }

        public void DeleteDeclHCAdditionalReference(DeclHCAdditionalReference declHCAdditionalReference)
        {
            _context.DeclHCAdditionalReferences.Remove(declHCAdditionalReference);
            _context.SaveChanges();
        }

        public void DeleteDeclHCAdditionalInformation(DeclHCAdditionalInfo declHCAdditionalInfo)
        {
            _context.DeclHCAdditionalInfoes.Remove(declHCAdditionalInfo);
            _context.SaveChanges();
        }

        public void DeleteDeclHCTransportDocument(DeclHCTransportDocument declHCTransportDocument)
        {
            _context.DeclHCTransportDocuments.Remove(declHCTransportDocument);
            _context.SaveChanges();
        }

        public void DeleteDeclCIPrevDocument(DeclCIPrevDocument declCIPrevDocument)
        {
            _context.DeclCIPrevDocuments.Remove(declCIPrevDocument);
            _context.SaveChanges();
        }

        public void DeleteDeclCISupportingDocument(DeclCISupportingDocument declCISupportingDocument)
        {
            _context.DeclCISupportingDocuments.Remove(declCISupportingDocument);
            _context.SaveChanges();
        }

        public void DeleteDeclCIAdditionalReference(DeclCIAdditionalReference declCIAdditionalReference)
        {
            _context.DeclCIAdditionalReferences.Remove(declCIAdditionalReference);
            _context.SaveChanges();
        }

        public void DeleteDeclCIAdditionalInfo(DeclCIAdditionalInfo declCIAdditionalInfo)
        {
            _context.DeclCIAdditionalInfoes.Remove(declCIAdditionalInfo);
            _context.SaveChanges();
        }

        public void DeleteDeclCIPackaging(DeclCIPackaging declCIPackaging)
        {
            _context.DeclCIPackagings.Remove(declCIPackaging);
            _context.SaveChanges();
        }

        public void DeleteDeclCIAdditSCActor(DeclCIAdditSCActor declCIAdditSCActor)
        {
            _context.DeclCIAdditSCActors.Remove(declCIAdditSCActor);
            _context.SaveChanges();
        }

        public void DeleteDeclCIDangerousGoods(DeclCIDangerousGood declCIDangerousGood)
        {
            _context.DeclCIDangerousGoods.Remove(declCIDangerousGood);
            _context.SaveChanges();
        }

        public void DeleteDeclCITransportDocument(DeclCITransportDocument declCITransportDocument)
        {
            _context.DeclCITransportDocuments.Remove(declCITransportDocument);
            _context.SaveChanges();
        }

        public void DeleteDeclCIAdditionalInformation(DeclCIAdditionalInfo declCIAdditionalInfo)
        {
            // Performs the same removal on DeclCIAdditionalInfoes as DeleteDeclCIAdditionalInfo
            // above.
            _context.DeclCIAdditionalInfoes.Remove(declCIAdditionalInfo);
            _context.SaveChanges();
        }

        public void Dispose()
        {
            // Disposes the shared context. Changes not yet saved are discarded, and queries built
            // from All or AllIncluding can no longer run.
            _context.Dispose();
        }

        /// <summary>
        /// Postavlja status
        /// </summary>
        public void SetStatus(int id, string statusID)
        {
            // StatusDT records the local time of the change. The SaveChanges below also commits
            // every other pending edit in the shared context.
            Declaration decl = _context.Declarations.Find(id);
            decl.StatusID = statusID;
            decl.StatusDT = DateTime.Now;

            _context.SaveChanges();
        }

        /// <summary>
        /// Na osnovu poruka postavlja status deklaracije
        /// </summary>
        public string CorectStatusByNCTSMessage(int id)
        {
            Declaration decl = _context.Declarations.Find(id);

            using (MessageContext mcontext = new MessageContext())
            {
                // RS045C is checked before RS009C, so a declaration with both messages gets status
                // 045. The status time is copied from the message's StatusDT, not taken from the
                // current clock.
                NCTSMessage nctsMessage = mcontext.NCTSMessages.FirstOrDefault(m => m.DID == id && m.MessageType == "RS045C");

                if (nctsMessage != null)
                {
                    decl.StatusID = "045";
                    decl.StatusDT = nctsMessage.StatusDT;
                    _context.SaveChanges();
                    return "045";
                }

                nctsMessage = mcontext.NCTSMessages.FirstOrDefault(m => m.DID == id && m.MessageType == "RS009C");

                if (nctsMessage != null)
                {
                    decl.StatusID = "009";
                    decl.StatusDT = nctsMessage.StatusDT;
                    _context.SaveChanges();
                    return "009";
                }
            }

            // With neither message type present, the declaration is left unchanged and an empty
            // string is returned.
            return "";
        }

        /// <summary>
        /// Postavlja scenarioID deklaracije
        /// </summary>
        public void SetScenarioID(int id, Guid scenarioID)
        {
            Declaration decl = _context.Declarations.Find(id);
            // Only ScenarioID changes. After the save, GetDeclarationForScenarioID can find the
            // declaration by this value.
            decl.ScenarioID = scenarioID;

            _context.SaveChanges();
        }

        /// <summary>
        /// Postavlja datum i razlog amandmana u deklaraciju
        /// </summary>
        public void SetAmendment(int id, string reason)
        {
            Declaration decl = _context.Declarations.Find(id);
            // AmendmentType is set to false on every call, and AmendmentDT takes the current local
            // time.
            decl.AmendmentDT = DateTime.Now;
            decl.AmendmentReason = reason;
            decl.AmendmentType = false;

            _context.SaveChanges();
        }

        /// <summary>
        /// Postavlja razlog otkazivanja u deklaraciju
        /// </summary>
        public void SetCancelation(int id, string reason)
        {
            Declaration decl = _context.Declarations.Find(id);
            // Stores the cancellation time and reason and commits them at once. Calling it again
            // overwrites both.
            decl.CancelDT = DateTime.Now;
            decl.CancelReason = reason;

            _context.SaveChanges();
        }

        public void SetReleaseRequest(int id, bool answer)
        {
            Declaration decl = _context.Declarations.Find(id);
            // ReleaseRequestDate is stamped even when answer is false.
            decl.ReleaseRequested = answer;
            decl.ReleaseRequestDate = DateTime.Now;

            _context.SaveChanges();
        }

        public void AddNonArrivalRequest(DeclNonArrivalRequest nonarrivalRequest)
        {
            // Adds and saves at once, unlike AddNewDelaration, which only stages the new entity.
            _context.DeclNonArrivalRequests.Add(nonarrivalRequest);
            _context.SaveChanges();
        }

        public void AddDiscrepancy(DeclDiscrepancy discrepancy)
        {
            // Commits the new discrepancy immediately through the shared context.
            _context.DeclDiscrepancies.Add(discrepancy);
            _context.SaveChanges();
        }



        /// <summary>
        /// Snima promene u kontekst
        /// </summary>
        public void Save(bool forceSave = false)
        {
            // Takes the first declaration in the Local view, which holds the tracked entities not
            // marked for deletion. Find then returns that same tracked instance.
            Declaration declaration = _context.Declarations.Find(_context.Declarations.Local.FirstOrDefault().DID);
            string currStatus = "";

            // A fresh context reads the stored row without the pending edits, so currStatus is the
            // status saved in the database. A declaration with no stored row counts as 000.
            using (DeclarationContext dContext = new DeclarationContext())
            {
                Declaration origDeclaration = dContext.Declarations.FirstOrDefault(d => d.DID == declaration.DID);

                if (origDeclaration == null)
                    currStatus = "000";
                else
                    currStatus = origDeclaration.StatusID;

            }

            // An LRN is assigned only to a new declaration, one whose DID is still 0 and whose
            // entry is in the Added state.
            if (declaration.DID == 0 && _context.Entry(declaration).State == EntityState.Added)
            {
                int lrnno = 0;

                // Max runs over the stored declarations; when none are stored, lrnno stays 0 and
                // the first one gets 1. Example: a stored maximum of 41 gives LRNNo 42, and the
                // LRN is the two-digit year, then the company TIN, then the org unit OUID, then
                // the literal 25, then 42.
                if (_context.Declarations.Any())
                    lrnno = _context.Declarations.Max(d => d.LRNNo);

                lrnno++;

                declaration.LRNNo = lrnno;
                declaration.LRN = DateTime.Now.ToString("yy") +
                                  ApplicationContext.Current.CompanyData.CompanyTIN +
                                  ApplicationContext.Current.OrgUnitData.OUID + "25" + lrnno.ToString();
            }

            // sanacija
            if (currStatus != "906" && currStatus != "000" && currStatus != "013" && currStatus != "056" && !forceSave)
            {
                // Reached when the stored status is not 906, 000, 013 or 056. Passing forceSave
                // skips this check and also the message rule below.
                throw new WarningException("Neispravan status deklaracije. " +
                    "Snimanje nije moguće.");
            }

            // With status 013, saving needs the latest message (highest MessageID) to be ND013A
            // with MessageStatus 2; the lookup assumes at least one message exists.
            if (currStatus == "013")
            {
                using (MessageContext mcontext = new MessageContext())
                {
                    // da li je postojao zahtev za otkazivanjem
                    NCTSMessage nctsMessage = mcontext.NCTSMessages
                        .Where(m => m.DID == declaration.DID)
                        .OrderByDescending(m => m.MessageID).FirstOrDefault();

                    // The newest message is read even under forceSave, but with forceSave set its
                    // type and status no longer block the save.
                    if ((nctsMessage.MessageType != "ND013A" || nctsMessage.MessageStatus != 2) && !forceSave)
                    {
                        throw new Exception("Neispravan status deklaracije. " +
                                                "Snimanje nije moguće.");
                    }
                }
            }

            try
            {
                // A single SaveChanges writes every pending change in the shared context,
                // including the LRN set above.
                _context.SaveChanges();
            }
            catch (DbEntityValidationException dbEx)
            {
                // Validation failures are flattened into one text. Each failing entity gets a
                // header line with its type and state, followed by one "Property: message" line
                // per error. For example, an Added Declaration with two errors gives three lines.
                string validationErrors = "";

                foreach (DbEntityValidationResult validationResult in dbEx.EntityValidationErrors)
                {
                    validationErrors +=
                        string.Format("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:",
                        validationResult.Entry.Entity.GetType().Name, validationResult.Entry.State) + "\r\n";

                    foreach (DbValidationError err in validationResult.ValidationErrors)
                    {
                        validationErrors += err.PropertyName + ": " + err.ErrorMessage + "\r\n";
                    }
                }
                // The original DbEntityValidationException is kept as the InnerException.
                throw new Exception(validationErrors, dbEx);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Vraca DeclarationIDs za svaku deklaraciju koja ima poruku RS928
        /// </summary>
        public List<int> GetLPS928DeclarationIDs()
        {
            List<int> DeclarationIDs;

            using (MessageContext mcontext = new MessageContext())
            {
                // Selects RS928C messages with MessageStatus 1 whose DID has no row at all in
                // LPSLogs. The DID != null test together with ?? 0 turns the nullable DID into an
                // int. A declaration with two such messages appears twice in the list.
                DeclarationIDs = mcontext.NCTSMessages.Where(m => m.DID != null
                                                        && m.MessageType == "RS928C"
                                                        && m.MessageStatus == 1
                                                        && !mcontext.LPSLogs.Select(l => l.DID).Contains(m.DID))
                                                    .Select(m => m.DID ?? 0)
                                                    .ToList();
            }

            return DeclarationIDs;
        }

        /// <summary>
        /// Vraca DeclarationIDs za svaku deklaraciju koja ima poruku RS029
        /// </summary>
        public List<int> GetLPS029DeclarationIDs()
        {
            List<int> DeclarationIDs;

            using (MessageContext mcontext = new MessageContext())
            {
                // Uses the same selection as GetLPS928DeclarationIDs, but for RS029C messages, so
                // a DID drops out once any LPSLogs row exists for it.
                DeclarationIDs = mcontext.NCTSMessages.Where(m => m.DID != null
                                                            && m.MessageType == "RS029C"
                                                            && m.MessageStatus == 1
                                                            && !mcontext.LPSLogs.Select(l => l.DID).Contains(m.DID))
                                                        .Select(m => m.DID ?? 0)
                                                        .ToList();
            }

            return DeclarationIDs;
        }

        /// <summary>
        /// Vraca DeclarationIDs za svaku deklaraciju koja ima poruku RS029
        /// </summary>
        public List<int> GetLPS029ActivationDeclarationIDs()
        {
            List<int> DeclarationIDs;

            using (MessageContext mcontext = new MessageContext())
            {
                // Here the DID must already have an LPSLogs row with LPSStatus 1, the reverse of
                // GetLPS029DeclarationIDs, which requires that no row exists.
                DeclarationIDs = mcontext.NCTSMessages.Where(m => m.DID != null
                                                            && m.MessageType == "RS029C"
                                                            && m.MessageStatus == 1
                                                            && mcontext.LPSLogs.Where(l => l.LPSStatus == 1).Select(l => l.DID).Contains(m.DID))
                                                        .Select(m => m.DID ?? 0)
                                                        .ToList();
            }

            return DeclarationIDs;
        }

        /// <summary>
        /// Vraca DeclarationIDs za svaku deklaraciju koja ima poruku RS045
        /// </summary>
        public List<int> GetLPS045DeclarationIDs()
        {
            List<int> DeclarationIDs;

            using (MessageContext mcontext = new MessageContext())
            {
                // Selects RS045C messages with MessageStatus 1 whose DID has an LPSLogs row at
                // LPSStatus 2.
                DeclarationIDs = mcontext.NCTSMessages.Where(m => m.DID != null
                                                                && m.MessageType == "RS045C"
                                                                && m.MessageStatus == 1
                                                                && mcontext.LPSLogs.Where(l => l.LPSStatus == 2).Select(l => l.DID).Contains(m.DID))
                                                            .Select(m => m.DID ?? 0)
                                                            .ToList();
            }

            return DeclarationIDs;
        }

        /// <summary>
        /// Snima LPSLog
        /// </summary>
        public void InsertLPSLogID(int did, int status, string errorMessage = "")
        {
            using (MessageContext mcontext = new MessageContext())
            {

                // Always adds a new row, so calling twice for one DID gives two rows. Once a row
                // exists, that DID no longer appears in GetLPS928DeclarationIDs or
                // GetLPS029DeclarationIDs.
                mcontext.LPSLogs.Add(new LPSLog()
                {
                    DID = did,
                    LPSStatus = status,
                    ErrorMessage = errorMessage
                });

                mcontext.SaveChanges();
            }
        }

        /// <summary>
        /// Postavlja LPSStatus za odabranu deklaraciju
        /// </summary>
        public void SetStatusLPSLogID(int did, int status)
        {
            using (MessageContext mcontext = new MessageContext())
            {
                // Only the first row found for the DID is updated. With no row, nothing changes
                // and SaveChanges writes nothing.
                LPSLog lPSLog = mcontext.LPSLogs.FirstOrDefault(l => l.DID == did);

                if (lPSLog != null)
                    lPSLog.LPSStatus = status;

                mcontext.SaveChanges();
            }
        }

        /// <summary>
        /// Vraca MessageStatus za poslednju poruku deklaraciju
        /// </summary>
        public int GetMessageStatus(int did)
        {
            using (MessageContext mcontext = new MessageContext())
            {
                // Returns -1 for a declaration with no messages. Otherwise the second query
                // returns the MessageStatus of the message with the highest MessageID.
                if (!mcontext.NCTSMessages.Any(m => m.DID == did))
                    return -1;

                return mcontext.NCTSMessages.Where(m => m.DID == did)
                                            .OrderByDescending(m => m.MessageID)
                                            .FirstOrDefault()
                                            .MessageStatus;
            }
        }

        #endregion Declaration
    }


}
