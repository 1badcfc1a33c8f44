#region using...

using System.Data.Entity;
using System.Configuration;

#endregion

namespace Velvator.Data
{
    /// <summary>
    /// Old : will be replace later, / old Base
    /// </summary>
    public abstract class OldBaseContext<TContext> : DbContext where TContext : DbContext
    {
        static OldBaseContext()
        {
            // The static constructor runs once per closed generic type, so each derived context
            // clears its own initializer and no schema is created or checked.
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
