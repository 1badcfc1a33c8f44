/*
 * Keeps client numbers in the cltchk table and hands back a byte-array DTS or database timestamp
 * value for them. All three operations share one context created with the repository. UpdateClient
 * writes with raw SQL and reads the timestamp back through an output parameter.
 */
using Velvator.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace Velvator.Data
{
    public class ClientCheckRepository : IDisposable
    {
        private ClientCheckContext _context = new ClientCheckContext();

        public byte[] CheckClientNo(string clientNo)
        {
            byte[] res = new byte[] { };
            // With no match the empty array is returned, with exactly one match that row's DTS,
            // and with more than one an exception is thrown; the count query runs a second time on
            // the path that is not a single match.
            if (_context.Clients.Count(c => c.RB == clientNo) == 1)
            {
                res = _context.Clients.FirstOrDefault(c => c.RB == clientNo).DTS;
            }
            else if (_context.Clients.Count(c => c.RB == clientNo) > 1)
            {
                throw new Exception("Klijent nije autorizovan! n > 1");
            }
            return res;
        }

        public byte[] UpdateClient(string clientNo)
        {
            byte[] res = new byte[] { };

            // SqlDbType.Timestamp is SQL Server's rowversion type, and InputOutput lets "SET @dts
            // = @@DBTS" in the batch write the current database timestamp back into Value.
            SqlParameter paramDts = new SqlParameter("dts", SqlDbType.Timestamp);
            paramDts.Direction = ParameterDirection.InputOutput;
            paramDts.Value = res;

            if (!_context.Clients.Any(c => c.RB == clientNo))
            {
                _context.Database.ExecuteSqlCommand("INSERT INTO cltchk(RB) VALUES (@RB);SET @dts = @@DBTS;",
                                                                new SqlParameter("RB", clientNo),
                                                                paramDts);
                // If Value does not come back as a byte array, the as-cast yields null, not the
                // empty array.
                res = paramDts.Value as byte[];
            }
            else
            {
                _context.Database.ExecuteSqlCommand("UPDATE cltchk SET RB = @RB;SET @dts = @@DBTS;",
                                                                new SqlParameter("RB", clientNo),
                                                                paramDts);
                res = paramDts.Value as byte[];
            }

            return res;
        }

        public void DeleteClientNo(string clientNo)
        {
            cltchk clientChk = _context.Clients.FirstOrDefault(c => c.RB == clientNo);
            if (clientChk != null)
                _context.Clients.Remove(clientChk);
            // SaveChanges is called even when no row matched, in which case nothing is written.
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
