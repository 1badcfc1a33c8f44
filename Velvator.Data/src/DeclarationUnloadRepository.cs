/*
 * Wraps one Entity Framework context for reading and changing DeclarationUnload rows, which can be
 * looked up by DUID, DAID or MRN. The context lives as long as the repository, so every method
 * shares its change tracking until Dispose releases it. Delete and SetStatus save at once, while
 * CreateDeclarationUnload only stages a new row that Save later commits.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Velvator.Model;

namespace Velvator.Data
{
    public class DeclarationUnloadRepository : IDisposable
    {
        /// <summary>
        /// Created with the repository and shared by all methods, so staged adds and edits stay
        /// pending here until a save.
        /// </summary>
        DeclarationUnloadContext _context = new DeclarationUnloadContext();

        public IQueryable<DeclarationUnload> All
        {
            get { return _context.DeclarationUnloads; }
        }

        /// <summary>
        /// Each expression adds one Include for eager loading; with no arguments the plain set
        /// comes back, and nothing runs until the query is enumerated.
        /// </summary>
        public IQueryable<DeclarationUnload> AllIncluding(params Expression<Func<DeclarationUnload, object>>[] includedProperties)
        {
            IQueryable<DeclarationUnload> query = _context.DeclarationUnloads;
            foreach (var includedProperty in includedProperties)
            {
                query = query.Include(includedProperty);
            }
            return query;
        }

        /// <summary>
        /// The entity is only tracked as added, so it gets no database key until Save runs.
        /// </summary>
        public DeclarationUnload CreateDeclarationUnload()
        {
           DeclarationUnload du = new DeclarationUnload();
           _context.DeclarationUnloads.Add(du);
           return du;
        }

        /// <summary>
        /// FirstOrDefault yields null when no row has this DUID.
        /// </summary>
        public DeclarationUnload GetDeclarationUnloadFull(int id)
        {
            DeclarationUnload du = _context.DeclarationUnloads.Where(d => d.DUID == id).FirstOrDefault();
            return du;
        }

        public DeclarationUnload GetDeclarationUnloadFullForArrivalNotice(int daid)
        {
            DeclarationUnload du = _context.DeclarationUnloads.Where(d => d.DAID == daid).FirstOrDefault();
            return du;
        }

        public DeclarationUnload GetDeclarationUnloadForMRN(string mrn)
        {
            DeclarationUnload du = _context.DeclarationUnloads.Where(d => d.MRN == mrn).FirstOrDefault();
            return du;
        }

        /// <summary>
        /// Looks the row up by DUID, removes it and saves in one call.
        /// </summary>
        public void Delete(int id)
        {
            DeclarationUnload du = this.GetDeclarationUnloadFull(id);
            _context.DeclarationUnloads.Remove(du);
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }

        /// <summary>
        /// Find checks entities already tracked by the context before querying; the status time is
        /// the server's local time.
        /// </summary>
        public void SetStatus(int id, string statusID)
        {
            DeclarationUnload du = _context.DeclarationUnloads.Find(id);
            du.StatusID = statusID;
            du.StatusDT = DateTime.Now;
            _context.SaveChanges();
        }

        public string GetDeclarationStatus(int daid)
        {
            // A missing row yields an empty string instead of null.
            DeclarationUnload du = _context.DeclarationUnloads.FirstOrDefault(d => d.DAID == daid);
            if (du != null)
                return du.StatusID;
            else
                return "";
        }

        /// <summary>
        /// Commits everything pending in the shared context, such as rows from
        /// CreateDeclarationUnload.
        /// </summary>
        public void Save()
        {
            _context.SaveChanges();
        }
    }
}
