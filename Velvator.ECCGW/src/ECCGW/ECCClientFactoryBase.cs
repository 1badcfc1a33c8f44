/*
 * Declares the abstract factory whose subclasses each build an ECCGWClientBase client.
 */
namespace Velvator.ECCGW
{
    public abstract class ECCClientFactoryBase
    {
        public abstract ECCGWClientBase CreateECCClient();
        
    }
}
