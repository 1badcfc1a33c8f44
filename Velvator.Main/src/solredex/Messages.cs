/*
 * WCF message contracts for the SELSANIXSoap service. With IsWrapped=false no wrapper element is
 * added, so each body member becomes the message body element under the name and namespace its
 * attribute gives. The body types are data contracts in the same namespace, and their Order values
 * fix the order of their elements.
 */
namespace Velvator.solredex {
    // The request and response messages that the SELSANIXSoap contract names, beside
    // ActivateNCTS2Request in Reference.cs. Only the arrival authorisation (NCTS) calls the
    // service: its messages carry the bodies that the call gives and reads; the others carry none.

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class TestServiceRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class TestServiceResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CheckClientRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CheckClientResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendCDRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendCDResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetCustDocStatusRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetCustDocStatusResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ActivateNCTSRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ActivateNCTSResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReleaseNCTSRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReleaseNCTSResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUserAccountsRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUserAccountsResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendClientVersionRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendClientVersionResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AuthorizeCustDocRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AuthorizeCustDocResponse {
    }

    /// <summary>
    /// The request message the arrival authorisation sends. Its single body member goes out as an
    /// element named AuthorizeNCTSArrivalNotice.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AuthorizeNCTSArrivalNoticeRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="AuthorizeNCTSArrivalNotice", Namespace="http://tempuri.org/", Order=0)]
        public Velvator.solredex.AuthorizeNCTSArrivalNoticeRequestBody Body;

        /// <summary>
        /// The parameterless constructor lets the serializer create the message; the other
        /// constructor is for callers that already have a body.
        /// </summary>
        public AuthorizeNCTSArrivalNoticeRequest() {
        }

        public AuthorizeNCTSArrivalNoticeRequest(Velvator.solredex.AuthorizeNCTSArrivalNoticeRequestBody Body) {
            this.Body = Body;
        }
    }

    /// <summary>
    /// Member names become element names, so mrn and commAuthID appear in the message exactly as
    /// spelled here.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AuthorizeNCTSArrivalNoticeRequestBody {

        /// <summary>
        /// EmitDefaultValue=false leaves a null value out of the message instead of sending it as
        /// nil. The Order values place mrn before commAuthID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mrn;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string commAuthID;

        public AuthorizeNCTSArrivalNoticeRequestBody() {
        }

        public AuthorizeNCTSArrivalNoticeRequestBody(string mrn, string commAuthID) {
            this.mrn = mrn;
            this.commAuthID = commAuthID;
        }
    }

    /// <summary>
    /// On receipt, the body is read from the element AuthorizeNCTSArrivalNoticeResponse.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AuthorizeNCTSArrivalNoticeResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="AuthorizeNCTSArrivalNoticeResponse", Namespace="http://tempuri.org/", Order=0)]
        public Velvator.solredex.AuthorizeNCTSArrivalNoticeResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AuthorizeNCTSArrivalNoticeResponseBody {

        /// <summary>
        /// The field has no EmitDefaultValue setting, so a 0 is still written when serialised. On
        /// receipt, an absent element leaves the field at 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int AuthorizeNCTSArrivalNoticeResult;
    }

    /// <summary>
    /// Pairs with ActivateNCTS2Request in Reference.cs and has no body member, so the reply to that
    /// call carries no data.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ActivateNCTS2Response {
    }
}
