#region using...

using System.Configuration;
using System.Data.Entity;

#endregion

namespace Velvator.Data
{
    public abstract class BaseContext<TContext> : DbContext where TContext : DbContext
    {
        static BaseContext()
        {
            Database.SetInitializer<TContext>(null);
        }

        protected BaseContext()
        {
            // The parameterless base constructor resolves a connection by convention, so this
            // overwrites its string; a missing "VelvatorDatabase" entry makes the indexer return
            // null and this line throw NullReferenceException.
            Database.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["VelvatorDatabase"].ConnectionString;
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
        }
    }
}
