/*
 * Logs in with parameters or credentials and logs out by name; the LoginCompleted callback
 * receives an IUser.
 */
using System;

namespace Velvator.Authentication
{
    public interface IAuthenticationService
    {
        Action<IUser> LoginCompleted { get; set; }
        bool Login(ILoginParameters parameters);
        bool Login(string userName, string password);
        bool Logout(string username);
    }
}
