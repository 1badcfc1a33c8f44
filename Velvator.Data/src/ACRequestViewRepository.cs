/*
 * Runs filtered queries over GMSACRequest, opening and disposing a fresh ACRequestViewContext
 * inside each call, so the repository holds no state and Dispose has nothing to release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velvator.Model;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Collections;
using System.Linq.Expressions;

namespace Velvator.Data
{
    public class ACRequestViewRepository : IDisposable
    {
        public IList GetRequests(params Expression<Func<GMSACRequest, bool>>[] whereProperties)
        {
            using (ACRequestViewContext context = new ACRequestViewContext())
            {
                IQueryable<GMSACRequest> query = context.GMSACRequests;
                // Each predicate adds another Where, so all of them must hold; with none, every
                // request is returned, sorted by StatusDT ascending.
                foreach (Expression<Func<GMSACRequest, bool>> where in whereProperties) query = query.Where(where);
                IList requests = query.OrderBy(r => r.StatusDT).ToList();
                return requests;
            }
        }

        public void Dispose()
        {

        }


    }
}
