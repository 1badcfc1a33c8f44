/*
 * Checks user credentials and keeps a logged-in flag on user accounts, using one EmplyeeContext
 * that lives as long as the repository and is released in Dispose. AuthenticateUser only tests
 * whether a matching row exists, while GetUserByName and Logout load the account by name, set
 * IsLoggedIn and save at once.
 */
using Velvator.Model;
using System;
using System.Data.Entity;
using System.Linq;

namespace Velvator.Data
{
    public class AuthenticationRepository : IDisposable
    {
        EmplyeeContext _context = new EmplyeeContext();

        public bool AuthenticateUser(string username, string password)
        {

            // Any runs an existence query, so no account entity is loaded or tracked; both Usrn
            // and Pwd must match exactly.
            return _context.UserAccounts.Any(
                user => user.Usrn == username
                && user.Pwd == password
                );
        }
        
        public UserAccount GetUserByName(string username)
        {
            // Include brings the employee and its roles back in the same query as the account.
            UserAccount ua = _context.UserAccounts.Include(u => u.Employee.UserRoles).FirstOrDefault(u => u.Usrn == username);
            ua.IsLoggedIn = true;
            _context.SaveChanges();
            return ua;
        }

        public bool Logout(string username)
        {
            UserAccount ua = _context.UserAccounts.FirstOrDefault(u => u.Usrn == username);
            ua.IsLoggedIn = false;
            _context.SaveChanges();
            return true;
        }

        //dispose
        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
