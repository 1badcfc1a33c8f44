using System.Data.Entity;

namespace Velvator.Data
{
    public abstract class OldBaseContext<TContext> : DbContext where TContext : DbContext
    {
        /// <summary>
        /// Runs once per closed generic type, so each TContext gets a null initializer before first
        /// use.
        /// </summary>
        static OldBaseContext()
        {
            // Disable database initialization for this context.
            Database.SetInitializer<TContext>(null);
        }

        protected OldBaseContext()
            : base("name=Logistic2007DB")
        {
            Configuration.LazyLoadingEnabled = false;
            Configuration.ProxyCreationEnabled = false;
        }

    }
}
