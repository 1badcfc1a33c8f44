/*
 * Wraps one KursnaListaContext built from a connection string and exposes rate lists as a query
 * that always brings their KursnaListaOdnosi along. There is no add or save here. Dispose ends the
 * context, so queries must be enumerated before it.
 */
#region Using Directives

using System;
using System.Linq;
using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class KursnaListaRepository : IDisposable
    {
        #region Fields (1) 

        private KursnaListaContext _context;

        #endregion Fields 

        #region Properties (1) 

        public IQueryable<KursnaLista> KursneListe
        {
            // The string Include eager-loads each list's KursnaListaOdnosi in the same query, so
            // callers get the related rows without a second trip; the path must match the
            // navigation property's name.
            get { return this._context.KursneListe.Include("KursnaListaOdnosi"); ; }
        }

        #endregion Properties 

        #region Constructors (1) 

        public KursnaListaRepository(string connString)
        {
            this._context = new KursnaListaContext(connString);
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
