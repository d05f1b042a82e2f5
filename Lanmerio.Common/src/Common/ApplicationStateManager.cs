/*
 * Forwards the app lifecycle calls Start, OnResumed and OnPaused to every injected observer, in
 * enumeration order, and tracks the time of the last pause in preferences.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Lanmerio.Common.Common
{
    public class ApplicationStateManager : IApplicationStateManager
    {
        public const string LastUserActivityTimeCacheKey = "last_user_activity_time";
        private readonly IEnumerable<IApplicationStateObserver> _observers;


        public ApplicationStateManager(IEnumerable<IApplicationStateObserver> observers)
        {
            _observers = observers;
        }

        public void Start()
        {
            // Start discards any pause time left from an earlier run before the observers start.
            Preferences.Remove(LastUserActivityTimeCacheKey);

            foreach (var observer in _observers)
            {
                observer.Start();
            }
        }

        public void OnResumed()
        {
            foreach (var observer in _observers)
            {
                observer.OnResumed();
            }
        }

        public void OnPaused()
        {
            // The pause time is saved in UTC before the observers are notified. It goes to the
            // default preferences store, not the named store that ApplicationSettings.Reset
            // clears.
            Preferences.Set(LastUserActivityTimeCacheKey, DateTime.UtcNow);


            foreach (var observer in _observers)
            {
                observer.OnPaused();
            }
        }
    }
}
