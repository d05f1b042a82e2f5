using Android.App;
using AndroidX.AppCompat.App;
using Java.Lang;
using Lanmerio.Android.Base;
using Lanmerio.Common.HardUpdate;
using Xamarin.Essentials;

namespace Lanmerio.Android.HardUpdate
{
    /// <summary>
    /// Keeps the request for a forced update and shows the hard update screen over the current
    /// activity, once while it is shown.
    /// </summary>
    internal class HardUpdateManager : IHardUpdateManager
    {
        public HardUpdateViewModel.Parameter? RequiredUpdate { get; private set; }

        public void OnHardUpdateRequired(HardUpdateViewModel.Parameter parameter)
        {
            RequiredUpdate = parameter;
            if (Platform.CurrentActivity is not AppCompatActivity activity)
                return;

            activity.RunOnUiThread(() =>
            {
                var manager = activity.SupportFragmentManager;
                if (manager.FindFragmentByTag(nameof(HardUpdateFragment)) != null)
                    return;
                var screen = manager.FragmentFactory.Instantiate(activity.ClassLoader, Class.FromType(typeof(HardUpdateFragment)).Name);
                screen.Arguments = parameter.ToNavBundle();
                ((HardUpdateFragment)screen).Show(manager, nameof(HardUpdateFragment));
            });
        }
    }
}
