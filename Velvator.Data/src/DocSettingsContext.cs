/*
 * Entity Framework context for document settings. It holds four sets whose mappings are registered
 * when EF builds the model; DocSettingsRepository owns an instance and reads the sets through it.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    public class DocSettingsContext : BaseContext<DocSettingsContext>
    {
        public DbSet<MessageError> MessageErrors { get; set; }
        public DbSet<DocField> DocFields { get; set; }
        public DbSet<DocRule> DocRules { get; set; }
        public DbSet<DocManual> DocManuals { get; set; }

        /// <summary>
        /// Metoda pokrenuta prilikom kreiranja modela unutar baze
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Each map is the entity configuration for one of the four sets above.
            modelBuilder.Configurations.Add(new MessageErrorMap());
            modelBuilder.Configurations.Add(new DocFieldMap());
            modelBuilder.Configurations.Add(new DocRuleMap());
            modelBuilder.Configurations.Add(new DocManualMap());
        }
    }
}
