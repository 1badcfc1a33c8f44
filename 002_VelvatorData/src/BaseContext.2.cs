#region using...

using System.Data.Entity;
using System.Configuration;

#endregion

namespace Velvator.Data
{
    public abstract class BaseContext<TContext> : DbContext where TContext : DbContext
    {
        static BaseContext()
        {
            Database.SetInitializer<TContext>(null);
        }

        protected BaseContext(){
            // A missing "VelvatorDatabase" entry makes the indexer return null and this line
            // throw.
            Database.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["VelvatorDatabase"].ConnectionString;
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
        }
    }
}
