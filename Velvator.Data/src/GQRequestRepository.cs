/*
 * Manages guarantee query requests through one GQRequestContext that every method shares until
 * Dispose. New requests are only tracked until a later SaveChanges commits them, and any
 * SaveChanges here commits every pending change in that context. Reads load a request with its
 * queries and their guarantees, while status and scenario updates save at once. Deletion clears
 * the request's NCTS messages in a separate MessageContext before removing the request and its
 * queries. Save checks the tracked queries' GRNs against GuaranteeContext before committing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velvator.Model;
using System.Data.Entity;
using System.ComponentModel;

namespace Velvator.Data
{
    public class GQRequestRepository : IDisposable
    {
        private GQRequestContext _context = new GQRequestContext();

        #region Operacije nad Zahtevima i njihovim Upitima
        // Kreiranje novog zahteva za upitom za garancije
        // Samo ovde se kreira, ne cuva se u bazi
        public GMSGQueryRequest CreateNew()
        {
            GMSGQueryRequest q = new GMSGQueryRequest();
            // Add only marks the request as Added, so it stays in memory until some SaveChanges
            // call.
            _context.GMSGQueryRequests.Add(q);
            return q;
        }

        // Upit po ID-evima zahteva
        public GMSGQueryRequest GetGQRequestFull(string requestid)
        {
            // Eagerly loads each query and its guarantee, and returns null when no request
            // matches.
            return _context.GMSGQueryRequests
                .Include(r => r.GMSGQueries.Select(q => q.GMSGuarantee))
                .Where(i => i.RequestID == requestid).FirstOrDefault();
        }

        // Trazi status po RequestID
        public string GetRequestStatus(string requestid)
        {
            GMSGQueryRequest request = _context.GMSGQueryRequests.Where(d => d.RequestID == requestid).FirstOrDefault();
            // An unknown id gives an empty string, not null.
            if (request != null)
                return request.StatusID;
            else
                return "";
        }

        // Azurira status zahtevu
        public void SetStatus(string requestid, string statusID)
        {
            // Find returns a tracked entity without a query if one exists; an unknown id leaves r
            // null, so the next line throws.
            GMSGQueryRequest r = _context.GMSGQueryRequests.Find(requestid);
            r.StatusID = statusID;
            r.StatusDT = DateTime.Now;
            _context.SaveChanges();
        }

        public void SetScenarioID(string id, Guid scenarioID)
        {
            GMSGQueryRequest r = _context.GMSGQueryRequests.Find(id);
            r.ScenarioID = scenarioID;
            this._context.SaveChanges();
        }

        public GMSGQueryRequest GetGQRequestForScenarioID(string scenarioID)
        {
            // Guid.Parse throws FormatException on a malformed string, and the query returns null
            // when no request has that scenario.
            Guid guid = Guid.Parse(scenarioID);
            return _context.GMSGQueryRequests.Where(d => d.ScenarioID == guid).FirstOrDefault();
        }

        // Brise zahtev sa njegovim upitima i porukama; samo zahtev koji nije poslat (000) ili je
        // odbijen (906), kao kod ponovnog slanja
        public void DeleteGMSGQueryRequest(string requestid)
        {
            GMSGQueryRequest request = GetGQRequestFull(requestid);
            if (request == null || (request.StatusID != "000" && request.StatusID != "906"))
            {
                throw new WarningException("Neispravan status zahteva. Brisanje nije moguće.");
            }

            // Messages are removed and saved first in their own context, so if the later save
            // fails they are already gone.
            using (MessageContext mcontext = new MessageContext())
            {
                foreach (var message in mcontext.NCTSMessages.Include("NCTSMessageData").Include("MessageParticipants")
                                                             .Where(m => m.GQRequestID == requestid))
                {
                    mcontext.NCTSMessages.Remove(message);
                }
                mcontext.SaveChanges();
            }

            // The request's queries are removed explicitly before the request, from a copied list.
            _context.GMSGQueries.RemoveRange(request.GMSGQueries.ToList());
            _context.GMSGQueryRequests.Remove(request);
            _context.SaveChanges();
        }

        // Brise jedan gms upit
        public void DeleteGuaranteeQuery(GMSGQuery query)
        {
            _context.GMSGQueries.Remove(query);
            _context.SaveChanges();
        }
        #endregion

        #region Opsta steezzzz
        public void Save(bool forceSave=false)
        {
            // Local holds only entities tracked by this context, so queries that were never loaded
            // are not checked. For example, queries with GRNs A, A and B give [A, B], so
            // GuaranteeContext must find exactly 2 matching guarantees.
            var grns=_context.GMSGQueries.Local.Select(q=>q.GRN).Distinct().ToList<string>();
            using (GuaranteeContext c = new GuaranteeContext())
            {
                // The save passes only if every GRN exists. With no tracked queries the list is
                // empty and it throws.
                if (grns.Count == 0 || c.GMSGuarantees.Count(g => grns.Contains(g.GRN)) != grns.Count)
                {
                    throw new WarningException("U bazi podataka ne postoji garancija sa datim GRN brojem.");
                }
            }
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }
        #endregion
    }
}
