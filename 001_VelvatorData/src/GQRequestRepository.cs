using System;
using System.Collections.Generic;
using System.Linq;
using Velvator.Model;
using System.Data.Entity;
using System.ComponentModel;

namespace Velvator.Data
{
    /// <summary>
    /// One context lives for the repository's whole life, so entities added or loaded here stay
    /// tracked until Dispose.
    /// </summary>
    public class GQRequestRepository : IDisposable
    {
        private GQRequestContext _context = new GQRequestContext();

        #region Operacije nad Zahtevima i njihovim Upitima
        // Kreiranje novog zahteva za upitom za garancije
        // Samo ovde se kreira, ne cuva se u bazi
        public GMSGQueryRequest CreateNew()
        {
            GMSGQueryRequest q = new GMSGQueryRequest();
            // Add only marks the request as new; nothing reaches the database until Save runs.
            _context.GMSGQueryRequests.Add(q);
            return q;
        }

        // Upit po ID-evima zahteva
        public GMSGQueryRequest GetGQRequestFull(string requestid)
        {
            return _context.GMSGQueryRequests
                .Include(r => r.GMSGQueries.Select(q => q.GMSGuarantee))
                .Where(i => i.RequestID == requestid).FirstOrDefault();
        }

        // Trazi status po RequestID
        public string GetRequestStatus(string requestid)
        {
            GMSGQueryRequest request = _context.GMSGQueryRequests.Where(d => d.RequestID == requestid).FirstOrDefault();
            if (request != null)
                return request.StatusID;
            else
                return "";
        }

        // Azurira status zahtevu
        public void SetStatus(string requestid, string statusID)
        {
            // Find returns null for an unknown id, so the next line throws; callers must pass an
            // existing RequestID.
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
            // Guid.Parse throws on a null or malformed string rather than returning no match.
            Guid guid = Guid.Parse(scenarioID);
            return _context.GMSGQueryRequests.Where(d => d.ScenarioID == guid).FirstOrDefault();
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
            // Only queries tracked by this context are checked, including ones not yet saved.
            var grns=_context.GMSGQueries.Local.Select(q=>q.GRN).ToList<string>();
            using (GuaranteeContext c = new GuaranteeContext())
            {
                // The save passes if at least one GRN exists; other GRNs are not checked one by
                // one. With no tracked queries the list is empty and it throws.
                if (!c.GMSGuarantees.Any(g => grns.Contains(g.GRN)))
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
