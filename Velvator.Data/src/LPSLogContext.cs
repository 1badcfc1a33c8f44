/*
 * Entity Framework context for LPSLog rows, with connection handling from BaseContext and a single
 * mapping registered.
 */
using System.Data.Entity;

namespace Velvator.Data
{
    public class LPSLogContext : BaseContext<LPSLogContext>
    {
        public DbSet<Model.LPSLog> LPSLogs { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new Model.LPSLogMap());
        }
    }
}
