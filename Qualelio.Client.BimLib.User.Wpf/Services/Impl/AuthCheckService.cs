/*
 * Decides whether the user may go on: if login is turned off in the security service it passes at
 * once; otherwise it opens the login window for a user who is not authorized, then returns the
 * authorization flag.
 */
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;
using Qualelio.Client.BimLib.User.Wpf.Views;

namespace Qualelio.Client.BimLib.User.Wpf.Services.Impl
{
    public class AuthCheckService : IAuthCheckService
    {
        private readonly IUserDataService _userDataService;
        private readonly ISecurityService _securityService;

        public AuthCheckService(IUserDataService userDataService, ISecurityService securityService)
        {
            _userDataService = userDataService;
            _securityService = securityService;
        }

        public bool CheckAuth()
        {
            if (_securityService.IsLoginEnabled == false)
            {
                return true;
            }
            if (!_userDataService.IsAuthorized)
            {
                ComponentHelper.ShowWindow<LoginFormView, LoginViewModel>();    
            }
            // The flag is read again after the window rather than reused from the check above, so
            // a login made through that window counts.
            return _userDataService.IsAuthorized;
        }
    }
}
