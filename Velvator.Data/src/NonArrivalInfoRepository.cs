/*
 * Keeps one NonArrivalInfoContext for the life of the repository to query, create and save
 * declaration non-arrival notices. CreateNew only stages an entity. Nothing reaches the database
 * until Save or SetStatus calls SaveChanges, so Save checks whatever notices this instance has
 * already loaded or added. Message status comes from a separate MessageContext that is disposed
 * after each call.
 */
using System;
using System.Linq;
using Velvator.Model;

namespace Velvator.Data
{
    public class NonArrivalInfoRepository : IDisposable
    {
        private NonArrivalInfoContext _context = new NonArrivalInfoContext();

        public IQueryable<DeclNonArrivalInfo> All => _context.NonArrivalInfos;

        /// <summary>
        /// The new notice is tracked as added and is written by the next SaveChanges on this
        /// context.
        /// </summary>
        public DeclNonArrivalInfo CreateNew()
        {
            var result = new DeclNonArrivalInfo();

            _context.NonArrivalInfos.Add(result);

            return result;
        }

        public DeclNonArrivalInfo GetNonArrivalInfoFull(int naiid)
        {
            return _context.NonArrivalInfos.FirstOrDefault(i => i.NAIID == naiid);
        }

        public DeclNonArrivalInfo GetNonArrivalInfoFullForDeclaration(int did)
        {
            return _context.NonArrivalInfos.FirstOrDefault(i => i.DID == did);
        }

        public void Save(bool forceSave = false)
        {
            // Only the first notice tracked by this context is checked. Status 906 or 000 allows
            // saving, and forceSave skips the check.
            var nai = _context.NonArrivalInfos.Local.FirstOrDefault();

            if (!(nai.StatusID == "906" || nai.StatusID == "000") && !forceSave)
            {
                throw new Exception("Neispravan status deklaracije. Snimanje nije moguće.");
            }

            _context.SaveChanges();
        }

        /// <summary>
        /// An empty string means no notice has this id.
        /// </summary>
        public string GetNonArrivalInfoStatus(int naiid)
        {
            var nai = _context.NonArrivalInfos.FirstOrDefault(d => d.NAIID == naiid);

            if (nai != null)
                return nai.StatusID;

            return "";
        }

        /// <summary>
        /// Saves at once without Save's status check, and also writes any other pending changes in
        /// this context.
        /// </summary>
        public void SetStatus(int id, string statusID)
        {
            var nai = _context.NonArrivalInfos.Find(id);

            nai.StatusID = statusID;
            nai.StatusDT = DateTime.Now;

            _context.SaveChanges();
        }

        public int GetMessageStatus(int naiid)
        {
            // This local context hides the field and is disposed on return.
            using (var _context = new MessageContext())
            {
                if (!_context.NCTSMessages.Any(m => m.NAIID == naiid))
                {
                    return -1;
                }

                // The newest message wins: for MessageIDs 4 and 9, status of 9 is returned.
                var messageStatus = _context.NCTSMessages.Where(m => m.NAIID == naiid).OrderByDescending(m => m.MessageID).FirstOrDefault().MessageStatus;

                return messageStatus;
            }
        }


        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
