/*
 * Exposes the cltchk entities as Clients on a BaseContext-derived context, and registers cltchkMap
 * as their mapping when the model is built.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    public class ClientCheckContext : BaseContext<ClientCheckContext>
    {
        DbSet<cltchk> clients;
        public DbSet<cltchk> Clients { get => clients; set => clients = value; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new cltchkMap());
        }
    }
}
