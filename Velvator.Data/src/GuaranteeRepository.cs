#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data.MasterData
{
    /// <summary>
    /// Master-data guarantees (NCTSGuarantee). Kept in its own namespace because the GMS
    /// repository of the same name stands in Velvator.Data.
    /// </summary>
    public class GuaranteeRepository : IDisposable
    {
        #region Fields (1) 

        private GuaranteesContext _context = new GuaranteesContext();

        #endregion Fields 

        #region Methods (3) 

        // Public Methods (3) 

        public ObservableCollection<NCTSGuarantee> GetGuarantees()
        {
            // Loads every guarantee into the context so Local holds them all.
            _context.Guarantees.Load();
            // Local is a bound collection; items added or removed in it are tracked and written by
            // Save.
            return _context.Guarantees.Local;
        }

        public void Save()
        {
            _context.SaveChanges();
        }

        #region IDisposable Members

        public void Dispose()
        {
            _context.Dispose();
        }

        #endregion IDisposable Members

        #endregion Methods 
    }
}
