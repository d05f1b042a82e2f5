/*
 * Draws the receive method choice from a ReceiveMethodSelectElementViewModel. Bind inflates the
 * layout into the widget, fills a horizontal list from ReceiveMethods, and binds the empty and
 * selected layouts, the address text and the progress view to the view model's state. Taps go back
 * to the view model through its commands, and ShowReceiveMethodCommand scrolls the list to an
 * item. Every subscription and binding ends with the lifecycle owner passed to Bind.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Address;
using EBind;
using static Lanmerio.Common.Ecom.Address.ReceiveMethodSelectElementViewModel;

namespace Lanmerio.Android.Ecom.AddressStoreSelection
{
    /// <summary>
    /// The receive method block: with no method chosen, a prompt and a button to choose an
    /// address; otherwise the methods offered for the address (a tap switches to one), the
    /// address itself (a tap opens the address choice) and, on the home screen, a favourites
    /// button.
    /// </summary>
    public class ReceiveMethodSelectView : LinearLayoutWidgetBase
    {
        /// <summary>
        /// The three constructors serve creation from code, the Java runtime handing back an
        /// existing object, and inflation from XML. None of them binds anything, so Bind must be
        /// called before the widget shows data.
        /// </summary>
        public ReceiveMethodSelectView(Context context) : base(context)
        {
        }

        public ReceiveMethodSelectView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ReceiveMethodSelectView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void Bind(ReceiveMethodSelectElementViewModel viewModel, ILifecycleOwner lifecycleOwner)
        {
            // Clearing first means a second Bind replaces the earlier layout instead of stacking a
            // copy under it.
            RemoveAllViews();
            var view = Inflate(Context, Resource.Layout.view_receive_method_select, this);

            var emptyLayout = view.FindViewById(Resource.Id.receiveMethodEmptyLayout)!;
            var emptyText = view.FindViewById<TextView>(Resource.Id.receiveMethodEmptyText)!;
            var emptyButton = view.FindViewById<Button>(Resource.Id.receiveMethodEmptyButton)!;
            var selectedLayout = view.FindViewById(Resource.Id.receiveMethodSelectedLayout)!;
            var methodsView = view.FindViewById<RecyclerView>(Resource.Id.receiveMethodsRecyclerView)!;
            var addressText = view.FindViewById<TextView>(Resource.Id.receiveMethodAddressText)!;
            var favoritesButton = view.FindViewById<ImageView>(Resource.Id.receiveMethodFavoritesButton)!;
            var progress = view.FindViewById(Resource.Id.receiveMethodProgress)!;

            emptyText.Text = viewModel.EmptyText;
            emptyButton.Text = viewModel.EmptyButtonText;
            // Set once, not bound, so the favourites button keeps the visibility it had when Bind
            // ran.
            favoritesButton.Visibility = viewModel.FavoritesIconVisible.ToVisibility();

            methodsView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            // Selection is worked out each time a cell is bound, so a cell shows a new selection
            // only after it is bound again. A tap hands the cell's item to
            // SelectReceiveMethodCommand rather than changing the selection here.
            var adapter = new ObservableRecyclerAdapter<ReceiveMethodSelectElementItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_receive_method,
                DataSource = viewModel.ReceiveMethods,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                {
                    holder.FindCachedView<TextView>(Resource.Id.receiveMethodTitle)!.Text = item.Title;
                    holder.FindCachedView<TextView>(Resource.Id.receiveMethodDescription)!.Text = item.Description;
                    holder.FindCachedView(Resource.Id.receiveMethodIcon)!.Visibility = item.IconVisible.ToVisibility();
                    holder.ItemView.Selected = Equals(item, viewModel.SelectedReceiveMethod);
                },
                ClickCallback = (holder, item, position) => viewModel.SelectReceiveMethodCommand.Trigger(item)
            };
            methodsView.SetAdapter(adapter);

            // The chosen method is brought into view whenever the view model shows one.
            viewModel.ShowReceiveMethodCommand
                .SafeSubscribe(item => methodsView.ScrollToPosition(viewModel.ReceiveMethods.IndexOf(item)), lifecycleOwner);

            // A method call inside the binding runs again whenever its argument,
            // SelectedReceiveMethod, changes. That call rebinds every cell: with three methods and
            // the second newly chosen, all three cells rerun the delegate above, and only the
            // second ends up Selected. The empty-state button and the address text both open the
            // default address choice.
            new EBinding
            {
                () => emptyLayout.Visibility == (viewModel.State == VisualState.Empty).ToVisibility(),
                () => selectedLayout.Visibility == viewModel.IsReceiveMethodSelected.ToVisibility(),
                () => addressText.Text == viewModel.AddressText,
                () => progress.Visibility == (viewModel.GlobalState == GlobalVisualState.InProgress).ToVisibility(),
                () => OnSelectionChanged(adapter, viewModel.SelectedReceiveMethod),
                { emptyButton, nameof(emptyButton.Click), viewModel.OpenAddressSelectionDefaultCommand.Trigger },
                { addressText, nameof(addressText.Click), viewModel.OpenAddressSelectionDefaultCommand.Trigger },
                { favoritesButton, nameof(favoritesButton.Click), viewModel.OpenFavoritesCommand.Trigger }
            }.AutoDisposeOnDestroy(lifecycleOwner);
        }

        /// <summary>
        /// The selected item only serves to make the binding call this again; the whole list is
        /// rebound, not just the changed cells.
        /// </summary>
        private static void OnSelectionChanged(RecyclerView.Adapter adapter, ReceiveMethodSelectElementItemViewModel? selected) =>
            adapter.NotifyDataSetChanged();
    }
}
