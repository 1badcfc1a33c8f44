/*
 * Entity Framework context for NCTSAP rows, shaped by NCTSAPMap. It takes its connection from
 * BaseContext, and NCTSAPRepository uses it.
 */
#region Using Directives

using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class NCTSAPContext : BaseContext<NCTSAPContext>
    {

        #region Properties (1)

        public DbSet<NCTSAP> NCTSAPs { get; set; }

        #endregion Properties

        #region Methods (1)

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new NCTSAPMap());
        }

        #endregion Methods 
    }
}
