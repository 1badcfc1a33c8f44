/*
 * Wraps its own LPS log context, exposing the logs as a query and deleting one log with an
 * immediate save.
 */
using Velvator.Model;
using System;
using System.Linq;

namespace Velvator.Data
{
    public class LPSLogRepository: IDisposable
    {
        private LPSLogContext _context = new LPSLogContext();
        /// <summary>
        /// The query is deferred, so it only runs while this repository is undisposed.
        /// </summary>
        public IQueryable<LPSLog> All
        {
            get { return _context.LPSLogs; }
        }

        public void DeleteLog(LPSLog log)
        {
            _context.LPSLogs.Remove(log);
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
