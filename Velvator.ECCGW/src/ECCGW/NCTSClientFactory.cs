/*
 * Factory that returns a new NCTSClient on every CreateECCClient call.
 */
namespace Velvator.ECCGW
{
    public class NCTSClientFactory : ECCClientFactoryBase
    {
        public override ECCGWClientBase CreateECCClient()
        {
            return new NCTSClient();
        }
    }
}
