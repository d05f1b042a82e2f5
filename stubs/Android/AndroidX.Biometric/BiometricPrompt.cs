// Stand-in for AndroidX.Biometric (androidx.biometric): there is no biometric hardware here, so BiometricManager
// reports none and a prompt never calls back.
using Android.Content;
using AndroidX.Fragment.App;
using Java.Lang;
using Java.Util.Concurrent;

namespace AndroidX.Biometric
{
    public class BiometricManager : Object
    {
        public const int BiometricSuccess = 0;
        public const int BiometricErrorHwUnavailable = 1;
        public const int BiometricErrorNoneEnrolled = 11;
        public const int BiometricErrorNoHardware = 12;

        BiometricManager()
        {
        }

        public static BiometricManager From(Context context) => new BiometricManager();

        /// <summary>
        /// Always reports no hardware, whatever the device, whereas AndroidX checks the device's
        /// sensors and enrollment.
        /// </summary>
        public int CanAuthenticate() => BiometricErrorNoHardware;
    }

    public class BiometricPrompt : Object
    {
        public BiometricPrompt(FragmentActivity activity, IExecutor executor, AuthenticationCallback callback)
        {
        }

        public BiometricPrompt(AndroidX.Fragment.App.Fragment fragment, IExecutor executor, AuthenticationCallback callback)
        {
        }

        /// <summary>
        /// Does nothing in this stub: no prompt is shown and the callback is never called, unlike
        /// AndroidX, which shows the system prompt and reports the outcome.
        /// </summary>
        public void Authenticate(PromptInfo info)
        {
        }

        public void CancelAuthentication()
        {
        }

        public abstract class AuthenticationCallback : Object
        {
            public virtual void OnAuthenticationError(int errorCode, ICharSequence errString)
            {
            }

            public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
            {
            }

            public virtual void OnAuthenticationFailed()
            {
            }
        }

        public class AuthenticationResult : Object
        {
            internal AuthenticationResult()
            {
            }
        }

        public class PromptInfo : Object
        {
            PromptInfo()
            {
            }

            public string Title { get; private set; }
            public string Description { get; private set; }
            public string NegativeButtonText { get; private set; }
            public bool DeviceCredentialAllowed { get; private set; }

            public class Builder : Object
            {
                readonly PromptInfo info = new PromptInfo();

                public Builder SetTitle(string title) { info.Title = title; return this; }
                public Builder SetDescription(string description) { info.Description = description; return this; }
                public Builder SetNegativeButtonText(string text) { info.NegativeButtonText = text; return this; }
                public Builder SetDeviceCredentialAllowed(bool allowed) { info.DeviceCredentialAllowed = allowed; return this; }
                public PromptInfo Build() => info;
            }
        }
    }
}
