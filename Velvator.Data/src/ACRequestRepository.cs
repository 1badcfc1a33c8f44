/*
 * Wraps one long-lived ACRequestContext to create, load and update GMSACRequest records and to
 * delete GMSAccessCode rows. Every method uses that same context, so entities returned by one call
 * stay tracked and are written by a later Save, SetStatus or SetScenarioID. Dispose releases the
 * context. Lookups return null or an empty string when nothing matches, while the setters expect
 * the id to exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Velvator.Model;

namespace Velvator.Data
{
    public class ACRequestRepository : IDisposable
    {
        private ACRequestContext _context = new ACRequestContext();
        /// <summary>
        /// The new request is only added to the tracked set; nothing reaches the database until
        /// some method calls SaveChanges.
        /// </summary>
        public GMSACRequest CreateNew()
        {
            GMSACRequest request = new GMSACRequest();
            _context.GMSACRequests.Add(request);
            return request;
        }

        public GMSACRequest GetACRequestFull(string requestid)
        {
            GMSACRequest Request = _context.GMSACRequests.Include(r => r.GMSAccessCodes).Include(r => r.GMSGuarantee)
                .FirstOrDefault(i => i.RequestID == requestid);

            return Request;
        }

        public string GetRequestStatus(string requestid)
        {

            GMSACRequest request = _context.GMSACRequests
                .FirstOrDefault(d => d.RequestID == requestid);

            if (request != null)
                return request.StatusID;
            else
                return "";
        }

        public void SetStatus(string requestid, string statusID)
        {
            // Find returns null for an unknown id, so the next line would throw
            // NullReferenceException; StatusDT is set to local time.
            GMSACRequest request = _context.GMSACRequests.Find(requestid);
            request.StatusID = statusID;
            request.StatusDT = DateTime.Now;
            _context.SaveChanges();
        }


        public void SetScenarioID(string id, Guid scenarioID)
        {
            GMSACRequest request = _context.GMSACRequests.Find(id);
            request.ScenarioID = scenarioID;
            _context.SaveChanges();
        }

        public GMSACRequest GetACRequestForScenarioID(string scenarioID)
        {

            Guid guid = Guid.Parse(scenarioID);
            GMSACRequest request = _context.GMSACRequests.FirstOrDefault(d => d.ScenarioID == guid);


            return request;
        }

        public void DeleteAccessCode(GMSAccessCode code)
        {
            _context.GMSAccessCodes.Remove(code);
            _context.SaveChanges();
        }


        public void Save(bool forceSave = false)
        {
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }

    }
}
