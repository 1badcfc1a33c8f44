using System.ServiceModel;
using Velvator.solredex;

namespace Velvator.Shared
{
    /// <summary>
    /// Asks the SELSANIX service (endpoint "solredex.SELSANIXSoap" of the program's configuration)
    /// whether the arrival notice of the MRN may be sent for the communication authorisation: 1
    /// when it may, any other value gives the service's reason.
    /// </summary>
    public class ArrivalAuthorizationService
    {
        public int AuthorizeArrivalNoticeMessage(string mrn, string communicationAuthorizationID)
        {
            var factory = new ChannelFactory<SELSANIXSoap>("solredex.SELSANIXSoap");
            try
            {
                SELSANIXSoap service = factory.CreateChannel();
                var response = service.AuthorizeNCTSArrivalNotice(new AuthorizeNCTSArrivalNoticeRequest(
                    new AuthorizeNCTSArrivalNoticeRequestBody(mrn, communicationAuthorizationID)));
                return response.Body.AuthorizeNCTSArrivalNoticeResult;
            }
            finally
            {
                factory.Abort();
            }
        }
    }
}
