/*
 * Entity Framework context for Komintent rows in the SQL Server database named by the caller's
 * connection string, shaped by KomintentMap. KomintentRepository builds one per repository and
 * drives all reads, inserts and saves through it.
 */
#region Using Directives

using System.Data.Entity;
using System.Data.SqlClient;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class KomintentContext : DbContext
    {

        #region Constructors (1) 

        public KomintentContext(string connString)
        {
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(connString);
            // The base DbContext constructor has already run, so the connection it created is
            // reused with only its connection string replaced; this must happen before anything
            // opens the connection.
            Database.Connection.ConnectionString = b.ConnectionString;
        }

        #endregion Constructors 

        #region Properties (1) 

        public DbSet<Komintent> Komintents { get; set; }

        #endregion Properties 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new KomintentMap());
        }

        #endregion Methods 
    }
}
