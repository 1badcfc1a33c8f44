using System.Linq;
using Velvator.Data;

namespace Velvator.Shared
{
    /// <summary>
    /// Whether the unloading of an arrival is authorised: 1 when the unloading permission (ND043A)
    /// for the MRN's arrival notice was received for the given communication authorisation, 0
    /// otherwise.
    /// </summary>
    public class ArrivalAuthorizationService
    {
        public int AuthorizeArrivalNoticeMessage(string mrn, string communicationAuthorizationID)
        {
            using (var arrivals = new DeclarationArrivalRepository())
            using (var messages = new NCTSMessageRepository())
            {
                var arrival = arrivals.GetDeclarationArrivalForMRN(mrn);
                if (arrival == null)
                {
                    return 0;
                }
                bool authorised = messages.AllIncluding(m => m.MessageParticipants).Any(m => m.DAID == arrival.DAID
                    && m.MessageType == "ND043A" && m.OperationType == "RECEIVE"
                    && m.MessageParticipants.Any(p => p.CommAuthID == communicationAuthorizationID));
                return authorised ? 1 : 0;
            }
        }
    }
}
