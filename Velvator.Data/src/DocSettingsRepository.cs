/*
 * Wraps one DocSettingsContext and exposes its four sets as queries for reading. Unlike
 * CodeListRepository, it returns the sets as they are, so loaded entities stay tracked by the
 * context until Dispose.
 */
using Velvator.Model;
using System;
using System.Linq;

namespace Velvator.Data
{
    public class DocSettingsRepository : IDisposable
    {
        private DocSettingsContext _context = new DocSettingsContext();

        public IQueryable<MessageError> MessageErrors
        {
            get
            {
                // Because reads are tracked, repeated queries for the same key within one
                // repository return the same object instance.
                return _context.MessageErrors;
            }
        }

        public IQueryable<DocField> DocFields
        {
            get
            {
                return _context.DocFields;
            }
        }

        public IQueryable<DocRule> DocRules
        {
            get 
            { 
                return _context.DocRules;
            }
        }

        public IQueryable<DocManual> DocManuals
        {
            get
            {
                return _context.DocManuals;
            }
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
