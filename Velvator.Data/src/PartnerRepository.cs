/*
 * Unit-of-work wrapper around one PartnerContext. Callers query Partners, stage inserts with
 * AddNew, and write all tracked changes with Save. Unlike KomintentRepository, it takes no
 * connection string and relies on the context's own connection.
 */
#region Using Directives

using System;
using System.Linq;
using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class PartnerRepository : IDisposable
    {
        #region Fields (1) 

        private PartnerContext _context;

        #endregion Fields 

        #region Properties (1) 

        public IQueryable<Partner> Partners
        {
            get { return this._context.Partners; ; }
        }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// One context per repository; entities read or added through this instance are tracked
        /// only by it.
        /// </summary>
        public PartnerRepository()
        {
            this._context = new PartnerContext();
        }

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (3) 

        public void AddNew(Partner partner)
        {
            // Stages an insert only; nothing is written until Save, and the staged partner does
            // not appear in queries over Partners before then.
            _context.Partners.Add(partner);
        }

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
