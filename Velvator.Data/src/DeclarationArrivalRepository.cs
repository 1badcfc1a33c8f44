/*
 * Wraps one Entity Framework context holding arrival declarations with their authorisations and
 * incidents. It provides queries, staged inserts and updates, and saving and deletion that depend
 * on status. Create, InsertDeclarationArrivalGraph and InsertOrUpdate only stage changes. Save
 * writes them, but only when the first locally tracked arrival is in status 000, 906 or 057,
 * unless the save is forced. SetStatus, SetScenarioID, Delete and the two single-item deletes call
 * SaveChanges themselves, so they also commit anything else staged in this context. Delete also
 * removes the declaration's stored NCTS messages through a separate message context.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Velvator.Model;
using System.Data.Entity;
using System.ComponentModel;

namespace Velvator.Data
{

    public class DeclarationArrivalRepository : IDisposable
    {
        /// <summary>
        /// One context per repository instance: every tracked entity and pending change lives here
        /// until a save, and Dispose releases it.
        /// </summary>
        private DeclarationArrivalContext _context = new DeclarationArrivalContext();

        public IQueryable<DeclarationArrival> All
        {
            get { return _context.DeclarationArrivals; }
        }

        /// <summary>
        /// Each given path is applied with Include in turn, so AllIncluding(d =&gt;
        /// d.DAAuthorisations) loads authorisations with each arrival. With no arguments this
        /// returns the same set as All. The query runs only when the caller enumerates it.
        /// </summary>
        public IQueryable<DeclarationArrival> AllIncluding(params Expression<Func<DeclarationArrival, object>>[] includedProperties)
        {
            IQueryable<DeclarationArrival> query = _context.DeclarationArrivals;
            foreach (var includedProperty in includedProperties)
            {
                query = query.Include(includedProperty);
            }
            return query;
        }

        /// <summary>
        /// The empty arrival is tracked as Added and returned for the caller to fill in. It is
        /// stored on the next save.
        /// </summary>
        public DeclarationArrival CreateDeclarationArrival()
        {
            var declaration = new DeclarationArrival();
            _context.DeclarationArrivals.Add(declaration);
            return declaration;
        }

        /// <summary>
        /// Eagerly loads the authorisations and, for each incident, its transport equipment with
        /// both goods and seals. Returns null when no row has this DAID.
        /// </summary>
        public DeclarationArrival GetDeclarationArrivalFull(int id)
        {
            return _context.DeclarationArrivals
                .Include(d => d.DAAuthorisations)
                .Include(d => d.DeclarationArrivalIncidents.Select(p => p.DAIncidentTransportEquips.Select(e => e.DAIncidentGoods)))
                .Include(d => d.DeclarationArrivalIncidents.Select(p => p.DAIncidentTransportEquips.Select(e => e.DAIncidentSeals)))
                .FirstOrDefault(d => d.DAID == id);

        }

        /// <summary>
        /// Skips rows in status 057, so an MRN that also appears on a 057 record resolves to
        /// another row, or null if there is none.
        /// </summary>
        public DeclarationArrival GetDeclarationArrivalForMRN(string mrn)
        {
            return _context.DeclarationArrivals
                .FirstOrDefault(d => d.MRN == mrn && d.StatusID != "057");

        }
        public DeclarationArrival GetDeclarationArrivalForScenarioID(string scenarioID)
        {
            // Guid.Parse throws before any query runs if the string is not a valid GUID.
            Guid guid = Guid.Parse(scenarioID);
            return _context.DeclarationArrivals
                .FirstOrDefault(d => d.ScenarioID == guid);

        }
        public void InsertDeclarationArrivalGraph(DeclarationArrival declaration)
        {
            // Add marks the declaration, and any untracked entities reachable from it, as Added.
            _context.DeclarationArrivals.Add(declaration);
        }
        public void InsertOrUpdate(DeclarationArrival declaration)
        {

            // A zero DAID means the arrival notice has not been stored yet. Modified flags every
            // scalar property for update. Nothing is written until Save.
            if (declaration.DAID == default(int))
            {

                _context.Entry(declaration).State = System.Data.Entity.EntityState.Added;
            }
            else
            {

                _context.Entry(declaration).State = System.Data.Entity.EntityState.Modified;
            }
        }
        public void Delete(int id)
        {
            // Loads the full graph so its related rows are tracked when the declaration is removed
            // below.
            var declaration = GetDeclarationArrivalFull(id);

            // Deletion is allowed only in statuses 000, 906 and 057. Even then it is refused once
            // any message other than ND906A or RS057C has been received.
            if (declaration.StatusID == "000" || declaration.StatusID == "906" || declaration.StatusID == "057")
            {
                using (var messageContext = new MessageContext())
                {
                    // Only received messages are counted, so messages this system sent never block
                    // deletion.
                    if (messageContext.NCTSMessages.Any(m => m.DAID == declaration.DAID & m.OperationType == "RECEIVE" & m.MessageType != "ND906A" & m.MessageType != "RS057C"))
                    {
                        throw new WarningException("Neispravan status deklaracije. Brisanje nije moguće.");
                    }
                }

            }
            else
            {
                throw new WarningException("Neispravan status deklaracije. Brisanje nije moguće.");
            }

            using (var messageContext = new MessageContext())
            {

                // Messages are loaded with their data and participants, then removed and committed
                // in their own context before the declaration is removed from this one.
                foreach (var message in messageContext.NCTSMessages.Include("NCTSMessageData").Include("MessageParticipants").Where(m => m.DAID == declaration.DAID)) messageContext.NCTSMessages.Remove(message);
                messageContext.SaveChanges();
            }
            _context.DeclarationArrivals.Remove(declaration);
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }

        public void SetStatus(int id, string statusID)
        {
            // Find uses the tracked entity if there is one; otherwise it queries by key. StatusDT
            // takes local time.
            var declaration = _context.DeclarationArrivals.Find(id);
            declaration.StatusID = statusID;
            declaration.StatusDT = DateTime.Now;
            _context.SaveChanges();
        }
        public string GetDeclarationStatus(int daid)
        {
            // Returns an empty string rather than null when no arrival has this id.
            var declaration = _context.DeclarationArrivals.Find(daid);
            if (declaration != null) return declaration.StatusID;
            return "";
        }
        public void SetScenarioID(int id, Guid scenarioID)
        {
            var declaration = _context.DeclarationArrivals.Find(id);
            // Saved at once, like SetStatus.
            declaration.ScenarioID = scenarioID;
            _context.SaveChanges();
        }
        public void Save(bool forceSave=false)
        {
            // The status check re-fetches the first arrival in the context's Local view by its
            // key. For example, status 906 saves; any status outside 000, 906 and 057 throws
            // unless forceSave is true.
            var declaration = _context.DeclarationArrivals.Find(_context.DeclarationArrivals.Local.FirstOrDefault().DAID);
            if (declaration.StatusID != "000" & declaration.StatusID != "906" & declaration.StatusID != "057" && !forceSave)
            {
                throw new Exception("Neispravan status dokumenta. Snimanje nije moguće.");
            }

            try
            {
                _context.SaveChanges();
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException e)
            {
                // Every validation failure goes into one message: a header line naming each
                // entity's type and state, then one "Property: message" line per error. The
                // original exception is kept as the inner exception.
                string err = "";
                foreach (var eve in e.EntityValidationErrors)
                {
                    err += string.Format("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:",
                        eve.Entry.Entity.GetType().Name, eve.Entry.State) + "\r\n";
                    foreach (var ve in eve.ValidationErrors)
                    {
                        err += ve.PropertyName + ": " + ve.ErrorMessage + "\r\n";
                    }
                }
                throw new Exception(err, e);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void DeleteIncident(DeclarationArrivalIncident incident)
        {
            // Saves immediately, as DeleteAuthorisation does; the incident's loaded transport
            // equipment goes with it.
            _context.DeclarationArrivalIncidents.Remove(incident);
            _context.SaveChanges();
        }

        public void DeleteAuthorisation(DAAuthorisation dAAuthorisation)
        {
            // Saves at once, which also commits any other pending changes in this context.
            _context.DAAuthorisations.Remove(dAAuthorisation);
            _context.SaveChanges();
        }
    }
}
