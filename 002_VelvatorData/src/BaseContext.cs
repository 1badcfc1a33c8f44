using System.Configuration;
using System.Data.Entity;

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
            // overwrites its string; a missing "VelvatorDatabase" entry throws
            // NullReferenceException.
            Database.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["VelvatorDatabase"].ConnectionString;
            Configuration.LazyLoadingEnabled = false;
            Configuration.ProxyCreationEnabled = false;
        }
    }
}
