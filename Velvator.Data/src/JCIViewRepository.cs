/*
 * Each call opens the JCI context on the application-wide connection string, applies an optional
 * filter expression, and materializes the rows into a non-generic list before the context is
 * disposed. Dispose does nothing, since no context outlives a call.
 */
using Velvator.Model;
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
namespace Velvator.Data
{
    public class JCIViewRepository : IDisposable
    {
        public IList GetDeclarations(Expression<Func<Deklaracija, bool>> queryCondition = null)
        {

            using (var context = new JCIContext(Shared.ApplicationContext.Current.Logistic2007ConnString))
            {
                IQueryable<Deklaracija> query = context.JCIs;

                if (queryCondition != null)
                {
                    query = query.Where(queryCondition);
                }

                return query.ToList();
            }
        }
        public void Dispose()
        {
        }
    }
}
