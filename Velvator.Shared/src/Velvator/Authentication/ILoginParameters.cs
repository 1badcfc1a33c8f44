/*
 * Credentials plus a free-form CustomData string, passed to Login.
 */
namespace Velvator.Authentication
{
    public interface ILoginParameters
    {
        string UserName { get; set; }
        string Password { get; set; }
        string CustomData { get; set; }
    }
}
