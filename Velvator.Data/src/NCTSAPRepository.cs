/*
 * Serves NCTSAP rows filtered by type from one shared NCTSAPContext. GetNCTSAPs fills the
 * context's tracked Local collection for binding, GetAPCO looks up a single value, and Save writes
 * edits made to those tracked entities. Dispose ends the context.
 */
using System;
using Velvator.Model;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;

namespace Velvator.Data
{
    public class NCTSAPRepository : IDisposable
    {
        #region Fields (1) 

        private NCTSAPContext _context = new NCTSAPContext();

        #endregion Fields 

        #region Methods (4) 

        // Public Methods (4) 

        public ObservableCollection<NCTSAP> GetNCTSAPs(string type)
        {
            // Load pulls the matching rows into the context, and Local holds every tracked NCTSAP:
            // after GetNCTSAPs("A") then GetNCTSAPs("B"), the returned collection holds rows of
            // both types.
            _context.NCTSAPs.Where(p => p.APType == type).Load();
            return _context.NCTSAPs.Local;
        }

        public string GetAPCO(string apID, string type)
        {
            // Queries the database rather than Local, so an entity added but not yet saved is not
            // found; a miss returns an empty string.
            NCTSAP ap = _context.NCTSAPs.FirstOrDefault(p => p.APID == apID && p.APType == type);
            return ap == null ? "" : ap.CO;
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
