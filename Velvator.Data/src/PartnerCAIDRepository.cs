/*
 * Loads every PartnerCAID row into one shared context and returns the tracked Local collection.
 * Items the caller adds to, removes from or edits in that collection are written by Save. Dispose
 * ends the context.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class PartnerCAIDRepository : IDisposable
    {
        #region Fields (1) 

        private PartnerCAIDContext _context = new PartnerCAIDContext();

        #endregion Fields 

        #region Methods (3) 

        // Public Methods (3) 

        public ObservableCollection<PartnerCAID> GetCAIDs()
        {
            // Load runs without a filter, reading the whole table; Local then tracks each row and
            // also shows entities added before Save.
            _context.CAIDs.Load();
            return _context.CAIDs.Local;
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
