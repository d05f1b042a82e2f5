using Android.OS;
using Lanmerio.Android.Base;
using Lanmerio.Android.InfoPages;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// A full-screen bottom sheet holding one info page; it hands its own arguments (the
    /// InfoPageViewModel.Parameter) to the page, whose navigation button closes the sheet.
    /// </summary>
    internal class BottomSheetInfoPageFragmentContainer : BaseBottomSheetDialogFragment
    {
        protected override int LayoutId => Resource.Layout.fragment_bottom_sheet_info_page_container;

        protected override bool FullScreen => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // On restore the child fragment manager brings the page back itself.
            if (savedInstanceState == null)
            {
                ChildFragmentManager
                    .Replace<DialogInfoPageFragment>(Resource.Id.container, Arguments)
                    .Commit();
            }
        }
    }
}
