/*
 * Entity Framework context for partner CAID rows, shaped by PartnerCAIDMap. It takes its
 * connection from BaseContext, and PartnerCAIDRepository loads the whole set through it.
 */
#region Using Directives

using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class PartnerCAIDContext : BaseContext<PartnerCAIDContext>
    {

        #region Properties (1)

        public DbSet<PartnerCAID> CAIDs
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods (1) 

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new PartnerCAIDMap());
        }

        #endregion Methods 
    }
}
