/*
 * Serves NCTSSPID rows filtered by type from one shared NCTSSPIDContext. GetNCTSSPIDs loads rows
 * into the context's tracked Local collection, GetSimplificationCO returns the CO value for one ID
 * and type pair, and Save writes changes to tracked entities. Dispose ends the context.
 */
#region Using Directives

using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class NCTSSPIDRepository : IDisposable
    {
        #region Fields (1) 

        private NCTSSPIDContext _context = new NCTSSPIDContext();

        #endregion Fields 

        #region Methods (4) 

        // Public Methods (4) 

        public ObservableCollection<NCTSSPID> GetNCTSSPIDs(string type)
        {
            // Local is not filtered by type; it collects every row loaded so far, so loading two
            // types in turn returns both sets together.
            _context.NCTSSPIDs.Where(s => s.SPType == type).Load();
            return _context.NCTSSPIDs.Local;
        }

        public string GetSimplificationCO(string simplificationID, string type)
        {
            // Both SPID and SPType must match. The query goes to the database, so unsaved
            // additions are not seen, and no match yields an empty string.
            NCTSSPID spid = _context.NCTSSPIDs.FirstOrDefault(s => s.SPID == simplificationID && s.SPType == type);
            return spid == null ? "" : spid.CO;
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
