/*
 * Reads guarantee query requests through a new GQueryRequestViewContext on each call and returns a
 * materialized list that stays usable after the context is disposed.
 */
using System;
using System.Linq;
using Velvator.Model;
using System.Linq.Expressions;
using System.Collections;

namespace Velvator.Data
{
    public class GQueryRequestViewRepository : IDisposable
    {
        public IList GetRequests(Expression<Func<GMSGQueryRequest, bool>> queryCondition=null)
        {
            using (GQueryRequestViewContext _context = new GQueryRequestViewContext())
            {
                var query = _context.GMSGQueryRequests
                    .AsQueryable();

                if (queryCondition != null) 
                {
                    // With no condition every request is returned, ordered by StatusDT.
                    query = query.Where(queryCondition);
                }

                return query
                    .OrderBy(r => r.StatusDT).ToList();
            }
        }


        public void Dispose()
        {
        }
    }
}
