using System;
using System.Collections.Generic;
using System.Linq;
using Velvator.Authentication;

namespace Velvator.Shared
{
    /// <summary>
    /// Signed-in user. Whether the user counts as authenticated depends only on UserName.
    /// </summary>
    public class AuthenticatedUser : IUser
    {
        #region IUser Members

        
        public string FirstName
        {
            get;set;
        }

        
        public string LastName
        {
            get;set;
        }

        /// <summary>
        /// ID uposlenika
        /// </summary>
        public string EmpID
        {
            get;set;
        }

        
        public string FullName
        {
            // A null name part is concatenated as empty, so a user with only a first name "Ana"
            // gets "Ana ".
            get
            {
                return this.FirstName + " " + this.LastName;
            }
        }

        /// <summary>
        /// Da li je korisnik autentifikovan
        /// </summary>
        public bool IsAuthenticated
        {
            // An empty or null UserName means not authenticated, whatever the other fields hold.
            get { return !String.IsNullOrEmpty(this.UserName); }
        }

        /// <summary>
        /// Da li korisnik posjeduje datu ulogu
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public bool IsInRole(string role)
        {
            // A user whose Roles were never set has no roles instead of throwing.
            if (this.Roles == null)
                return false;
            // The match is exact and case-sensitive, so "Admin" does not match "admin".
            return this.Roles.Contains(role);
        }

        
        /// <summary>
        /// Roles kojima korisnik pripada
        /// </summary>
        public IEnumerable<string> Roles
        {
            get;set;
        }

        /// <summary>
        /// Username
        /// </summary>
        public string UserName
        {
            get;set;
        }

        public string GWConnID
        {
            get;set;
        }

        public string CRNo { get; set; }
        #endregion
    }
}
