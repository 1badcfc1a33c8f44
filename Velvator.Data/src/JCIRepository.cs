/*
 * Wraps a JCIContext opened on the application's Logistic2007 connection string and hands out
 * Deklaracija queries, optionally with eager-loaded navigation properties. The queries are
 * deferred, so callers must enumerate them before Dispose releases the context.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Linq.Expressions;
using Velvator.Shared;
using Velvator.Model;

namespace Velvator.Data
{
    public class JCIRepository : IDisposable
    {
        /// <summary>
        /// Created together with the repository, so one context serves every query this repository
        /// returns.
        /// </summary>
        JCIContext _context = new JCIContext(ApplicationContext.Current.Logistic2007ConnString);

        public IQueryable<Deklaracija> All 
        { 
            get 
            {
                return _context.JCIs; 
            } 
        }

        public IQueryable<Deklaracija> AllIncluding(params Expression<Func<Deklaracija, object>>[] includedProperties)
        {
            IQueryable<Deklaracija> query = _context.JCIs;
            foreach (var includeProperty in includedProperties)
            {
                query = query.Include(includeProperty);
            }
            return query;
        }

        #region IDisposable

        public void Dispose()
        {
            _context.Dispose();
        }

        #endregion
    }
}
