// Stand-in for Mono.Android's IWindowManagerInvoker: the window service an activity gets; its display is the
// stand-in display.
using System;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/WindowManager", DoNotGenerateAcw = true)]
    internal sealed class IWindowManagerInvoker : Java.Lang.Object, IWindowManager
    {
        public IWindowManagerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Display DefaultDisplay { get; } = new Display();
    }
}
