using AndroidX.Lifecycle;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// A lifecycle observer that hands each lifecycle event to its StateChanged handlers, with the owner.
    /// </summary>
    public sealed class LifecycleEventObserver : Java.Lang.Object, ILifecycleEventObserver
    {
        public event Action<ILifecycleOwner, Lifecycle.Event> StateChanged;

        public void OnStateChanged(ILifecycleOwner source, Lifecycle.Event e) => StateChanged?.Invoke(source, e);
    }
}
