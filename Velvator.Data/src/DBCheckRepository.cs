/*
 * Reads SQL Server metadata through a private context: the physical paths of the database's data
 * and log files, and whether the database exists.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;

namespace Velvator.Data
{
    public class DBCheckRepository : IDisposable
    {
        private DBCheckContext _context = new DBCheckContext();

        public string GetDBMDFFilePath()
        {
            // In sys.database_files, type 0 is a data file and type 1 a log file, and
            // FirstOrDefault gives null when no row matches.
            string dbPath = _context.Database.SqlQuery<string>("SELECT physical_name FROM sys.database_files WHERE type = 0").FirstOrDefault();
            return dbPath;
        }
        public string GetDBLDFFilePath()
        {
            string dbPath = _context.Database.SqlQuery<string>("SELECT physical_name FROM sys.database_files WHERE type = 1").FirstOrDefault();
            return dbPath;
        }

        public bool CheckDB()
        {
            try
            {
                // Limits commands issued through this context to 10 seconds.
                _context.Database.CommandTimeout = 10;
                return _context.Database.Exists();
            }
            catch (System.Data.Entity.Core.ProviderIncompatibleException)
            {
                // A provider incompatibility is reported as false, the same as a database that
                // does not exist, while any other exception propagates to the caller.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
