/*
 * Performs database maintenance on the server and catalog named by the caller's connection string:
 * attaching and detaching databases, backing up to and restoring from disk files, checking
 * existence, and copying AppSettings values from another database. Parameterized calls go through
 * ExecuteSqlCommand or SqlQuery. Backup and restore build their batches as text, wrapping
 * identifiers with QuoteName and string literals with QuoteLiteral, and run them on a DbCommand
 * that opens and closes the context's connection itself. One DBSetupContext serves the whole
 * repository and is disposed with it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace Velvator.Data
{
    public class DBSetupRepository : IDisposable
    {
        private DBSetupContext _context;

        public DBSetupRepository(string connString)
        {
            _context = new DBSetupContext(connString);
        }

        public void AttachDB(string dbname, string mdfpath, string ldffile)
        {
            var cmd = "EXEC sp_attach_db @dbname, @filename1, @filename2";

            // DoNotEnsureTransaction stops Entity Framework from opening its own transaction
            // around the call, which it otherwise does for ExecuteSqlCommand.
            _context.Database.ExecuteSqlCommand(
                TransactionalBehavior.DoNotEnsureTransaction,
                cmd,
                new SqlParameter("dbname", dbname),
                new SqlParameter("filename1", mdfpath),
                new SqlParameter("filename2", ldffile)
            );
        }

        public void DetachDB(string dbName)
        {
            // The name goes in as a parameter, so sp_detach_db receives it as a value and not as
            // part of the SQL text.
            var cmd = "EXEC sp_detach_db @dbname";

            _context.Database.ExecuteSqlCommand(
                TransactionalBehavior.DoNotEnsureTransaction,
                cmd,
                new SqlParameter("dbname", dbName)
            );
        }

        public void BackupDB(string dbName, string fileName)
        {
            var cmd = "";
            // USE switches the connection to the target database before the shrink and backup
            // statements run in the same batch.
            cmd += "USE " + QuoteName(dbName) + ";";
            // The second argument, 25, is the target percentage of free space to leave in the
            // database files after shrinking.
            cmd += "DBCC SHRINKDATABASE (" + QuoteName(dbName) + ",25);";
            // A temporary disk dump device named Backup plus the database name is registered for
            // fileName, the backup is written to it and the device is dropped again; for dbName
            // Sales the device is BackupSales.
            cmd += "EXEC sp_addumpdevice 'disk', " + QuoteLiteral("Backup" + dbName) + ", " + QuoteLiteral(fileName) + ";" +
                     "BACKUP DATABASE " + QuoteName(dbName) + " TO " + QuoteName("Backup" + dbName) + "; EXEC sp_dropdevice " + QuoteLiteral("Backup" + dbName);
            using (DbCommand com = _context.Database.Connection.CreateCommand())
            {
                // The command does not open the connection itself, so it is opened here; finally
                // closes it even when the batch fails.
                com.Connection.Open();
                com.CommandText = cmd;
                try
                {
                    com.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    com.Connection.Close();
                }
            }
        }

        public void RestoreDB(string dbName, string fileName)
        {
            string dName = "";
            string dPath = "";
            string lName = "";
            string lPath = "";

            try
            {
                using (DbCommand com = _context.Database.Connection.CreateCommand())
                {
                    com.Connection.Open();
                    // RESTORE FILELISTONLY lists the files in the first backup set without
                    // restoring anything; Type D marks data files and L marks log files.
                    com.CommandText = "RESTORE FILELISTONLY FROM DISK = " + QuoteLiteral(fileName) + " WITH FILE = 1";
                    var reader = com.ExecuteReader();
                    // When the backup holds several files of one type, only the last one read is
                    // kept, and a type missing from the listing leaves its name and path empty.
                    while (reader.Read())
                    {
                        if (reader["Type"].ToString() == "D")
                        {
                            dName = reader["LogicalName"].ToString();
                            dPath = reader["PhysicalName"].ToString();
                        }
                        else if (reader["Type"].ToString() == "L")
                        {
                            lName = reader["LogicalName"].ToString();
                            lPath = reader["PhysicalName"].ToString();
                        }
                    }
                    // The reader must be closed before the same command and connection can run the
                    // restore batch.
                    reader.Close();
                    var cmd = "";
                    // If the database already exists, SINGLE_USER WITH ROLLBACK IMMEDIATE rolls
                    // back and disconnects other sessions so the restore can replace it.
                    cmd += "IF EXISTS (SELECT * FROM Master.dbo.sysdatabases WHERE name = " + QuoteLiteral(dbName) + ")\r";
                    cmd += "BEGIN ";
                    cmd += "ALTER DATABASE " + QuoteName(dbName) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE;";
                    cmd += "END\r";
                    cmd += "RESTORE DATABASE " + QuoteName(dbName) + "\r";
                    cmd += "FROM DISK = " + QuoteLiteral(fileName) + "\r";
                    // MOVE puts each logical file at the physical path recorded in the backup, so
                    // the restore writes to the locations the source database used.
                    cmd += "With Move " + QuoteLiteral(dName) + " TO " + QuoteLiteral(dPath) + ",\r";
                    cmd += "Move " + QuoteLiteral(lName) + " TO " + QuoteLiteral(lPath) + "\r";
                    // Puts the restored database back into multi-user access as the last statement
                    // of the same batch.
                    cmd += "ALTER DATABASE " + QuoteName(dbName) + " SET MULTI_USER";
                    com.CommandText = cmd;

                    com.ExecuteNonQuery();
                    
                    com.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool CheckDB(string dbName)
        {
            try
            {
                _context.Database.CommandTimeout = 10;
                using (DbCommand com = _context.Database.Connection.CreateCommand())
                {
                    com.Connection.Open();
                    // The name is compared against sys.databases on the connected server, and a
                    // count above zero means a database with that name exists.
                    com.CommandText = "SELECT count(*) FROM sys.databases WHERE name = @dbname";
                    com.Parameters.Add(new SqlParameter("dbname", dbName));
                    try
                    {
                        // The cast to int? accepts a null scalar, and a null result compared with
                        // 0 gives false.
                        var result = (int?)com.ExecuteScalar();
                        return result > 0;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        com.Connection.Close();
                    }
                }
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

        public bool CheckAdminDB()
        {
            try
            {
                _context.Database.CommandTimeout = 10;
                // Exists checks the catalog named in the constructor's connection string within
                // the 10-second command timeout; a ProviderIncompatibleException gives false.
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

        /// <summary>
        /// Prepisuje vrednosti parametara (AppSettings) iz baze prethodne verzije (dbName, na istom
        /// serveru) preko parametara aktivne baze; true kada je bar jedan parametar prenet.
        /// </summary>
        public bool ImportAppSettings(string dbName)
        {
            // A database name cannot be a parameter inside a FROM clause, so the UPDATE is built
            // as dynamic SQL, with QUOTENAME(@dbname) bracketing the given name, and run by
            // sp_executesql. Only rows whose ParameterID matches a row in the other database are
            // overwritten; the rest keep their values.
            var cmd = "DECLARE @sql nvarchar(max) = N'UPDATE t SET t.ParamValue = s.ParamValue FROM AppSettings t " +
                      "INNER JOIN ' + QUOTENAME(@dbname) + N'.dbo.AppSettings s ON s.ParameterID = t.ParameterID; " +
                      "SELECT @@ROWCOUNT'; " +
                      "EXEC sp_executesql @sql";

            // The dynamic batch ends with SELECT @@ROWCOUNT, the number of rows the UPDATE
            // changed; Single expects exactly that one result row.
            int rows = _context.Database.SqlQuery<int>(cmd, new SqlParameter("dbname", dbName)).Single();
            return rows > 0;
        }

        private string GetLogFileName()
        {
            // Returns the logical name of a log file in the current catalog, or null when there is
            // none.
            var strlogname =
                    _context.Database.SqlQuery<string>(
                        "SELECT name FROM sys.database_files WHERE type = 1").FirstOrDefault();
            return strlogname;
        }

        private static string QuoteName(string name)
        {
            // Null becomes [], and each ] is doubled so the name stays one bracketed identifier:
            // a]b becomes [a]]b].
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        private static string QuoteLiteral(string value)
        {
            // Null becomes '', and each single quote is doubled: it's becomes 'it''s'.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        //dispose
        public void Dispose()
        {
            _context.Dispose();
        }

    }
}
