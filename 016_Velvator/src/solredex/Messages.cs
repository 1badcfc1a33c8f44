namespace Velvator.solredex {
    // The request and response messages that the SELSANIXSoap contract names, beside
    // ActivateNCTS2Request in Reference.cs. Nothing in the program calls the service, so their
    // bodies are unknown and the messages carry none.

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

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AuthorizeNCTSArrivalNoticeRequest {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AuthorizeNCTSArrivalNoticeResponse {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ActivateNCTS2Response {
    }
}
