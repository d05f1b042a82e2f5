/*
 * Throttles PIN requests per phone number, keeping the count, the last request time and the phone
 * in Xamarin.Essentials Preferences so they survive restarts. PinRequestCountWasIncreased bumps
 * the count and stamps the time. GetSecondsToRetry and IsPinSendingBlocked derive a 60-second wait
 * from these, or 900 seconds once five requests are reached. CheckAndUpdatePhone resets all of it
 * when the phone changes.
 */
using System;
using System.Globalization;
using Lanmerio.Common.Extensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.PersonalCabinet.Authorization.Managers
{
    public class PinRetryFreezeManager
    {
        private int PinRequestCount
        {
            get => Preferences.Get(PIN_REQUEST_COUNT_CACHE_KEY, 0);
            set => Preferences.Set(PIN_REQUEST_COUNT_CACHE_KEY, value);
        }

        private DateTime? PinRequestFreezeDateTime
        {
            get
            {
                var datetimeString = PreferencesEx.Get<string>(REQUEST_PIN_FREEZE_TIME_CACHE_KEY, null);
                // The stored string is written in the round-trip format with the invariant culture,
                // so it reads back the same whatever the current culture. Older values written in
                // the current culture are still tried; an unreadable value counts as no freeze.
                if (datetimeString == null)
                    return null;
                if (DateTime.TryParseExact(datetimeString, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var parsed)
                    || DateTime.TryParse(datetimeString, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
                    return parsed;
                return null;
            }
            set
            {
                if (value == null)
                {
                    Preferences.Remove(REQUEST_PIN_FREEZE_TIME_CACHE_KEY);
                }
                else
                {
                    PreferencesEx.Set(REQUEST_PIN_FREEZE_TIME_CACHE_KEY,
                        value.Value.ToString("o", CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// With no stored time the lifted subtraction is null and the comparison is false, so a
        /// missing timestamp never counts as an hour passed.
        /// </summary>
        private bool HasOneHourPassedSinceFreezing => (DateTime.UtcNow - PinRequestFreezeDateTime) >= TimeSpan.FromHours(1);

        private bool NoMorePinRequestIteration => PinRequestCount >= 5;

        private void RemoveInfoAboutFreezeFromPreferences()
        {
            Preferences.Remove(REQUEST_PIN_FREEZE_TIME_CACHE_KEY);
            Preferences.Remove(PIN_REQUEST_COUNT_CACHE_KEY);
            Preferences.Remove(PHONE_FOR_PIN_REQUEST_CACHE_KEY);
        }

        public void CheckAndUpdatePhone(string newPhone)
        {
            var storedPhone =  PreferencesEx.Get<string>(PHONE_FOR_PIN_REQUEST_CACHE_KEY, null);
            // When no phone is stored the count is kept; only a different stored phone, compared
            // with ordinal case-sensitive equality, clears it.
            if (storedPhone != null && !storedPhone.Equals(newPhone))
                RemoveInfoAboutFreezeFromPreferences();

            PreferencesEx.Set(PHONE_FOR_PIN_REQUEST_CACHE_KEY, newPhone);
        }

        public int GetSecondsToRetry()
        {
            // Example: five requests with the last 100 seconds ago gives 900 - 100 = 800, while
            // two requests gives 60 - 100, clamped to 0. With no stored time the full wait is
            // returned.
            var endFreezeTime = NoMorePinRequestIteration ? 900 : 60;
            if (PinRequestFreezeDateTime == null)
                return endFreezeTime;

            var seconds = endFreezeTime - (int)(DateTime.UtcNow - PinRequestFreezeDateTime.Value).TotalSeconds;
            return seconds <= 0 ? 0 : seconds;
        }

        public bool IsPinSendingBlocked()
        {
            var endFreezeTime = NoMorePinRequestIteration ? 900 : 60;
            if (PinRequestFreezeDateTime == null)
                return false;

            var seconds = endFreezeTime - (int)(DateTime.UtcNow - PinRequestFreezeDateTime.Value).TotalSeconds;
            // Blocked only while the remaining time lies strictly between zero and the full wait;
            // 10 seconds after a normal request, 60 - 10 = 50 counts as blocked.
            return seconds > 0 && seconds < endFreezeTime;
        }

        public void PinRequestCountWasIncreased()
        {
            // Resetting before incrementing makes the count restart at 1 after an hour of quiet or
            // after the fifth request, and the reset also removes the stored phone.
            if (HasOneHourPassedSinceFreezing || NoMorePinRequestIteration)
                RemoveInfoAboutFreezeFromPreferences();

            PinRequestCount = PinRequestCount + 1;
            PinRequestFreezeDateTime = DateTime.UtcNow;
        }

        #region Constants 
        
        private const string REQUEST_PIN_FREEZE_TIME_CACHE_KEY = "REQUEST_PIN_FREEZE_TIME_CACHE_KEY";
        private const string PIN_REQUEST_COUNT_CACHE_KEY = "PIN_REQUEST_COUNT_CACHE_KEY";
        private const string PHONE_FOR_PIN_REQUEST_CACHE_KEY = "PHONE_FOR_PIN_REQUEST_CACHE_KEY";
        #endregion
    }
}
