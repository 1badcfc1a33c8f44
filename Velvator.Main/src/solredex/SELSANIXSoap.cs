#pragma warning disable 1591

namespace Velvator.solredex {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="solredex.SELSANIXSoap")]
    public interface SELSANIXSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestService", ReplyAction="*")]
        TestServiceResponse TestService(TestServiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckClient", ReplyAction="*")]
        CheckClientResponse CheckClient(CheckClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendCD", ReplyAction="*")]
        SendCDResponse SendCD(SendCDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetCustDocStatus", ReplyAction="*")]
        SetCustDocStatusResponse SetCustDocStatus(SetCustDocStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateNCTS", ReplyAction="*")]
        ActivateNCTSResponse ActivateNCTS(ActivateNCTSRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateNCTS2", ReplyAction="*")]
        ActivateNCTS2Response ActivateNCTS2(ActivateNCTS2Request request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReleaseNCTS", ReplyAction="*")]
        ReleaseNCTSResponse ReleaseNCTS(ReleaseNCTSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserAccounts", ReplyAction="*")]
        GetUserAccountsResponse GetUserAccounts(GetUserAccountsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendClientVersion", ReplyAction="*")]
        SendClientVersionResponse SendClientVersion(SendClientVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthorizeCustDoc", ReplyAction="*")]
        AuthorizeCustDocResponse AuthorizeCustDoc(AuthorizeCustDocRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthorizeNCTSArrivalNotice", ReplyAction="*")]
        AuthorizeNCTSArrivalNoticeResponse AuthorizeNCTSArrivalNotice(AuthorizeNCTSArrivalNoticeRequest request);
    }
}

#pragma warning restore 1591
