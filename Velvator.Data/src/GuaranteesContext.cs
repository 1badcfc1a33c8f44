/*
 * Entity Framework context holding the NCTSGuarantee set, shaped by NCTSGuaranteeMap. It takes no
 * connection argument and relies on the BaseContext it derives from for its connection.
 * GuaranteeRepository loads this set and hands out its Local collection.
 */
#region Using Directives

using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class GuaranteesContext : BaseContext<GuaranteesContext>
    {

        #region Properties (1)

        public DbSet<NCTSGuarantee> Guarantees { get; set; }

        #endregion Properties

        #region Methods (1)

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new NCTSGuaranteeMap());
        }

        #endregion Methods 
    }
}
