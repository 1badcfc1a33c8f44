/*
 * Opens a context on a connection string supplied by the caller and exposes one set, Komintent,
 * whose table mapping comes from KomintentMap, registered when the model is built.
 */
using Velvator.Model;
using System.Data.Entity;
using System.Data.SqlClient;

namespace Velvator.Data
{
    public class LogisticDBContext : DbContext
    {
        DbSet<Komintent> komintent;
        public DbSet<Komintent> Komintent { get => komintent; set => komintent = value; }

        public LogisticDBContext(string connString)
        {
            // Parsing through SqlConnectionStringBuilder makes a malformed string fail in the
            // constructor, before any query runs.
            var connStringBuilder = new SqlConnectionStringBuilder(connString);
            this.Database.Connection.ConnectionString = connStringBuilder.ConnectionString;
        }

        //mapiranje tabela/ime tabele
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add<Komintent>(new KomintentMap());
        }
    }
}
