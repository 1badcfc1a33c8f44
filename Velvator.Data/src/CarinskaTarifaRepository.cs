/*
 * Holds one CarinskaTarifaContext for its whole lifetime and exposes its tariff rows only as a
 * query source, with no add or save. Callers compose LINQ over the property, and the query runs
 * against the database when enumerated. Dispose ends the context, so every query must finish
 * before it.
 */
#region Using Directives

using System;
using System.Linq;
using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class CarinskaTarifaRepository : IDisposable
    {
        #region Fields (1) 

        private CarinskaTarifaContext _context;

        #endregion Fields 

        #region Properties (1) 

        public IQueryable<vCarinskaTarifa> CarinskaTarifa
        {
            // Hands out the DbSet itself, so each enumeration is a fresh database round trip whose
            // rows are tracked by this one context.
            get { return this._context.CarinskaTarifa; }
        }

        #endregion Properties 

        #region Constructors (1) 

        public CarinskaTarifaRepository(string connString)
        {
            this._context = new CarinskaTarifaContext(connString);
        }

        #endregion Constructors 

        #region Methods (1) 

        // Public Methods (1) 

        #region IDisposable Members

        public void Dispose()
        {
            _context.Dispose();
        }

        #endregion IDisposable Members

        #endregion Methods 
    }
}
