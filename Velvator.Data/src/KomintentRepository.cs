/*
 * Unit-of-work wrapper around one KomintentContext. Callers query Komintents, stage new records
 * with AddNew, and write all tracked changes with Save, covering both additions and edits to rows
 * read through the property. Nothing reaches the database before Save, and Dispose ends the
 * context, so all other calls must come first.
 */
#region Using Directives

using System;
using System.Linq;
using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class KomintentRepository : IDisposable
    {
        #region Fields (1) 

        private KomintentContext _context;

        #endregion Fields 

        #region Properties (1) 

        public IQueryable<Komintent> Komintents
        {
            get { return this._context.Komintents; ; }
        }

        #endregion Properties 

        #region Constructors (1) 

        public KomintentRepository(string connString)
        {
            this._context = new KomintentContext(connString);
        }

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (3) 

        public void AddNew(Komintent komintent)
        {
            // Only marks the entity as Added in the context; no insert is sent until Save.
            _context.Komintents.Add(komintent);
        }

        /// <summary>
        /// Writes every pending change tracked by the shared context, not just the ones staged
        /// through AddNew.
        /// </summary>
        public void Save()
        {
            _context.SaveChanges();
        }

        #region IDisposable Members

        public void Dispose()
        {
            _context.Dispose();
        }

        #endregion IDisposable Members

        #endregion Methods 
    }
}
