namespace Velvator.ECCGW.ECCGateway {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://gateway.example/ncts/services", ConfigurationName="ECCGateway.IGatewayService")]
    public interface IGatewayService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://gateway.example/ncts/services/IGatewayService/Send", ReplyAction="http://gateway.example/ncts/services/IGatewayService/SendResponse")]
        string Send(string envelope);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://gateway.example/ncts/services/IGatewayService/Poll", ReplyAction="http://gateway.example/ncts/services/IGatewayService/PollResponse")]
        string Poll(string communicationAuthorizationId, string communicationDomain, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://gateway.example/ncts/services/IGatewayService/PollPWC", ReplyAction="http://gateway.example/ncts/services/IGatewayService/PollPWCResponse")]
        string PollPWC(string communicationAuthorizationId, string communicationDomain, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://gateway.example/ncts/services/IGatewayService/Deliver", ReplyAction="http://gateway.example/ncts/services/IGatewayService/DeliverResponse")]
        string Deliver(string envelope);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://gateway.example/ncts/services/IGatewayService/Confirm", ReplyAction="http://gateway.example/ncts/services/IGatewayService/ConfirmResponse")]
        string Confirm(string envelope);
    }
}
