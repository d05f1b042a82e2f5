/*
 * Shows a full-screen sheet where the user types an address and picks one of the suggested
 * delivery addresses. The view model is built from the fragment's navigation parameter. The screen
 * reads its title, placeholder and query once, lists its Suggestions, and binds the query, the
 * loading view and the close button. A selection goes to the view model, and the sheet is
 * dismissed only by the view model's CloseCommand.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;

namespace Lanmerio.Android.Ecom.AddressStoreSelection
{
    /// <summary>
    /// The delivery address typed with suggestions from the server; a tapped suggestion is the
    /// address, and the sheet closes.
    /// </summary>
    internal class AddressSuggestionFragment : BaseBottomSheetDialogFragment<AddressSuggestionViewModel>
    {
        /// <summary>
        /// The base class calls this lambda with the fragment itself, and the view model is made
        /// from the navigation parameter read from that fragment.
        /// </summary>
        public AddressSuggestionFragment(Func<AddressSuggestionViewModel.Parameter, AddressSuggestionViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<AddressSuggestionViewModel.Parameter>()))
        {
        }

        protected override bool FullScreen => true;

        public override int Theme => Resource.Style.FullScreenDialog;

        protected override int LayoutId => Resource.Layout.fragment_address_suggestion;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Subscribed with the fragment as owner rather than its view, so the dismissal still
            // works when the view is created again.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.RequireView<TextView>(Resource.Id.addressSuggestionTitleTextView);
            var closeButton = view.RequireView<View>(Resource.Id.addressSuggestionCloseButton);
            var queryInput = view.RequireView<EditText>(Resource.Id.addressSuggestionQueryInput);
            var suggestionsRecyclerView = view.RequireView<RecyclerView>(Resource.Id.addressSuggestionRecyclerView);
            var loadingView = view.RequireView<View>(Resource.Id.addressSuggestionLoadingView);

            titleTextView.Text = ViewModel.Title;
            queryInput.Hint = ViewModel.Placeholder;
            // The field starts with the query the view model already holds, before the binding
            // below keeps Query and the typed text in step.
            queryInput.Text = ViewModel.Query;

            suggestionsRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            // Rows come straight from ViewModel.Suggestions. A tap hands the address to
            // OnSuggestionSelected, and nothing here closes the sheet, which waits for
            // CloseCommand.
            suggestionsRecyclerView.SetAdapter(new ObservableRecyclerAdapter<DeliveryAddress, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.address_suggestion_cell,
                DataSource = ViewModel.Suggestions,
                BindViewHolderDelegate = (holder, address, _, _) =>
                    holder.FindCachedView<TextView>(Resource.Id.addressSuggestionTextView)!.Text = address.AddressLine,
                ClickCallback = (_, address, _) => ViewModel.OnSuggestionSelected(address)
            });

            new EBinding
            {
                () => ViewModel.Query == queryInput.Text,
                () => loadingView.Visibility == (ViewModel.State == VisualState.InProgress).ToVisibility(),
                { closeButton, nameof(closeButton.Click), ViewModel.Close },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
