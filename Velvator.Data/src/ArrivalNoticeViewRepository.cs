/*
 * Builds a query over the arrival-notice view from any number of predicates, each chained with
 * Where so all must hold, and returns the matching rows as a list. With no predicates every row is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Velvator.Model;
using System.Collections;

namespace Velvator.Data
{
    public class ArrivalNoticeViewRepository
    {
        public IList GetArrivalNotices(params Expression<Func<vArrivalNotice, bool>>[] whereProperties)
        {
            using (ArrivalNoticeViewContext context = new ArrivalNoticeViewContext())
            {
                IQueryable<vArrivalNotice> expandedQuery = context.ArrivalNotices;
                foreach (Expression<Func<vArrivalNotice, bool>> includeProperty in whereProperties)
                {
                    expandedQuery = expandedQuery.Where(includeProperty);
                }

                // ToList runs the query here, before the using block disposes the context.
                return expandedQuery.ToList<vArrivalNotice>();
            }
        }
    }
}
