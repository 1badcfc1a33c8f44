/*
 * Entity Framework context that reads vArrivalNotice rows through one set, whose mapping is
 * registered when the model is built.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    public class ArrivalNoticeViewContext : BaseContext<ArrivalNoticeViewContext>
    {
        public DbSet<vArrivalNotice> ArrivalNotices { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new vArrivalNoticeMap());
        }
    }
}
