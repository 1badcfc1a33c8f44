/*
 * Entity Framework context for NCTSSPID rows, shaped by NCTSSPIDMap. It takes its connection from
 * BaseContext, and NCTSSPIDRepository uses it for lookups and saves.
 */
#region Using Directives

using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class NCTSSPIDContext : BaseContext<NCTSSPIDContext>
    {

        #region Properties (1)

        public DbSet<NCTSSPID> NCTSSPIDs { get; set; }

        #endregion Properties

        #region Methods (1)

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new NCTSSPIDMap());
        }

        #endregion Methods 
    }
}
