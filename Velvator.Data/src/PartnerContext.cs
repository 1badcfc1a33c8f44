/*
 * Entity Framework context for Partner rows, shaped by PartnerMap, with its connection taken from
 * BaseContext.
 */
#region Using Directives

using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class PartnerContext : BaseContext<PartnerContext>
    {

        #region Properties (1)

        public DbSet<Partner> Partners { get; set; }

        #endregion Properties

        #region Methods (1) 

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new PartnerMap());
        }

        #endregion Methods 
    }
}
