#region using...

using System.Configuration;
using System.Data.Entity;

#endregion

namespace Velvator.Data
{
    /// <summary>
    /// Old : will be replace later, / old Base
    /// </summary>
    public abstract class OldBaseContext<TContext> : DbContext where TContext : DbContext
    {
        /// <summary>
        /// Runs once per closed generic type, so each TContext gets a null initializer before first
        /// use.
        /// </summary>
        static OldBaseContext()
        {
            // Disable database initialization for this context: no schema is created or checked.
            Database.SetInitializer<TContext>(null);
        }

        protected OldBaseContext()
            : base("name=Logistic2007DB")
        {
            // Related entities load only when the query asks for them.
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
        }
    } // end class OldBaseContext
} // end namespace Velvator.Data
