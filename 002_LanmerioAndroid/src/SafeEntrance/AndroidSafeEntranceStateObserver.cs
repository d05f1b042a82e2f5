using System;
using Lanmerio.Common.SafeEntrance.Managers;
using Xamarin.Essentials;

namespace Lanmerio.Android.SafeEntrance
{
    /// <summary>
    /// Notes when the app went to the background, so the PIN can be asked on return. The setting
    /// itself is kept in the preferences, so it holds across starts.
    /// </summary>
    internal class AndroidSafeEntranceStateObserver : ISafeEntranceManager
    {
        private const string SafeEntranceEnabledKey = "SAFE_ENTRANCE_ENABLED";

        public bool IsSafeEntranceEnabled
        {
            get => Preferences.Get(SafeEntranceEnabledKey, false);
            set => Preferences.Set(SafeEntranceEnabledKey, value);
        }

        public DateTime? WentToBackgroundAt { get; private set; }

        public void MarkBackgroundTransitionForSafeEntrance() => WentToBackgroundAt = DateTime.UtcNow;
    }
}
