/*
 * Factory override that returns a new GMSClient on every call.
 */
namespace Velvator.ECCGW
{
    public class GMSClientFactory : ECCClientFactoryBase
    {
        public override ECCGWClientBase CreateECCClient()
        {

            return new GMSClient();
        }
    }
}
