/*
 * Holds process-wide application state in one shared object: initialization flags, client
 * identity, log text, a connection string, parameter objects, a mutex and the signed-in user.
 * Current creates the instance on first read and returns that same instance afterwards. Assigning
 * Authentication hooks the service's login callback to this context, so User stays null until that
 * service reports a completed login. The three Must rules read CompanyData, so it must be set
 * before they are read.
 */
using System;
using System.Threading;
using Velvator.Authentication;

namespace Velvator.Shared
{
    public sealed class ApplicationContext
    {
        /// <summary>
        /// Backing field for Current; it stays null until Current is first read.
        /// </summary>
        static ApplicationContext _appContext = null;

        IAuthenticationService _authentication;
        AuthenticatedUser _user;

        public static ApplicationContext Current
        {
            get
            {
                // The first caller builds the instance, and every later caller gets the same one.
                if (_appContext == null)
                    _appContext = new ApplicationContext();
                return _appContext;
            }
        }

        /// <summary>
        /// The constructor is public, so an instance made with new is separate from Current.
        /// </summary>
        public ApplicationContext()
        {
            DBInitialized = false;
            CompanyInitialized = false;
            OUInitialized = false;
            AdminInitialized = false;
            IsActivated = false;
            // ClientTS starts empty, as the client check reads a client row that does not exist yet,
            // so the first check matches.
            ClientTS = new byte[] { };
        }

        public bool DBInitialized { get; set; }
        public bool VelvatorDBInitialized { get; set; }

        public bool CompanyInitialized { get; set; }
        public bool OUInitialized { get; set; }
        public bool AdminInitialized { get; set; }
        public bool IsActivated { get; set; }
        public string ClientNo { get; set; }
        public byte[] ClientTS { get; set; }

        public string NCTSLog { get; set; }
        public string LPSLog { get; set; }
        public bool LPSHasError { get; set; }

        public string Logistic2007ConnString { get; set; }
        public IAuthenticationService Authentication
        {
            get { return _authentication; }
            set
            {
                _authentication = value;
                // Registers LoginCompleted with the service, so the value must be non-null;
                // assigning another service registers the callback on that one.
                _authentication.LoginCompleted = LoginCompleted;
            }
        }

        public AuthenticatedUser User { get { return _user; } }

        private void LoginCompleted(IUser user)
        {
            // The cast throws InvalidCastException if the service reports a user of any other
            // IUser type.
            _user = (AuthenticatedUser)user;
        }

        public CompanyData CompanyData { get; set; }
        public GWParameters GWParameters { get; set; }

        public LPSParameters LPSParameters { get; set; }
        public OUData OrgUnitData { get; set; }
        public AppParamters AppParameters { get; set; }

        public Guid ShellViewID { get; set; }

        public int AppMutexMessage { get; set; }
        public Mutex AppMutex { get; set; }

        public bool MustEnterInvoicingParty
        {
            get
            {
                // Compares the company TIN with three fixed values; the non-short-circuit |
                // evaluates all three, and a null CompanyData throws NullReferenceException.
                return CompanyData.CompanyTIN == "100000001" | CompanyData.CompanyTIN == "100000002" | CompanyData.CompanyTIN == "RS100000002";
            }
        }

        public bool MustValidateInvoicingParty
        {
            get
            {
                // Uses the same three TINs as MustEnterInvoicingParty, so the three rules stay in
                // step only if every list is edited together.
                return CompanyData.CompanyTIN == "100000001" | CompanyData.CompanyTIN == "100000002" | CompanyData.CompanyTIN == "RS100000002";
            }
        }

        public bool MustValidateTransporter
        {
            get
            {
                return CompanyData.CompanyTIN == "100000001" | CompanyData.CompanyTIN == "100000002" | CompanyData.CompanyTIN == "RS100000002";
            }
        }
    }

    /// <summary>
    /// Values start at 1, so the default 0 matches no named member.
    /// </summary>
    public enum JCIToDeclarationModeEnum
    {
        OneGI = 1,
        OneJCIOneGI = 2,
        OneNaimOneGI = 3

    }

}
