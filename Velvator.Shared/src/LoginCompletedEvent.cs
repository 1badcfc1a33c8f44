using Microsoft.Practices.Prism.Events;

namespace Velvator.Shared
{
    /// <summary>
    /// Published when a login attempt ends: "Ok", "Error" or "Invalid".
    /// </summary>
    public class LoginCompletedEvent : PubSubEvent<string>
    {
    }
}
