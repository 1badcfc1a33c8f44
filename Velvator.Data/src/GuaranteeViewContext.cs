/*
 * Entity Framework context whose only set is guarantees, but whose model registers the mappings
 * for query requests, queries, guarantees, access code requests and access codes, so related types
 * are configured too.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    public class GuaranteeViewContext : BaseContext<GuaranteeViewContext>
    {
        public DbSet<GMSGuarantee> Guarantees { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new GMSGQueryRequestMap());
            modelBuilder.Configurations.Add(new GMSGQueryMap());
            modelBuilder.Configurations.Add(new GMSGuaranteeMap());
            modelBuilder.Configurations.Add(new GMSACRequestMap());
            modelBuilder.Configurations.Add(new GMSAccessCodeMap());
        }
    }
}
