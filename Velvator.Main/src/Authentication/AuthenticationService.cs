/*
 * Checks a user name and password through AuthenticationRepository. On success it builds an
 * AuthenticatedUser from the account and its employee record and passes it to LoginCompleted. Each
 * call opens and disposes its own repository. Logout resets the user through the same callback
 * before the repository logs the user out.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;

using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;

namespace Velvator.Authentication
{
    /// <summary>
    /// The program's sign-in service over the user accounts of the database. A successful login
    /// hands the signed-in user to LoginCompleted, which ApplicationContext wires to its User; a
    /// logout hands it a user without a name, who is not authenticated.
    /// </summary>
    [Export(typeof(IAuthenticationService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AuthenticationService : IAuthenticationService
    {
        /// <summary>
        /// When this is null, login and logout still run, but nothing receives the user.
        /// </summary>
        public Action<IUser> LoginCompleted { get; set; }

        public bool Login(ILoginParameters parameters)
        {
            return Login(parameters.UserName, parameters.Password);
        }

        public bool Login(string userName, string password)
        {
            using (AuthenticationRepository repository = new AuthenticationRepository())
            {
                // A failed check returns false before the account is read, so LoginCompleted is
                // not called.
                if (!repository.AuthenticateUser(userName, password))
                {
                    return false;
                }

                UserAccount account = repository.GetUserByName(userName);
                // The account may have no employee. In that case the name fields are empty strings
                // and Roles is an empty list, never null.
                Employee employee = account.Employee;

                AuthenticatedUser user = new AuthenticatedUser()
                {
                    UserName = account.Usrn,
                    EmpID = account.EmpID,
                    FirstName = employee != null ? employee.FirstName : "",
                    LastName = employee != null ? employee.LastName : "",
                    CRNo = employee != null ? employee.CRNo : "",
                    Roles = employee != null ? employee.UserRoles.Select(r => r.RoleID).ToList() : new System.Collections.Generic.List<string>()
                };

                if (LoginCompleted != null)
                {
                    LoginCompleted(user);
                }

                return true;
            }
        }

        public bool Logout(string username)
        {
            if (LoginCompleted != null)
            {
                // The user is reset before the repository call, so the reset has already happened
                // even if that call throws.
                LoginCompleted(new AuthenticatedUser());
            }

            using (AuthenticationRepository repository = new AuthenticationRepository())
            {
                return repository.Logout(username);
            }
        }
    }
}
