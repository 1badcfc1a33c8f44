namespace Velvator.ECCGW.ECCGateway
{
    /// <summary>
    /// The program's WCF client of the customs gateway. The binding comes from the endpoint
    /// configuration of the program's config file; the address is the gateway setting (GWADDR)
    /// and the client certificate is the signer's, both set by ECCGWClientBase.
    /// </summary>
    public class GatewayServiceClient : System.ServiceModel.ClientBase<IGatewayService>, IGatewayService
    {
        public GatewayServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public string Send(string envelope)
        {
            return Channel.Send(envelope);
        }

        public string Poll(string communicationAuthorizationId, string communicationDomain, string password)
        {
            return Channel.Poll(communicationAuthorizationId, communicationDomain, password);
        }

        public string PollPWC(string communicationAuthorizationId, string communicationDomain, string password)
        {
            return Channel.PollPWC(communicationAuthorizationId, communicationDomain, password);
        }

        public string Deliver(string envelope)
        {
            return Channel.Deliver(envelope);
        }

        public string Confirm(string envelope)
        {
            return Channel.Confirm(envelope);
        }
    }
}
