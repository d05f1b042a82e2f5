using Android.OS;
using Android.Views;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Profile
{
    /// <summary>
    /// The streams screen the deeplink opens. 003 holds no view model for it, so it only offers
    /// its back button, which pops the back stack the deeplink pushed it on.
    /// </summary>
    internal class StreamListFragment : BaseFragment
    {
        protected override int LayoutId => Resource.Layout.fragment_stream_list;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var backButton = view.FindViewById(Resource.Id.streamList_backButton);
            backButton.Click += (_, _) => ParentFragmentManager.PopBackStack();
        }
    }
}
