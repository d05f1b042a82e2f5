/*
 * Watches each fragment start reported by a fragment manager and switches the current activity's
 * window between scanner full-screen styling and normal styling, depending on whether the started
 * fragment's type carries ScannerFragmentAttribute. Dialog fragments return early, so a sheet
 * opened over a screen leaves the window styling as it is.
 */
using System;
using System.Reflection;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Lanmerio.Android.Controls;
using Google.Android.Material.BottomSheet;
using Xamarin.Essentials;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    public class ScannerFragmentListener : FragmentManager.FragmentLifecycleCallbacks
    {
        public override void OnFragmentStarted(FragmentManager fm, Fragment f)
        {
            base.OnFragmentStarted(fm, f);

            if (f is BottomSheetDialogFragment || f is DialogFragment)
                return;

            var type = f.GetType();
            var attribute = Attribute.GetCustomAttribute(type, typeof(ScannerFragmentAttribute));

            // Uses the activity that Xamarin.Essentials tracks as current, not the fragment's own
            // host activity.
            var activity = Platform.CurrentActivity;

            if (attribute != null)
            {
                Utils.SetFlags(activity);
            }
            else
            {
                Utils.RestoreFlags(activity);
            }
        }
    }
}
