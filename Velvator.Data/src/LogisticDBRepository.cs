/*
 * Checks whether a connection string leads to a usable database by running one small query against
 * Komintent, and reports the outcome as text instead of throwing.
 */
using Velvator.Model;
using System;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Linq;

namespace Velvator.Data
{
    public class LogisticDBRepository : IDisposable
    {
        LogisticDBContext _context;

        public LogisticDBRepository(string connString)
        {
            _context = new LogisticDBContext(connString);
        }

        public string CheckDB()
        {
            string retVal = "OK";
            try
            {
                // Any sends one existence query, which needs the server, the database and the
                // mapped table to be reachable; the result itself is ignored.
                var exists = _context.Komintent.Any();
            }
            catch(ProviderIncompatibleException pe) // baza ne postoji/neodgovarajuca je
            {
                retVal = pe.Message;
            }
            catch (Exception e)
            {
                retVal = e.Message;
            }
            // Gives OK on success, otherwise the exception's message.
            return retVal;
        }

        //dispose
        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
