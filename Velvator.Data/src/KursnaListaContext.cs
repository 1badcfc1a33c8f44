/*
 * Entity Framework context for exchange-rate lists in the database named by the caller's
 * connection string. It exposes only the KursnaLista set but registers mappings for both
 * KursnaLista and KursnaListaOdnos, so the related rows belong to the same model.
 */
#region Using Directives

using System.Data.Entity;
using System.Data.SqlClient;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class KursnaListaContext : DbContext
    {
        #region Constructors (1) 

        public KursnaListaContext(string connString)
        {
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(connString);
            Database.Connection.ConnectionString = b.ConnectionString;
        }

        #endregion Constructors 

        #region Properties (1) 

        public DbSet<KursnaLista> KursneListe { get; set; }

        #endregion Properties 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new KursnaListaMap());
            // Registered without a DbSet of its own; these rows are reached through the
            // KursnaListaOdnosi navigation that KursnaListaRepository includes.
            modelBuilder.Configurations.Add(new KursnaListaOdnosMap());
        }

        #endregion Methods 
    }
}
