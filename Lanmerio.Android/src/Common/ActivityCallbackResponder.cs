/*
 * Forwards lifecycle changes of an observed owner to the application state manager. A start event
 * reports the app as resumed and a stop event reports it as paused. Every other lifecycle event is
 * ignored.
 */
using Android.Runtime;
using AndroidX.Lifecycle;
using Lanmerio.Common.Common;

#nullable enable
namespace Lanmerio.Android.Common
{
    public class ActivityCallbackResponder : Java.Lang.Object, ILifecycleEventObserver
    {
        private readonly IApplicationStateManager _applicationStateManager;

        public ActivityCallbackResponder(IApplicationStateManager applicationStateManager)
        {
            _applicationStateManager = applicationStateManager;
        }
        
        public void OnStateChanged(ILifecycleOwner lifecycleOwner, Lifecycle.Event lifecycleEvent)
        {
            if (lifecycleEvent == Lifecycle.Event.OnStart)
            {
                _applicationStateManager.OnResumed();
            }
            else if (lifecycleEvent == Lifecycle.Event.OnStop)
            {
                _applicationStateManager.OnPaused();
            }
        }
    }
}
