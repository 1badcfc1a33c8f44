/*
 * User identity with a settable name and roles, an authentication flag and a role check.
 */
using System.Collections.Generic;

namespace Velvator.Authentication
{
    public interface IUser
    {
        string UserName { get; set; }
        bool IsAuthenticated { get; }
        bool IsInRole(string role);
        IEnumerable<string> Roles { get; set; }
    }
}
