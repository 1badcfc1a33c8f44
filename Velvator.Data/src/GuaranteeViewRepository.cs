/*
 * Reads lists of GMSGuarantee through a GuaranteeViewContext that is opened and disposed within
 * each call. Results are fully loaded before they are returned, and the repository itself keeps no
 * state to dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Velvator.Model;
using System.Data.Entity.Infrastructure;
using System.Collections;
using System.Linq.Expressions;

namespace Velvator.Data
{
    public class GuaranteeViewRepository : IDisposable
    {
        public IList GetGuarantees(params Expression<Func<GMSGuarantee, bool>>[] whereProperties)
        {
            using (var context = new GuaranteeViewContext())
            {
                IQueryable<GMSGuarantee> query = context.Guarantees;
                // Each predicate adds another Where, so all of them must match; with none, every
                // guarantee is returned, in no set order.
                foreach (Expression<Func<GMSGuarantee, bool>> where in whereProperties) query = query.Where(where);
                IList events = query.ToList();
                return events;
            }
        }

        public List<GMSGuarantee> GetAllGuarantees()
        {
                using (var context = new GuaranteeViewContext())
                {
                     IQueryable<GMSGuarantee> query = context.Guarantees;
                     return query.ToList(); 
                }
        }

        public void Dispose()
        {

        }

    }
}
