/*
 * Logs the user out by clearing the user context and restarting the app. It also turns a burst of
 * token-failure reports into one session-expired dialog followed by logout.
 */
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Common;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.Common
{
    public class LogoutService : ILogoutService
    {
        private readonly IUserContext _userContext;
        private readonly IRestartService _restartService;
        private readonly IInfoMessageService _infoMessageService;
        private volatile int _logoutRequestId;

        public LogoutService(IUserContext userContext, 
            IRestartService restartService,
            IInfoMessageService infoMessageService)
        {
            _userContext = userContext;
            _restartService = restartService;
            _infoMessageService = infoMessageService;
        }

        protected void OnLogout()
        {
            _restartService.Restart();
        }

        public void Logout()
        {
            _userContext.LogOut();
            OnLogout();
        }

        /// <summary>
        /// Debounces with a counter: each call takes a new id and waits one second, and only the
        /// latest call continues. Three calls within a second get ids 1, 2 and 3, and the first two
        /// then see 3 and return. Logout runs once the dialog completes, whatever button comes
        /// back.
        /// </summary>
        public async void RequestForLogoutDueTokenFailure()
        {
            var id = Interlocked.Increment(ref _logoutRequestId);
            await Task.Delay(1000);

            if (id != _logoutRequestId)
            {
                return;
            }
            
            await _infoMessageService.ShowDialogAsync(
                "Сессия устарела",
                "Будет выполнен выход",
                new AlertButton {Title = "Ok", Type = ActionType.Positive});
                            
            Logout();
        }
    }
}
