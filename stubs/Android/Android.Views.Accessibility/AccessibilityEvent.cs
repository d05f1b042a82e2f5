// Stand-in for Android.Views.Accessibility.AccessibilityEvent (Mono.Android), as window callbacks name it.
using Android.Runtime;

namespace Android.Views.Accessibility
{
    [Register("android/view/accessibility/AccessibilityEvent", DoNotGenerateAcw = true)]
    public sealed class AccessibilityEvent : Java.Lang.Object
    {
    }
}
