using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    /// <summary>
    /// The price checker screen. 003 holds no view model for it, so it only offers its close
    /// button, which pops the back stack the home screen and the deeplink pushed it on.
    /// </summary>
    internal class PriceCheckerFragment : BaseFragment
    {
        protected override int LayoutId => Resource.Layout.fragment_price_checker;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var cancelButton = view.FindViewById<ImageView>(Resource.Id.imageViewCancel);
            cancelButton.Click += (_, _) => Close();
        }

        private void Close()
        {
            if (IsAdded)
            {
                ParentFragmentManager.PopBackStack();
            }
        }
    }
}
