using Android.OS;
using Android.Views;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.InfoPages
{
    /// <summary>
    /// A bottom sheet holding one info page (DialogInfoPageFragment, whose back button closes the
    /// sheet); the page gets the sheet's arguments, its InfoPageViewModel.Parameter.
    /// </summary>
    internal class BottomSheetInfoPageFragmentContainer : BaseBottomSheetDialogFragment
    {
        protected override int LayoutId => Resource.Layout.fragment_bottom_sheet_info_page_container;

        protected override bool FullScreen => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // A recreated sheet finds its page restored by the child manager.
            if (savedInstanceState == null)
            {
                ChildFragmentManager
                    .Replace<DialogInfoPageFragment>(Resource.Id.infoPageContainer, Arguments)
                    .Commit();
            }
        }
    }
}
