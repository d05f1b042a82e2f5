// Stand-in for Android.Views.InputMethods (Mono.Android): the soft keyboard's state (shown or not, for
// which view) and the editor actions an EditText's keyboard sends.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        ImeNull = 0,
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
    }

    [Flags]
    public enum ImeFlags
    {
        NoExtractUi = 268435456,
        NoFullscreen = 33554432,
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    [Flags]
    public enum ShowSoftInputFlags
    {
        None = 0,
        Implicit = 1,
        Forced = 2,
    }

    [Register("android/view/inputmethod/EditorInfo", DoNotGenerateAcw = true)]
    public class EditorInfo : Java.Lang.Object
    {
        public ImeAction ImeOptions { get; set; }
    }

    /// <summary>
    /// The keyboard: the host hands out one for the process, as the device has one.
    /// </summary>
    [Register("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed class InputMethodManager : Java.Lang.Object
    {
        InputMethodManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static InputMethodManager FromContext(Context context) => (InputMethodManager)context.GetSystemService(Context.InputMethodService);

        public bool IsSoftInputShown { get; private set; }

        public View ServedView { get; private set; }

        public bool IsAcceptingText => IsSoftInputShown;

        public bool IsActive(View view) => IsSoftInputShown && ServedView == view;

        /// <summary>
        /// flags is ignored and this always returns true. Android returns false when the view is
        /// not the one the keyboard serves.
        /// </summary>
        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            ServedView = view;
            IsSoftInputShown = true;
            return true;
        }

        public bool ShowSoftInput(View view, ShowSoftInputFlags flags) => ShowSoftInput(view, (ShowFlags)(int)flags);

        public void ToggleSoftInputFromWindow(IBinder windowToken, ShowSoftInputFlags showFlags, HideSoftInputFlags hideFlags) =>
            IsSoftInputShown = !IsSoftInputShown;

        /// <summary>
        /// windowToken is ignored, so any call hides the keyboard. Android hides it only for the
        /// window that holds the served view.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = IsSoftInputShown;
            IsSoftInputShown = false;
            ServedView = null;
            return wasShown;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
            IsSoftInputShown = !IsSoftInputShown;
            if (!IsSoftInputShown)
                ServedView = null;
        }
    }
}
