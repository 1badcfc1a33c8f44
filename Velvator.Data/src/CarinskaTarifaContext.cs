/*
 * Entity Framework context that reads the vCarinskaTarifa set from whatever SQL Server database
 * the caller's connection string names. The constructor swaps that string onto the connection
 * before any query can open it, and the model's shape comes from vCarinskaTarifaMap.
 */
#region Using Directives

using System.Data.Entity;
using System.Data.SqlClient;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class CarinskaTarifaContext : DbContext
    {
        #region Constructors (1) 

        public CarinskaTarifaContext(string connString)
        {
            // Parsing through SqlConnectionStringBuilder throws on a malformed string here, in the
            // constructor, rather than at the first query.
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(connString);
            Database.Connection.ConnectionString = b.ConnectionString;
        }

        #endregion Constructors 

        #region Properties (1) 

        public DbSet<vCarinskaTarifa> CarinskaTarifa { get; set; }

        #endregion Properties 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new vCarinskaTarifaMap());
        }

        #endregion Methods 
    }
}
