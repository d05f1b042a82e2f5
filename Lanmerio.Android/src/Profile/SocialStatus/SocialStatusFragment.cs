using Android.OS;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;

namespace Lanmerio.Android.Profile.SocialStatus
{
    /// <summary>
    /// A social status sheet: it reports that it was seen once per opening, and its close button
    /// dismisses it.
    /// </summary>
    internal abstract class SocialStatusFragment : BaseBottomSheetDialogFragment
    {
        protected abstract void ReportShown();

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState == null)
            {
                ReportShown();
            }
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var closeButton = view.RequireView<View>(Resource.Id.buttonClose);
            new EBind.EBinding
            {
                { closeButton, nameof(closeButton.Click), Dismiss },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
