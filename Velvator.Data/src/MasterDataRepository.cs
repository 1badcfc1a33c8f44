/*
 * Exposes declaration statuses and roles as query sources over one MasterDataContext created along
 * with the repository. The class does not list IDisposable, so callers release the context by
 * calling Dispose directly rather than through a using block.
 */
#region Using Directives

using System;
using System.Linq;
using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class MasterDataRepository : IDisposable
    {
        #region Properties (2) 

        public IQueryable<DeclarationStatus> DeclarationStatuses
        {
            get { return this._context.DeclarationStatuses; }
        }

        public IQueryable<Role> Roles
        {
            get { return this._context.Roles; }
        }

        #endregion Properties 

        #region Fields (1) 

        /// <summary>
        /// Created by the field initializer, so each repository instance owns exactly one context.
        /// </summary>
        private MasterDataContext _context = new MasterDataContext();

        #endregion Fields 

        #region Methods (1) 

        // Public Methods (1) 

        public void Dispose()
        {
            _context.Dispose();
        }

        #endregion Methods 
    }
}
