/*
 * Entity Framework context over Deklaracija records and their DeklaracijaNaimenovanje entries,
 * connected to the database whose connection string the caller passes in.
 */
using Velvator.Model;
using System.Data.Entity;
using System.Data.SqlClient;

namespace Velvator.Data
{
    public class JCIContext : DbContext
    {
        /// <summary>
        /// The base constructor with no arguments runs first, and then the connection string of the
        /// resulting connection is replaced.
        /// </summary>
        public JCIContext(string connString)
        {
            // Parsing through SqlConnectionStringBuilder throws for malformed input or unknown
            // keywords before the connection is touched.
            SqlConnectionStringBuilder connStringBuilder = new SqlConnectionStringBuilder(connString);
            this.Database.Connection.ConnectionString = connStringBuilder.ConnectionString;
        }

        public DbSet<Deklaracija> JCIs { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new DeklaracijaMap());
            modelBuilder.Configurations.Add(new DeklaracijaNaimenovanjeMap());
        }
    }
}
