/*
 * Declares the Entity Framework contexts over the Velvator.Model entities, each exposing only the
 * DbSets its callers query. It also declares GuaranteeRepository, which reads and updates
 * GMSGuarantee rows through one long-lived GuaranteeContext. Every context registers the same five
 * entity maps in OnModelCreating, so any context builds the same model. In GuaranteeRepository,
 * entities from CreateNew or GetGuaranteeFull stay tracked and are written by a later Save or
 * SetStatus, and Dispose releases the context.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Configuration;
using Velvator.Model;

namespace Velvator.Data
{
    /// <summary>
    /// Access codes navigate to their request and guarantee, so those maps are registered too.
    /// </summary>
    public class AccessCodeContext : BaseContext<AccessCodeContext>
    {
        public DbSet<GMSAccessCode> GMSAccessCodes { get; set; }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //note: all Map classes in Model assembly
            modelBuilder.Configurations.Add(new GMSGQueryRequestMap());
            modelBuilder.Configurations.Add(new GMSGQueryMap());
            modelBuilder.Configurations.Add(new GMSGuaranteeMap());
            modelBuilder.Configurations.Add(new GMSACRequestMap());
            modelBuilder.Configurations.Add(new GMSAccessCodeMap());
        }
    }

    public class ACRequestViewContext : BaseContext<ACRequestViewContext>
    {
        /// <summary>
        /// This is the only set exposed here; ACRequestViewRepository filters it and orders the
        /// results by StatusDT.
        /// </summary>
        public DbSet<GMSACRequest> GMSACRequests { get; set; }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //note: all Map classes in Model assembly
            modelBuilder.Configurations.Add(new GMSGQueryRequestMap());
            modelBuilder.Configurations.Add(new GMSGQueryMap());
            modelBuilder.Configurations.Add(new GMSGuaranteeMap());
            modelBuilder.Configurations.Add(new GMSACRequestMap());
            modelBuilder.Configurations.Add(new GMSAccessCodeMap());
        }
    }

    public class ACRequestContext : BaseContext<ACRequestContext>
    {
        /// <summary>
        /// Both sets sit on one context, so ACRequestRepository can load requests with their access
        /// codes and remove a code through the same change tracker.
        /// </summary>
        public DbSet<GMSACRequest> GMSACRequests { get; set; }
        public DbSet<GMSAccessCode> GMSAccessCodes { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //note: all Map classes in Model assembly
            modelBuilder.Configurations.Add(new GMSGQueryRequestMap());
            modelBuilder.Configurations.Add(new GMSGQueryMap());
            modelBuilder.Configurations.Add(new GMSGuaranteeMap());
            modelBuilder.Configurations.Add(new GMSACRequestMap());
            modelBuilder.Configurations.Add(new GMSAccessCodeMap());
        }
    }
    public class GuaranteeRepository : IDisposable
    {
        /// <summary>
        /// This context is created with the repository and shared by every method until Dispose.
        /// </summary>
        private GuaranteeContext _context = new GuaranteeContext();

        /// <summary>
        /// Returns an unexecuted query against the shared context, so it has to be enumerated
        /// before Dispose.
        /// </summary>
        public IQueryable<GMSGuarantee> All
        {
            get { return _context.GMSGuarantees; }
        }

        /// <summary>
        /// Adds an empty guarantee to the tracked set; the caller fills it in and Save writes it.
        /// </summary>
        public GMSGuarantee CreateNew()
        {
            GMSGuarantee guarantee = new GMSGuarantee();
            _context.GMSGuarantees.Add(guarantee);
            return guarantee;
        }

        /// <summary>
        /// Returns null when no row has this GRN; no related entities are eagerly loaded.
        /// </summary>
        public GMSGuarantee GetGuaranteeFull(string grn)
        {
            GMSGuarantee guarantee = _context.GMSGuarantees
                .FirstOrDefault(i => i.GRN == grn);

            return guarantee;
        }
        public void Save(bool forceSave = false)
        {
            var guarantee = this._context.GMSGuarantees.Local.FirstOrDefault();
            _context.SaveChanges();
        }


        /// <summary>
        /// Returns 0 when no guarantee has this GRN, the same value as a stored status of 0.
        /// </summary>
        public int GetGuaranteeStatus(string grn)
        {

            var guarantee = _context.GMSGuarantees
                .FirstOrDefault(d => d.GRN == grn);

            if (guarantee != null)
                return guarantee.StatusID;
            else
                return 0;
        }

        /// <summary>
        /// Find checks tracked entities before the database; a missing GRN leaves guarantee null and
        /// the assignment throws.
        /// </summary>
        public void SetStatus(string grn, int statusID)
        {
            GMSGuarantee guarantee = _context.GMSGuarantees.Find(grn);
            // StatusDT takes local time, and SaveChanges also writes any other pending edits held
            // by the shared context.
            guarantee.StatusID = statusID;
            guarantee.StatusDT = DateTime.Now;
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
    public class GQRequestContext : BaseContext<GQRequestContext>
    {
        /// <summary>
        /// Query requests and their queries are both exposed here, so one context can track them
        /// together.
        /// </summary>
        public DbSet<GMSGQueryRequest> GMSGQueryRequests { get; set; }
        public DbSet<GMSGQuery> GMSGQueries { get; set; }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //note: all Map classes in Model assembly
            modelBuilder.Configurations.Add(new GMSGQueryRequestMap());
            modelBuilder.Configurations.Add(new GMSGQueryMap());
            modelBuilder.Configurations.Add(new GMSGuaranteeMap());
            modelBuilder.Configurations.Add(new GMSACRequestMap());
            modelBuilder.Configurations.Add(new GMSAccessCodeMap());
        }
    }

    public class GuaranteeContext : BaseContext<GuaranteeContext>
    {
        public DbSet<GMSGuarantee> GMSGuarantees { get; set; }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //note: all Map classes in Model assembly
            modelBuilder.Configurations.Add(new GMSGQueryRequestMap());
            modelBuilder.Configurations.Add(new GMSGQueryMap());
            modelBuilder.Configurations.Add(new GMSGuaranteeMap());
            modelBuilder.Configurations.Add(new GMSACRequestMap());
            modelBuilder.Configurations.Add(new GMSAccessCodeMap());
        }
    }
}
