/*
 * Plain holder for a service URL and the username and password used with it.
 */
namespace Velvator.Shared
{
    public class ICS2Parameters
    {
        public string ICS2URL { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
