/*
 * Builds the cart screen from a CartScreenViewModel. OnCreate subscribes, once per fragment, to
 * the view model's navigation and dialog commands. OnViewCreated finds the views, sets the fixed
 * texts, binds three lists and the totals, and switches layouts on ViewModel.State. Each item row
 * gets a CartItemViewBindings, kept in _boundRows while bound, so a row-level dialog can be found
 * from its item. Everything bound to the view is disposed with ViewLifecycleOwner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using Com.Lordaza.Layout;
using EBind;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.TextField;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Common.HighlightScreen;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Ecom.AddressStoreSelection;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.InfoPages;
using Lanmerio.Android.Profile.Orders;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Recommendations.ViewModels;
using Lanmerio.Common.Ecom.Reviews.ViewModels;
using Lanmerio.Common.Ecom.Products;
using View = Android.Views.View;
using ReceiveMethodItem = Lanmerio.Common.Ecom.Address.ReceiveMethodSelectElementViewModel.ReceiveMethodSelectElementItemViewModel;

namespace Lanmerio.Android.Ecom.Cart
{
    /// <summary>
    /// The cart tab: the receive method, the products (quantity, comment, delete by button or
    /// swipe), the unavailable ones with the way to their replacements, the totals the server
    /// computed and the way to checkout; or the empty cart, or the error with its retry.
    /// </summary>
    internal sealed partial class CartFragment
    {
        /// <summary>
        /// Set in OnViewCreated and used by every bound item row to listen for intercepted clicks.
        /// Rows therefore must not be bound before it is assigned; the adapters are attached later
        /// in the same method.
        /// </summary>
        private ClickInterceptingFrameLayout _mainLayout = null!;

        /// <summary>
        /// The rows bound now, by their item, so a command about an item reaches its row.
        /// </summary>
        private readonly Dictionary<CartItemViewModel, CartItemViewBindings> _boundRows = new();

        /// <summary>
        /// The base class builds the view model with this factory, passing it the fragment.
        /// </summary>
        public CartFragment(Func<AndroidX.Fragment.App.Fragment, CartScreenViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_cart;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // These subscriptions have the fragment as owner, not its view, so they are made once
            // and outlive a view that is destroyed and created again. Each command either
            // navigates to a screen with its parameter or opens a dialog.
            ViewModel.GoToCheckoutCommand.SafeSubscribe(NavigateTo<CheckoutFragment, CheckoutViewModel.Parameter>, this);
            ViewModel.NavigateToProductDetailsCommand
                .SafeSubscribe(NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>, this);
            ViewModel.NavigateReplacementCommand
                .SafeSubscribe(NavigateTo<ProductsReplacementFragment, ProductsReplacementViewModel.Parameter>, this);
            ViewModel.GoToOrderCommand.SafeSubscribe(NavigateTo<OrderDetailsFragment, OrderDetailsViewModel.Parameter>, this);
            // The catalogue is reached by switching the bottom navigation tab, not by navigating
            // from the cart.
            ViewModel.GoToCatalogCommand.SafeSubscribe(_ => NavigateToTab(Resource.Id.catalog_graph), this);
            ViewModel.OpenDeliveryInfoCommand
                .SafeSubscribe(p => Show<DeliveryWeightFragment, DeliveryWeightViewModel.Parameter>(p), this);
            ViewModel.OpenAddressCheckCommand.SafeSubscribe(p => Show<AddressFragment, AddressViewModel.Parameter>(p), this);
            // Both policy commands lead to the same info page screen; only the parameter they
            // carry differs.
            ViewModel.OnLoyaltyPolicyCommand.SafeSubscribe(NavigateTo<InfoPageFragment, InfoPageViewModel.Parameter>, this);
            ViewModel.OnStampsPolicyCommand.SafeSubscribe(NavigateTo<InfoPageFragment, InfoPageViewModel.Parameter>, this);
            ViewModel.OpenClearCartDialogCommand.SafeSubscribe(_ => ShowClearCartDialog(), this);
            ViewModel.ShowQtyDialogCommand.SafeSubscribe(ShowQtyDialog, this);
            // The delete confirmation goes through the item's row (see ShowDeleteItemDialog), so
            // an item without a bound row gets no dialog.
            ViewModel.OpenDeleteItemDialogCommand.SafeSubscribe(ShowDeleteItemDialog, this);
            ViewModel.HighlightReceiveMethodsCommand.SafeSubscribe(HighlightReceiveMethods, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _mainLayout = view.RequireView<ClickInterceptingFrameLayout>(Resource.Id.cartMainLayout);
            var contentLayout = view.RequireView<View>(Resource.Id.cartContentLayout);
            var loadingView = view.RequireView<View>(Resource.Id.cartLoadingView);
            var titleTextView = view.RequireView<TextView>(Resource.Id.cartTitleTextView);
            var clearButton = view.RequireView<TextView>(Resource.Id.cartClearButton);

            var emptyLayout = view.RequireView<View>(Resource.Id.cartEmptyLayout);
            var emptyTitle = view.RequireView<TextView>(Resource.Id.cartEmptyTitleTextView);
            var goToCatalogButton = view.RequireView<Button>(Resource.Id.cartGoToCatalogButton);
            var retryLastOrderButton = view.RequireView<Button>(Resource.Id.cartRetryLastOrderButton);

            var errorLayout = view.RequireView<View>(Resource.Id.cartErrorLayout);
            var errorTitle = view.RequireView<TextView>(Resource.Id.cartErrorTitleTextView);
            var errorMessage = view.RequireView<TextView>(Resource.Id.cartErrorMessageTextView);
            var retryButton = view.RequireView<Button>(Resource.Id.cartRetryButton);

            var itemsRecyclerView = view.RequireView<RecyclerView>(Resource.Id.cartItemsRecyclerView);
            var reservedTitle = view.RequireView<TextView>(Resource.Id.cartReservedTitleTextView);
            var reservedRecyclerView = view.RequireView<RecyclerView>(Resource.Id.cartReservedItemsRecyclerView);
            var unavailableLayout = view.RequireView<View>(Resource.Id.cartUnavailableLayout);
            var unavailableHeader = view.RequireView<TextView>(Resource.Id.cartUnavailableHeaderTextView);
            var findReplacementButton = view.RequireView<Button>(Resource.Id.cartFindReplacementButton);
            var unavailableRecyclerView = view.RequireView<RecyclerView>(Resource.Id.cartUnavailableItemsRecyclerView);

            var warningLayout = view.RequireView<View>(Resource.Id.cartWarningLayout);
            var warningMessage = view.RequireView<TextView>(Resource.Id.cartWarningMessageTextView);
            var warningDescription = view.RequireView<TextView>(Resource.Id.cartWarningDescriptionTextView);
            var adultWarning = view.RequireView<TextView>(Resource.Id.cartAdultWarningTextView);
            var deliveryHint = view.RequireView<TextView>(Resource.Id.cartDeliveryHintTextView);

            var totalHeader = view.RequireView<TextView>(Resource.Id.cartTotalHeaderTextView);
            var itemsPriceTitle = view.RequireView<TextView>(Resource.Id.cartItemsPriceTitleTextView);
            var itemsPrice = view.RequireView<TextView>(Resource.Id.cartItemsPriceTextView);
            var discountLayout = view.RequireView<View>(Resource.Id.cartDiscountLayout);
            var discountTitle = view.RequireView<TextView>(Resource.Id.cartDiscountTitleTextView);
            var discount = view.RequireView<TextView>(Resource.Id.cartDiscountTextView);
            var deliveryLayout = view.RequireView<View>(Resource.Id.cartDeliveryLayout);
            var deliveryTitle = view.RequireView<TextView>(Resource.Id.cartDeliveryTitleTextView);
            var deliveryPrice = view.RequireView<TextView>(Resource.Id.cartDeliveryPriceTextView);
            var deliveryInfoButton = view.RequireView<View>(Resource.Id.cartDeliveryInfoButton);
            var totalPriceTitle = view.RequireView<TextView>(Resource.Id.cartTotalPriceTitleTextView);
            var totalPrice = view.RequireView<TextView>(Resource.Id.cartTotalPriceTextView);
            var itemCount = view.RequireView<TextView>(Resource.Id.cartItemCountTextView);
            var checkoutButton = view.RequireView<Button>(Resource.Id.cartCheckoutButton);

            var addressText = view.RequireView<TextView>(Resource.Id.cartReceiveAddressTextView);
            // One fixed view for each receiving method the cart can show. BindReceiveMethods hides
            // the views for methods the store doesn't offer and marks the chosen one.
            var receiveMethodViews = new Dictionary<ReceivingMethod, TextView>
            {
                { ReceivingMethod.Delivery, view.RequireView<TextView>(Resource.Id.cartDeliveryMethodView) },
                { ReceivingMethod.Pickup, view.RequireView<TextView>(Resource.Id.cartPickupMethodView) },
                { ReceivingMethod.CarPickup, view.RequireView<TextView>(Resource.Id.cartCarPickupMethodView) },
            };
            // The highlight over the pickup methods finds their views by these ids.
            ViewModel.SelfPickupHightlightViewId = Resource.Id.cartPickupMethodView.ToString();
            ViewModel.CarPickupHightlightViewId = Resource.Id.cartCarPickupMethodView.ToString();

            // Fixed texts are set once here; the texts that change are bound further down.
            titleTextView.Text = ViewModel.EmptyCartTitle;
            clearButton.Text = ViewModel.ClearButtonText;
            emptyTitle.Text = ViewModel.EmptyTitle;
            goToCatalogButton.Text = ViewModel.GoToCatalogButtonText;
            retryLastOrderButton.Text = ViewModel.RetryLastOrderButtonText;
            unavailableHeader.Text = ViewModel.ItemsUnavailableHeader;
            findReplacementButton.Text = ViewModel.FindReplacementText;
            reservedTitle.Text = ViewModel.TotalReservedTitle;
            adultWarning.Text = ViewModel.AdultInCartText;
            deliveryHint.Text = ViewModel.DeliveryHint;
            totalHeader.Text = ViewModel.TotalHeaderText;
            discountTitle.Text = ViewModel.TotalDiscountTitle;

            // The items list and the reserved list share the cell layout and BindItem, so rows
            // from either list are put in _boundRows the same way.
            itemsRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            reservedRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            unavailableRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            var itemsAdapter = new ObservableRecyclerAdapter<CartItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.cart_item_cell,
                DataSource = ViewModel.Items,
                BindViewHolderDelegate = BindItem
            };
            var reservedAdapter = new ObservableRecyclerAdapter<CartItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.cart_item_cell,
                DataSource = ViewModel.ItemsReserved,
                BindViewHolderDelegate = BindItem
            };
            var unavailableAdapter = new ObservableRecyclerAdapter<CartItemUnavailableViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.cart_unavailable_item_cell,
                DataSource = ViewModel.ItemsUnavailable,
                BindViewHolderDelegate = BindUnavailableItem
            };
            itemsRecyclerView.SetAdapter(itemsAdapter);
            reservedRecyclerView.SetAdapter(reservedAdapter);
            unavailableRecyclerView.SetAdapter(unavailableAdapter);
            // Releases the adapters' view holders when the view is destroyed. BindItem's removals
            // from _mainLayout and from the comment input rely on the disposables given to each
            // bind being disposed.
            itemsAdapter.DisposeViewHolders().AutoDisposeOnDestroy(ViewLifecycleOwner);
            reservedAdapter.DisposeViewHolders().AutoDisposeOnDestroy(ViewLifecycleOwner);
            unavailableAdapter.DisposeViewHolders().AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Maps each VisualState to the layout for it, starting from the current state; the
            // first entry of the binding below moves it with ViewModel.State.
            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, contentLayout },
                { VisualState.InProgress, loadingView },
                { VisualState.Empty, emptyLayout },
                { VisualState.Error, errorLayout },
            };

            // Keeps every changing view in step with the view model and routes clicks to it, all
            // disposed with the view. The unavailable block shows once ItemsUnavailable holds any
            // item, while its replacement button also needs HasReplacements. The delivery hint
            // shows only while IsAddressValid is false. Some views share a handler: the
            // replacement button and the warning block both call GoToReplacements, and the
            // delivery hint and the address text both call OnAddressCheckClicked.
            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => clearButton.Visibility == ViewModel.IsClearButtonVisible.ToVisibility(),
                () => retryLastOrderButton.Visibility == ViewModel.IsLastCompletedOrderAvailable.ToVisibility(),
                () => errorTitle.Text == ViewModel.ErrorTitle,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                () => reservedTitle.Visibility == ViewModel.CanExpand.ToVisibility(),
                () => unavailableLayout.Visibility == (ViewModel.ItemsUnavailable.Count > 0).ToVisibility(),
                () => findReplacementButton.Visibility == ViewModel.HasReplacements.ToVisibility(),
                () => warningLayout.Visibility == ViewModel.IsWarningVisible.ToVisibility(),
                () => warningMessage.Text == ViewModel.WarningMessage,
                () => warningDescription.Text == ViewModel.WarningDescription,
                () => adultWarning.Visibility == ViewModel.IsAdultInCart.ToVisibility(),
                () => deliveryHint.Visibility == (!ViewModel.IsAddressValid).ToVisibility(),
                () => itemsPriceTitle.Text == ViewModel.TotalItemsPriceText,
                () => itemsPrice.Text == ViewModel.TotalItemsPrice,
                () => discountLayout.Visibility == ViewModel.HasDiscount.ToVisibility(),
                () => discount.Text == ViewModel.TotalDiscount,
                () => deliveryLayout.Visibility == ViewModel.IsDeliveryInfoVisible.ToVisibility(),
                () => deliveryTitle.Text == ViewModel.ReceivingMethodPriceText,
                () => deliveryPrice.Text == ViewModel.DeliveryPrice,
                () => totalPriceTitle.Text == ViewModel.TotalPriceText,
                () => totalPrice.Text == ViewModel.TotalPrice,
                () => itemCount.Text == ViewModel.ItemCount,
                () => checkoutButton.Text == ViewModel.OrderButtonTitle,
                () => checkoutButton.Enabled == ViewModel.OrderEnabled,
                () => addressText.Text == ViewModel.ReceiveAddress,
                { clearButton, nameof(clearButton.Click), ViewModel.OnClearCartClick },
                { goToCatalogButton, nameof(goToCatalogButton.Click), ViewModel.OnGoToCatalogClick },
                { retryLastOrderButton, nameof(retryLastOrderButton.Click), ViewModel.OnGoToOrderClick },
                { retryButton, nameof(retryButton.Click), ViewModel.OnRetryButtonClick },
                { findReplacementButton, nameof(findReplacementButton.Click), ViewModel.GoToReplacements },
                { warningLayout, nameof(warningLayout.Click), ViewModel.GoToReplacements },
                { deliveryInfoButton, nameof(deliveryInfoButton.Click), ViewModel.OnDeliveryInfoClicked },
                { deliveryHint, nameof(deliveryHint.Click), ViewModel.OnAddressCheckClicked },
                { addressText, nameof(addressText.Click), ViewModel.OnAddressCheckClicked },
                { checkoutButton, nameof(checkoutButton.Click), ViewModel.OnGoToCheckoutClick },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The receive method views bind their own subscriptions to the receive method element,
            // each ending with the view.
            BindReceiveMethods(receiveMethodViews);
            var scrollView = view.RequireView<AndroidX.Core.Widget.NestedScrollView>(Resource.Id.cartScrollView);
            // The filled cart and the empty cart each have a recommendations block with its own
            // view model, and both use the one scroll view.
            BindRecommendations(view.RequireView<Recommendations.RecommendationsView>(Resource.Id.cartRecommendationsView), ViewModel.Recommendations, scrollView);
            BindRecommendations(view.RequireView<Recommendations.RecommendationsView>(Resource.Id.cartEmptyRecommendationsView), ViewModel.EmptyRecommendations, scrollView);
        }

        /// <summary>
        /// A block of recommended products: a tile opens its product, "show all" the block's list,
        /// the quantity its dialog, the rating the reviews.
        /// </summary>
        private void BindRecommendations(Recommendations.RecommendationsView view, RecommendationsViewModel recommendations, AndroidX.Core.Widget.NestedScrollView scrollView)
        {
            // The owner here is ViewLifecycleOwner because this runs on every OnViewCreated; with
            // the fragment as owner, each new view would add another set of subscriptions.
            view.SetupWithScrollView(recommendations, ViewLifecycleOwner, scrollView);
            // A recommended product's quantity is entered through the product tile's own dialog,
            // not the cart's ShowQtyDialog.
            recommendations.ShowQtyDialogCommand
                .SafeSubscribe(vm => ProductItemViewHolder.ShowQtyInputDialog(vm, LayoutInflater, Context), ViewLifecycleOwner);
            recommendations.ShowAllCommand
                .SafeSubscribe(NavigateTo<StaticProductListFragment, StaticProductListViewModel.Parameter>, ViewLifecycleOwner);
            recommendations.NavigateToProductCommand
                .SafeSubscribe(NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>, ViewLifecycleOwner);
            recommendations.OpenReviewsCommand
                .SafeSubscribe(p => NavigateTo<ProductReviewsFragment, ProductReviewsViewModel.Parameter>(p), ViewLifecycleOwner);
        }

        public override void OnDestroyView()
        {
            // The rows belong to the view being destroyed. Clearing the map first means no later
            // command can reach a row of the old view through it.
            _boundRows.Clear();
            base.OnDestroyView();
        }

        /// <summary>
        /// One view a receive method the store offers; the chosen one is selected, a tap chooses
        /// another (the receive method element asks for an address when it needs one).
        /// </summary>
        private void BindReceiveMethods(Dictionary<ReceivingMethod, TextView> views)
        {
            // The element view model is read once. Update and SelectReceiveMethod both look up
            // items in its ReceiveMethods by method.
            var receiveMethodViewModel = ViewModel.ReceiveMethodViewModel;

            // Recomputes all three views from scratch. For each method, the first item with that
            // ReceiveMethod gives the title, no item hides the view, and the view is selected only
            // when that item is the selected one. For example, with items only for Delivery and
            // Pickup and Pickup chosen, CarPickup is hidden, Delivery is shown unselected and
            // Pickup is selected.
            void Update()
            {
                foreach (var (method, methodView) in views)
                {
                    var item = receiveMethodViewModel.ReceiveMethods.FirstOrDefault(m => m.ReceiveMethod == method);
                    methodView.Visibility = (item != null).ToVisibility();
                    methodView.Text = item?.Title;
                    methodView.Selected = item != null && item == receiveMethodViewModel.SelectedReceiveMethod;
                }
            }

            // Changes to the list and changes to the selection both redo the whole update. The
            // direct call after the subscriptions sets the views right before either one changes.
            receiveMethodViewModel.ReceiveMethods.CollectionChangedAsObservable()
                .SafeSubscribe(_ => Update(), ViewLifecycleOwner);
            receiveMethodViewModel.OnPropertyChanges(x => x.SelectedReceiveMethod)
                .SafeSubscribe(_ => Update(), ViewLifecycleOwner);
            Update();

            // Each view's click captures its method, not an item, so the item is looked up at tap
            // time and still matches after the list has been replaced.
            foreach (var (method, methodView) in views)
            {
                new EBinding
                {
                    { methodView, nameof(methodView.Click), () => SelectReceiveMethod(method) },
                }.AutoDisposeOnDestroy(ViewLifecycleOwner);
            }
        }

        /// <summary>
        /// A method the store no longer offers has no item, and the tap then does nothing.
        /// </summary>
        private void SelectReceiveMethod(ReceivingMethod method)
        {
            var item = ViewModel.ReceiveMethodViewModel.ReceiveMethods.FirstOrDefault(m => m.ReceiveMethod == method);
            if (item != null)
            {
                ViewModel.ReceiveMethodViewModel.SelectReceiveMethodCommand.Trigger(item);
            }
        }

        /// <summary>
        /// Binds one row for an item in either the items list or the reserved list. It gathers the
        /// row's views into a CartItemViewBindings and records it in _boundRows. It then adds to
        /// disposable everything that must be undone when the holder is bound again or released:
        /// the bindings, the comment and editor handlers, the listener on the shared _mainLayout
        /// and the swipe listener. Without that, a reused holder would keep acting for the item it
        /// showed before.
        /// </summary>
        private void BindItem(CachingViewHolder viewHolder, CartItemViewModel item, int position, CompositeDisposable disposable)
        {
            // Views that the row's handlers need go into bindings; views used only in this method
            // stay local.
            var bindings = new CartItemViewBindings
            {
                item = item,
                fragment = this,
                root = viewHolder.FindCachedView<ConstraintLayout>(Resource.Id.cartItemRoot)!,
                swipeLayout = viewHolder.FindCachedView<SwipeLayout>(Resource.Id.cartItemSwipeLayout)!,
                commentInput = viewHolder.FindCachedView<TextInputEditText>(Resource.Id.cartItemCommentInput)!,
                favoriteButton = viewHolder.FindCachedView<ImageView>(Resource.Id.cartItemFavoriteButton)!,
                price = viewHolder.FindCachedView<TextView>(Resource.Id.cartItemPrice)!,
                oldPrice = viewHolder.FindCachedView<TextView>(Resource.Id.cartItemOldPrice)!,
                itemCount = viewHolder.FindCachedView<TextView>(Resource.Id.cartItemCount)!,
                increaseButton = viewHolder.FindCachedView<ImageButton>(Resource.Id.cartItemIncreaseButton)!,
                decreaseButton = viewHolder.FindCachedView<ImageButton>(Resource.Id.cartItemDecreaseButton)!,
            };
            var title = viewHolder.FindCachedView<TextView>(Resource.Id.cartItemTitle)!;
            var image = viewHolder.FindCachedView<ImageView>(Resource.Id.cartItemImage)!;
            var pricePerUnit = viewHolder.FindCachedView<TextView>(Resource.Id.cartItemPricePerUnit)!;
            var deleteButton = viewHolder.FindCachedView<View>(Resource.Id.cartItemDeleteButton)!;
            var addCommentButton = viewHolder.FindCachedView<View>(Resource.Id.cartItemAddCommentButton)!;
            var commentInputLayout = viewHolder.FindCachedView<View>(Resource.Id.cartItemCommentInputLayout)!;
            var saveCommentButton = viewHolder.FindCachedView<View>(Resource.Id.cartItemSaveCommentButton)!;
            var commentLayout = viewHolder.FindCachedView<View>(Resource.Id.cartItemCommentLayout)!;
            var commentText = viewHolder.FindCachedView<TextView>(Resource.Id.cartItemCommentText)!;
            var editCommentButton = viewHolder.FindCachedView<View>(Resource.Id.cartItemEditCommentButton)!;
            var deleteCommentButton = viewHolder.FindCachedView<View>(Resource.Id.cartItemDeleteCommentButton)!;

            title.Text = item.Title;
            pricePerUnit.Text = item.PricePerUnit;
            image.FromUrl(item.ImageUrl);
            // One comment area for each comment state: the add button when there is no comment,
            // the input while editing, and the text once a comment exists. The binding below moves
            // it with item.CommentState.
            bindings.viewSwitch = new VisibilitySwitch.VisibilitySwitch<CartItemViewModel.CommentVisualState>(item.CommentState)
            {
                { CartItemViewModel.CommentVisualState.NoComment, addCommentButton },
                { CartItemViewModel.CommentVisualState.Input, commentInputLayout },
                { CartItemViewModel.CommentVisualState.Comment, commentLayout },
            };

            // Assigning by indexer replaces an earlier entry for the same item instead of
            // throwing. The removal is added to the row's disposable, so the entry leaves together
            // with the binding.
            _boundRows[item] = bindings;
            Disposable.Create(() => _boundRows.Remove(item)).AddTo(disposable);

            // The old price is hidden when it is null or empty. The shown comment and the input
            // both take item.CommentText, and the add and edit buttons open the same input. The
            // delete-comment handler is given its button.
            new EBinding
            {
                () => bindings.price.Text == item.Price,
                () => bindings.oldPrice.Text == item.OldPrice,
                () => bindings.oldPrice.Visibility == (!string.IsNullOrEmpty(item.OldPrice)).ToVisibility(),
                () => bindings.itemCount.Text == item.Qty,
                () => bindings.viewSwitch.State == item.CommentState,
                () => commentText.Text == item.CommentText,
                () => bindings.commentInput.Text == item.CommentText,
                () => bindings.favoriteButton.Selected == item.FavoritesButtonViewModel.ProductInFavorites,
                { bindings.favoriteButton, nameof(bindings.favoriteButton.Click), item.FavoritesButtonViewModel.OnHeartClicked },
                { bindings.root, nameof(bindings.root.Click), bindings.OnItemClick },
                { bindings.itemCount, nameof(bindings.itemCount.Click), bindings.OnQtyLabelTap },
                { bindings.increaseButton, nameof(bindings.increaseButton.Click), bindings.OnIncreaseClick },
                { bindings.decreaseButton, nameof(bindings.decreaseButton.Click), bindings.OnDecreaseClick },
                { deleteButton, nameof(deleteButton.Click), bindings.OnDeleteClick },
                { addCommentButton, nameof(addCommentButton.Click), bindings.OnOpenCommentInput },
                { editCommentButton, nameof(editCommentButton.Click), bindings.OnOpenCommentInput },
                { saveCommentButton, nameof(saveCommentButton.Click), bindings.OnSaveComment },
                { deleteCommentButton, nameof(deleteCommentButton.Click), () => bindings.OnDeleteCommentClick(deleteCommentButton) },
            }.AddTo(disposable);

            // The typed comment goes to the item as it is typed, so saving takes the latest text.
            EventHandler<global::Android.Text.TextChangedEventArgs> onCommentChanged = (_, _) =>
            {
                // Written back only while editing, so text that the binding puts into the input in
                // another state is not sent to the item.
                if (item.CommentState == CartItemViewModel.CommentVisualState.Input)
                {
                    item.CommentText = bindings.commentInput.Text;
                }
            };
            bindings.commentInput.TextChanged += onCommentChanged;
            // Removed on dispose, so a reused input doesn't write into the item it showed before.
            Disposable.Create(() => bindings.commentInput.TextChanged -= onCommentChanged).AddTo(disposable);

            EventHandler<TextView.EditorActionEventArgs> onEditorAction = bindings.OnCommentEditorAction;
            bindings.commentInput.EditorAction += onEditorAction;
            // The same delegate is handed back to the row's bindings for removal when the row's
            // disposable is disposed.
            Disposable.Create(() => bindings.UnsubscribeEditorAction(onEditorAction)).AddTo(disposable);

            Action<MotionEvent> onClickIntercepted = bindings.OnClickIntercepted;
            // _mainLayout is shared by all rows, so each bound row adds a listener there and
            // removes it when unbound; otherwise released rows would keep reacting to intercepted
            // clicks.
            _mainLayout.ClickIntercepted += onClickIntercepted;
            Disposable.Create(() => bindings.UnsubscribeClickIntercepted(onClickIntercepted)).AddTo(disposable);

            // A swipe that opens the row asks to delete the item.
            var swipeListener = new SwipeActionsListener(bindings.OnDeleteClick);
            // The listener is cleared on dispose, so a reused row doesn't delete the item it used
            // to show.
            bindings.swipeLayout.SetOnActionsListener(swipeListener);
            Disposable.Create(() => bindings.swipeLayout.SetOnActionsListener(null)).AddTo(disposable);
        }

        /// <summary>
        /// Binds one unavailable item row: its title, image, favourites button and delete. These
        /// rows are not put in _boundRows. The delete button and the swipe each start an
        /// asynchronous delete without waiting for it, and the swipe listener is cleared when the
        /// holder is bound again or released.
        /// </summary>
        private void BindUnavailableItem(CachingViewHolder viewHolder, CartItemUnavailableViewModel item, int position,
            CompositeDisposable disposable)
        {
            var bindings = new UnavailableItemViewBindings
            {
                item = item,
                fragment = this,
                favoriteButton = viewHolder.FindCachedView<ImageView>(Resource.Id.cartUnavailableItemFavoriteButton)!,
            };
            var root = viewHolder.FindCachedView<View>(Resource.Id.cartUnavailableItemRoot)!;
            var swipeLayout = viewHolder.FindCachedView<SwipeLayout>(Resource.Id.cartUnavailableItemSwipeLayout)!;
            var title = viewHolder.FindCachedView<TextView>(Resource.Id.cartUnavailableItemTitle)!;
            var image = viewHolder.FindCachedView<ImageView>(Resource.Id.cartUnavailableItemImage)!;
            var deleteButton = viewHolder.FindCachedView<Button>(Resource.Id.cartUnavailableItemDeleteButton)!;

            title.Text = item.Title;
            deleteButton.Text = item.DeleteButtonText;
            image.FromUrl(item.ImageUrl);

            new EBinding
            {
                () => bindings.favoriteButton.Selected == item.FavoritesButtonViewModel.ProductInFavorites,
                { bindings.favoriteButton, nameof(bindings.favoriteButton.Click), item.FavoritesButtonViewModel.OnHeartClicked },
                { root, nameof(root.Click), bindings.OnItemClick },
                { deleteButton, nameof(deleteButton.Click), () => bindings.OnDeleteClick().SafeFireAndForget() },
            }.AddTo(disposable);

            // Swipe and button call different methods, OnSwipeDelete and OnDeleteClick.
            swipeLayout.SetOnActionsListener(new SwipeActionsListener(() => bindings.OnSwipeDelete().SafeFireAndForget()));
            Disposable.Create(() => swipeLayout.SetOnActionsListener(null)).AddTo(disposable);
        }

        /// <summary>
        /// The confirmation belongs to the item's row (its swipe closes on "no"); an item not shown
        /// now has no row to ask from.
        /// </summary>
        private void ShowDeleteItemDialog(CartItemViewModel item)
        {
            // An item with no bound row, for example one whose row has been released, gets no
            // dialog at all.
            if (_boundRows.TryGetValue(item, out var bindings))
            {
                bindings.ShowDeleteItemDialog();
            }
        }

        /// <summary>
        /// Asks before clearing the cart. Only the positive button calls OnClearCartApproved; the
        /// negative one just closes the dialog.
        /// </summary>
        private void ShowClearCartDialog()
        {
            new AlertDialog.Builder(RequireContext())
                .SetTitle(ViewModel.ClearDialogTitle)
                .SetMessage(ViewModel.ClearDialogText)
                .SetPositiveButton(ViewModel.ClearDialogPositiveText, (_, _) => ViewModel.OnClearCartApproved())
                .SetNegativeButton(ViewModel.ClearDialogNegativeText, (_, _) => { })
                .Create()
                .Show();
        }

        /// <summary>
        /// The quantity typed by hand: the view model corrects it as it is typed (to the basket
        /// step) and puts it in the cart on "done".
        /// </summary>
        private void ShowQtyDialog(CartItemViewModel item)
        {
            var input = new EditText(RequireContext()) { Text = item.Qty };
            // ManualInputQty starts at the current quantity, so the handler's first comparison has
            // a value to compare against.
            item.ManualInputQty = item.Qty;
            EventHandler<global::Android.Text.TextChangedEventArgs> onChanged = (_, _) =>
            {
                // The view model takes the typed text and leaves its corrected form in
                // ManualInputQty. When the two differ, the input is rewritten, which raises
                // TextChanged again with the corrected text. For example, if the view model
                // corrects 7 to 6, the input is set to 6; the second call sees 6 equal to
                // ManualInputQty and stops, as long as the view model leaves an already corrected
                // text unchanged.
                ViewModel.OnQtyEnteredManually(item, input.Text);
                if (input.Text != item.ManualInputQty)
                {
                    input.Text = item.ManualInputQty;
                }
            };
            input.TextChanged += onChanged;

            new AlertDialog.Builder(RequireContext())
                .SetTitle(ViewModel.QtyDialogTitle)
                .SetView(input)
                .SetPositiveButton(ViewModel.QtyDialogDone, (_, _) =>
                {
                    // The handler is removed on either button, and done then starts the async
                    // quantity change without waiting for it.
                    input.TextChanged -= onChanged;
                    ViewModel.OnChangeQtyDoneButtonClick(item).SafeFireAndForget();
                })
                .SetNegativeButton(ViewModel.QtyDialogClose, (_, _) => input.TextChanged -= onChanged)
                .Create()
                .Show();
        }

        /// <summary>
        /// Dims the cart except for the pickup methods; a tap on one chooses it.
        /// </summary>
        private void HighlightReceiveMethods(BrokerToken token)
        {
            // Both pickup views are added to the highlight and car pickup is its target. The token
            // passed in goes to Show along with the child fragment manager.
            new HighlightBundleBuilder()
                .AddView(Resource.Id.cartPickupMethodView)
                .AddView(Resource.Id.cartCarPickupMethodView)
                .SetTargetView(Resource.Id.cartCarPickupMethodView)
                .Show(ChildFragmentManager, token);
        }

        /// <summary>
        /// Selects the tab on the activity's bottom navigation; if there is no activity or no such
        /// view, nothing happens.
        /// </summary>
        private void NavigateToTab(int tabId)
        {
            var bottomNavigation = Activity?.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);
            if (bottomNavigation != null)
            {
                bottomNavigation.SelectedItemId = tabId;
            }
        }

        /// <summary>
        /// Runs the row's delete when its swipe opens.
        /// </summary>
        private sealed class SwipeActionsListener : Java.Lang.Object, SwipeLayout.ISwipeActionsListener
        {
            /// <summary>
            /// Held for the listener's whole life. Deriving from Java.Lang.Object is what lets this
            /// C# class implement the Java listener interface that SwipeLayout takes.
            /// </summary>
            private readonly Action _onOpen;

            public SwipeActionsListener(Action onOpen) => _onOpen = onOpen;

            /// <summary>
            /// Any opening runs the action, whatever its direction and whether or not the swipe was
            /// continuous.
            /// </summary>
            public void OnOpen(int direction, bool isContinuous) => _onOpen();

            /// <summary>
            /// Nothing happens on close; the interface requires the method, so it is left empty.
            /// </summary>
            public void OnClose()
            {
            }
        }
    }
}
