/*
 * Runs server-level tasks through a DBAdminContext, whose connection targets master: it attaches
 * database files, checks whether the server answers and reads a log file path. The context is
 * created with the repository and disposed with it.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace Velvator.Data
{
    public class DBAdminRepository : IDisposable
    {
        DBAdminContext _context = new DBAdminContext();

        public void AttachDB(string dbname, string mdfpath, string ldffile)
        {
            // sp_attach_db takes the database name, then its data file, then its log file; passing
            // them as parameters keeps the paths out of the SQL text.
            var cmd = "EXEC sp_attach_db @dbname, @filename1, @filename2";

            _context.Database.ExecuteSqlCommand(
                TransactionalBehavior.DoNotEnsureTransaction,
                cmd,
                new SqlParameter("dbname", dbname),
                new SqlParameter("filename1", mdfpath),
                new SqlParameter("filename2", ldffile)
            );
        }

        public bool CheckAdminDB()
        {
            try
            {
                // The 10-second timeout keeps the check short; a ProviderIncompatibleException
                // gives false, and any other exception propagates.
                _context.Database.CommandTimeout = 10;
                var result = _context.Database.Exists();
                return result;
            }
            catch (System.Data.Entity.Core.ProviderIncompatibleException)
            {
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public string GetDBLDFFilePath()
        {
            // type = 1 selects log files of the current catalog, which is master here; the result
            // is null when no row comes back.
            var strlogname =
                    _context.Database.SqlQuery<string>(
                        "SELECT physical_name FROM sys.database_files WHERE type = 1").FirstOrDefault();
            return strlogname;
        }

        //dispose
        public void Dispose()
        {
            _context.Dispose();
        }

    }
}
