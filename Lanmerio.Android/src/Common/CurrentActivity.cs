using AndroidX.Fragment.App;

namespace Lanmerio.Android.Common
{
    internal static class CurrentActivity
    {
        /// <summary>
        /// Shows a dialog fragment made by the container over the current activity; null when no
        /// activity is in front.
        /// </summary>
        public static T? ShowDialog<T>(object? parameter = null) where T : DialogFragment
        {
            if (Xamarin.Essentials.Platform.CurrentActivity is not FragmentActivity activity)
            {
                return null;
            }

            var fragmentManager = activity.SupportFragmentManager;
            var dialog = Lanmerio.Android.Base.NavigationParameterExtensions.Instantiate<T>(fragmentManager.FragmentFactory);
            if (parameter != null)
            {
                dialog.Arguments = Lanmerio.Android.Base.NavigationParameterExtensions.ToNavBundle(parameter);
            }

            dialog.Show(fragmentManager, null);
            return dialog;
        }
    }
}
