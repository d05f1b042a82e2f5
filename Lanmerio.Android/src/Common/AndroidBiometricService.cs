/*
 * Offers biometric sign-in on Android through AndroidX BiometricPrompt, and the service object is
 * itself the prompt's callback. CanAuthenticate asks BiometricManager, for the current activity,
 * whether biometrics can be used. AuthenticateAsync shows the prompt and returns the task of a
 * completion source kept in a field. The error and success callbacks later complete that task with
 * false or true. Opening biometry settings is not supported here.
 */
using Android.Content;
using AndroidX.Biometric;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Lanmerio.Common.SafeEntrance.Enums;
using Lanmerio.Common.SafeEntrance.Managers;
using System;
using System.Linq;
using System.Threading.Tasks;
using static Android.Content.Res.Resources;
using static AndroidX.Biometric.BiometricPrompt;

#nullable enable
namespace Lanmerio.Android.Common
{
    public class AndroidBiometricService : AuthenticationCallback, IBiometryManager
    {
        /// <summary>
        /// Shared between AuthenticateAsync and the callbacks. Each request replaces it, so a
        /// callback completes only the latest request's task.
        /// </summary>
        private TaskCompletionSource<bool>? _authTcs;

        public BiometryTypes CanAuthenticate()
        {
            var myActivity = Xamarin.Essentials.Platform.CurrentActivity;
            var biometricManager = BiometricManager.From(myActivity);
            var result = biometricManager.CanAuthenticate();
            // A success status is reported as Unknown rather than as a specific sensor kind, and
            // any other status is reported as Unavailable.
            if (result == BiometricManager.BiometricSuccess)
            {
                return BiometryTypes.Unknown;
            }
            return BiometryTypes.Unavailable;
        }

        public Task<bool> AuthenticateAsync()
        {
            var myActivity = Xamarin.Essentials.Platform.CurrentActivity as FragmentActivity;
            var executor = ContextCompat.GetMainExecutor(myActivity);
            var promptInfo = new PromptInfo.Builder()
                .SetTitle("Войти")
                .SetDescription("Используйте данные биометрии для входа в приложение")
                .SetNegativeButtonText("Отменить")
                .SetDeviceCredentialAllowed(false)
                .Build();

            // The prompt is hosted by the last fragment in the activity's fragment manager when
            // there is one, otherwise by the activity itself.
            Fragment? childFragment = myActivity.SupportFragmentManager.Fragments.LastOrDefault();
            BiometricPrompt biometricPrompt = childFragment == null
                ? new BiometricPrompt(myActivity, executor, this)
                : new BiometricPrompt(childFragment, executor, this);

            biometricPrompt.Authenticate(promptInfo);
            _authTcs = new TaskCompletionSource<bool>();
            return _authTcs.Task;
        }

        public void OpenBiometrySettings()
        {
            throw new NotSupportedException();
        }

        public override void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence errString)
        {
            base.OnAuthenticationError(errorCode, errString);
            // TrySetResult leaves an already completed task unchanged, so a second callback for
            // the same request has no effect.
            _authTcs!.TrySetResult(false);
        }

        public override void OnAuthenticationSucceeded(AuthenticationResult result)
        {
            base.OnAuthenticationSucceeded(result);
            _authTcs!.TrySetResult(true);
        }
    }
}
