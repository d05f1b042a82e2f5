/*
 * Shows a bottom sheet with a shop's public transport description; its view model is built from
 * the navigation parameter that StoreDetailsFragment passes when it shows this sheet.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Profile.Stores;

namespace Lanmerio.Android.Profile.Stores
{
    /// <summary>
    /// Bottom sheet telling how to reach a shop by public transport.
    /// </summary>
    internal sealed class PublicTransportFragment : BaseBottomSheetDialogFragment<PublicTransportViewModel>
    {
        /// <summary>
        /// The base calls this factory with the fragment, and RequireNavParam takes the parameter
        /// given to it, so the sheet needs that parameter in order to open.
        /// </summary>
        public PublicTransportFragment(Func<PublicTransportViewModel.Parameter, PublicTransportViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<PublicTransportViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_public_transport;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            view.RequireView<TextView>(Resource.Id.descriptionTextView).Text = ViewModel.Description;
        }
    }
}
