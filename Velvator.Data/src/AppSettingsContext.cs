/*
 * Defines the Entity Framework context for application settings and a repository that owns one
 * such context, exposing the settings as a query, a database probe, saving and disposal.
 */
using Velvator.Model;
using System;
using System.Data.Entity;
using System.Linq;

namespace Velvator.Data
{
    public class AppSettingsContext : BaseContext<AppSettingsContext>
    {
        public DbSet<AppSetting> AppSettings { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new AppSettingMap());
        }
    }

    public class AppSettingsRepository : IDisposable
    {
        private AppSettingsContext _context = new AppSettingsContext();

        public IQueryable<AppSetting> All
        {
            get { return _context.AppSettings; }
        }

        public string CheckDB()
        {
            string res = "OK";

            try
            {
                // Any() forces a real query against the database, so a missing or unreachable
                // database shows up here as an exception instead of on a later call.
                bool any = _context.AppSettings.Any();
            }
            catch (System.Data.Entity.Core.ProviderIncompatibleException ex)
            {
                res = ex.Message;
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }

            // Returns the literal "OK" on success and otherwise the exception's message, so
            // callers tell the cases apart by comparing with "OK".
            return res;
        }

        public void Save()
        {
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
