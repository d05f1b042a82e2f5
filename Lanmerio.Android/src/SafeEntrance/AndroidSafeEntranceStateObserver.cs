using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.SafeEntrance.Managers;
using Xamarin.Essentials;

namespace Lanmerio.Android.SafeEntrance
{
    /// <summary>
    /// Notes when the app went to the background, so the PIN can be asked on return. The setting
    /// and the PIN (its hash only) are kept in the preferences, so they hold across starts; signing
    /// out turns it off, so the next user is not asked for this one's PIN.
    /// </summary>
    internal class AndroidSafeEntranceStateObserver : ISafeEntranceManager
    {
        public AndroidSafeEntranceStateObserver(IUserContext userContext)
        {
            userContext.AfterLoggedOut += () =>
            {
                IsSafeEntranceEnabled = false;
                return Task.CompletedTask;
            };
        }

        private const string SafeEntranceEnabledKey = "SAFE_ENTRANCE_ENABLED";
        private const string SafeEntrancePinKey = "SAFE_ENTRANCE_PIN_HASH";

        public bool IsSafeEntranceEnabled
        {
            get => Preferences.Get(SafeEntranceEnabledKey, false) && PinHash.Length > 0;
            set
            {
                Preferences.Set(SafeEntranceEnabledKey, value);
                if (!value)
                    Preferences.Remove(SafeEntrancePinKey);
            }
        }

        public DateTime? WentToBackgroundAt { get; private set; }

        public void MarkBackgroundTransitionForSafeEntrance() => WentToBackgroundAt = DateTime.UtcNow;

        public void SetPin(string pin) => Preferences.Set(SafeEntrancePinKey, Hash(pin));

        public bool CheckPin(string pin) => PinHash.Length > 0 && PinHash == Hash(pin);

        private static string PinHash => Preferences.Get(SafeEntrancePinKey, string.Empty);

        private static string Hash(string pin) => Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(pin ?? string.Empty)));
    }
}
