/*
 * Starts the login flow and hands the caller a task that completes when the login succeeds.
 * LoginAsync either returns an auth result to a not-authorised main activity or opens
 * LoginActivity as a fresh task and finishes the current activity. It then resets the search state
 * shortly afterwards on the main thread. The two loyalty methods open LoginActivity over the
 * current activity. ProceedSuccessfulLogin completes the task from the latest launch with true.
 */
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;
using Platform = Xamarin.Essentials.Platform;
using Task = System.Threading.Tasks.Task;
using TaskCompletionSource = System.Threading.Tasks.TaskCompletionSource<bool>;
using Xamarin.Essentials;
using Android.OS;
using AppCompatActivity = AndroidX.AppCompat.App.AppCompatActivity;

namespace Lanmerio.Android.Authorization.Managers
{
    /// <summary>
    /// Менеджер отвечает за запуск процесса логина и ведения обратно к коду, где это произошло, по окончании
    /// </summary>
    public class LoginManager : ILoginManager
    {
        #region Properties

        
        /// <summary>
        /// Replaced on every launch call, so only the most recently returned task is completed by
        /// ProceedSuccessfulLogin; earlier tasks stay pending.
        /// </summary>
        private TaskCompletionSource _tcs;
        public bool ShouldNavigateToProfile { get; set; }
        
        #endregion

        #region IoC

        private readonly SearchProductsManager _searchManager;

        public LoginManager(SearchProductsManager searchManager)
        {
            _searchManager = searchManager;
        }

        #endregion

        #region Public Methods
        
        
        public Task<bool> LoginAsync(bool displayOnboardings, bool wasNotAuth = false)
        {
            
            _tcs = new TaskCompletionSource();

            // A stateCode of Auth goes back as the activity result, so whatever receives that
            // result opens the sign-in instead of this method.
            if (wasNotAuth && Platform.CurrentActivity is MainNotAuthActivity currentActivity)
            {
                var intent = new Intent();
                intent.PutExtra("stateCode", (int)MainNotAuthActivity.AuthStates.Auth);
                currentActivity.SetResult(Result.Ok, intent);
                currentActivity.Finish();
            }
            else
            {
                // открыть страницу входа в аккаунт
                var launchOnboarding = displayOnboardings
                    ? LoginActivityLaunchState.Onboarding
                    : LoginActivityLaunchState.Auth;

                var toLogin = LoginActivity.GetLaunchIntent(Platform.CurrentActivity, launchOnboarding);

                // ClearTop with NewTask, followed by finishing the current activity, leaves
                // LoginActivity as the screen the user returns to.
                toLogin.AddFlags(ActivityFlags.ClearTop);
                toLogin.AddFlags(ActivityFlags.NewTask);
                
                var activity = Platform.CurrentActivity;
                activity.StartActivity(toLogin);
                activity.Finish();
            }

            // сбрасываем состояние текущего поиска
            DoResetSearchStateAsync().SafeFireAndForget();

            // The task completes only through ProceedSuccessfulLogin; it is never faulted or
            // cancelled here.
            return _tcs.Task;
        }
        

        private async Task DoResetSearchStateAsync()
        {
            await Task.Delay(100); // чтобы анимация перехода страницы прошла
            
            // The wait runs off the UI thread, so the reset is posted back to the main thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                _searchManager.ResetSearchState();
            });
        }

        public Task<bool> ProceedLoyaltyRolloutCardOptions()
        {
            _tcs = new TaskCompletionSource();

            // Unlike LoginAsync, the current activity stays open and no intent flags are added, so
            // LoginActivity opens on top of it.
            var login = LoginActivity.GetLaunchIntent(Platform.CurrentActivity, LoginActivityLaunchState.LoyaltyRolloutCardOptions);
            Platform.CurrentActivity.StartActivity(login);

            return _tcs.Task;
        }
        
        public Task<bool> OpenCardBlocked()
        {
            _tcs = new TaskCompletionSource();

            var login = LoginActivity.GetLaunchIntent(Platform.CurrentActivity, LoginActivityLaunchState.LoyaltyCardBlocked);
            Platform.CurrentActivity.StartActivity(login);

            return _tcs.Task;
        }

        /// <summary>
        /// TrySetResult makes repeated calls harmless, but one of the launch methods must have run
        /// first, otherwise _tcs is null.
        /// </summary>
        public void ProceedSuccessfulLogin()
        {
            _tcs.TrySetResult(true);
        }
        #endregion

    }
}
