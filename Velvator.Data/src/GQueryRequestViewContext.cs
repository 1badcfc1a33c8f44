/*
 * Defines a context that exposes only GMSGQueryRequest rows but still registers all five entity
 * maps, in the same order as the other contexts, so its model matches theirs.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    public class GQueryRequestViewContext : BaseContext<GQueryRequestViewContext>
    {
        public DbSet<GMSGQueryRequest> GMSGQueryRequests { get; set; }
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
