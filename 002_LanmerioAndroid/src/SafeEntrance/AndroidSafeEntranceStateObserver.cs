using System;
using Lanmerio.Common.SafeEntrance.Managers;

namespace Lanmerio.Android.SafeEntrance
{
    /// <summary>
    /// Notes when the app went to the background, so the PIN can be asked on return.
    /// </summary>
    internal class AndroidSafeEntranceStateObserver : ISafeEntranceManager
    {
        public bool IsSafeEntranceEnabled { get; set; }

        public DateTime? WentToBackgroundAt { get; private set; }

        public void MarkBackgroundTransitionForSafeEntrance() => WentToBackgroundAt = DateTime.UtcNow;
    }
}
