/*
 * Backs the login screen. The command passes the typed user name and password to
 * IAuthenticationService, sets Message for display and publishes the outcome as a string on
 * LoginCompletedEvent. This class does no navigation itself; whatever follows a login depends on
 * who handles that event. The constructor also puts the service into ApplicationContext.Current,
 * so creating this view model is what installs the service there.
 */
using System;
using System.ComponentModel.Composition;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;

using Velvator.Authentication;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Sign-in screen. The result goes to the shell as LoginCompletedEvent: "Ok", "Invalid" (wrong
    /// user name or password) or "Error" (the check itself failed).
    /// </summary>
    [Export("LoginVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LoginVM : ViewModelBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAuthenticationService _authenticationService;

        private string _userName;
        private string _password;
        private string _message;

        [ImportingConstructor]
        public LoginVM(IEventAggregator eventAggregator, IAuthenticationService authenticationService)
        {
            _eventAggregator = eventAggregator;
            _authenticationService = authenticationService;

            // The context keeps the service for logout and takes the signed-in user from it.
            ApplicationContext.Current.Authentication = authenticationService;

            // The command has no can-execute check, so it stays enabled even while the fields are
            // empty.
            LoginCommand = new RelayCommand(Login);
        }

        public RelayCommand LoginCommand { get; set; }

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                RaisePropertyChanged("UserName");
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        private void Login()
        {
            string result;
            try
            {
                // The service returns false for wrong credentials and throws when the check itself
                // fails; the two cases produce different results.
                if (_authenticationService.Login(UserName, Password))
                {
                    result = "Ok";
                    // Clears any message left from an earlier attempt.
                    Message = "";
                }
                else
                {
                    result = "Invalid";
                    Message = "Neispravno korisničko ime ili lozinka!";
                }
            }
            catch (Exception ex)
            {
                result = "Error";
                // The exception is not rethrown. The text from GetInnerExceptionMessage is shown
                // on the screen and the attempt is reported as "Error".
                Message = ex.GetInnerExceptionMessage();
            }

            // Publishing comes after the try/catch, so exactly one event goes out for each
            // attempt, whatever its outcome.
            _eventAggregator.GetEvent<LoginCompletedEvent>().Publish(result);
        }
    }
}
