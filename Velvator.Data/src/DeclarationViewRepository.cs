/*
 * Reads the declaration view in a short-lived, untracked context and returns the materialized rows
 * as a non-generic list. An optional condition filters the view directly. An optional condition on
 * full declarations is run first, expanded through LinqKit, to collect matching DIDs, which then
 * restrict the view rows.
 */
using Velvator.Model;
using LinqKit;
using LinqKit.Core;
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
namespace Velvator.Data
{
    public class DeclarationViewRepository : IDisposable
    {
        public IList GetDeclarations(Expression<Func<vDeclaration, bool>> queryCondition = null,Expression<Func<Declaration, bool>> filterCondition = null)
        {

            using (var context = new DeclarationViewContext())
            {
                // Change detection, lazy loading and tracking are off because the rows are only
                // read and the context is disposed before returning.
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Configuration.LazyLoadingEnabled = false;

                IQueryable<vDeclaration> query = context.Declarations.AsNoTracking();

                if (queryCondition != null)
                {
                    query = query.Where(queryCondition);
                }
                if (filterCondition != null)
                {
                    // The DID list is materialized, then used as a Contains filter. If DIDs 4 and
                    // 9 match, only view rows with DID 4 or 9 are kept; an empty list returns no
                    // rows.
                    var dids = context.FullDeclarations.AsExpandable().Where(filterCondition).Select(df=>df.DID).ToList();
                    query = query.Where(d=> dids.Contains(d.DID));
                }

                return query.ToList();
            }
        }
        public void Dispose()
        {
        }

    }
}
