/*
 * Binds one catalog product card to its ProductItemViewModel and offers a static dialog for typing
 * a quantity by hand. The constructor looks up each child view once. BindData then writes the
 * values it does not track, such as the image, rating, title, price and badges, and registers
 * EBinding bindings for the values and clicks it does track. All of these are added to the
 * caller's CompositeDisposable, so disposing it ends them. The available-shops popup is shown
 * through the FragmentManager passed to AddFragmentManager, so that call must come before
 * OpenAvailableShopsCommand fires.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile;
using DryIoc;
using EBind;
using static Lanmerio.Android.Base.Converter;
using Google.Android.Material.TextField;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// Recycled list cell. Each bind replaces the visible state of the previous item, so every
    /// visibility, text, color and size that BindData touches is set explicitly rather than left at
    /// its layout default.
    /// </summary>
    internal sealed class ProductItemViewHolder : CachingViewHolder
    {
        /// <summary>
        /// Looked up with FindViewById; BindData skips the favorite binding when this is null.
        /// </summary>
        private readonly ImageView _favoriteButton;
        private readonly ImageView _productImage;
        private readonly LinearLayout _ratingLayout;
        private readonly ImageView _starImageView;
        private readonly TextView _ratingTextView;
        private readonly ImageView _cloudImageView;
        private readonly TextView _reviewCountTextView;

        private readonly TextView _titleLabel;
        private readonly ConstraintLayout _defaultStateView;
        private readonly TextView _oldPriceLabel;
        private readonly View _oldPriceCrossingLine;
        private readonly TextView _priceLabel;
        private readonly View _actionClickableView;
        private readonly View _addingStateView;
        private readonly AppCompatImageButton _increaseButton;
        private readonly TextView _countLabel;
        private readonly LinearLayout _promoLayout;
        private readonly AppCompatImageButton _decreaseButton;
        private readonly ConstraintLayout _outOfStockStateView;
        private readonly TextView _outOfStockLabel;
        private readonly TextView _availableInShopLabel;
        private readonly TextView _weightGoodsBasketStep;
        private readonly ConstraintLayout _discountLayout;
        private readonly TextView _discountTextview;
        private readonly TextView _discountEndDate;
        private readonly TextView _discountByLoyaltyProgram;
        private readonly ConstraintLayout _cashbackLayout;
        private readonly TextView _cashbackTextView;
        /// <summary>
        /// Its text is filled from the same CashbackAmount value as _cashbackTextView.
        /// </summary>
        private readonly View _delayedCashbackLayout;
        private readonly TextView _delayedCashbackTextView;
        private readonly ConstraintLayout _stampsLayout;
        private readonly TextView _stampsTextView;
        private readonly ConstraintLayout _nPlusOneLayout;
        private readonly TextView _nPlusOneTextView;
        private readonly ImageView _nPlusOneBigBadge;
        private readonly ImageView _nPlusOneSmallBadge;
        private readonly ConstraintLayout _newProductLayout;
        private readonly TextView _newProductTextView;
        private readonly View _priceView;
        private readonly View _addingBlockView;
        private readonly TextView _priceSubTotal;
        private readonly HighlightedTextView _hintLabel;

        /// <summary>
        /// Assigned only by AddFragmentManager and read only when the available-shops popup is
        /// shown.
        /// </summary>
        private FragmentManager _fragmentManager;

        /// <summary>
        /// Resolves every child view once, so binding a recycled holder does not search the view
        /// tree again. The hint label starts dismissed so a new cell never opens with a hint
        /// showing.
        /// </summary>
        public ProductItemViewHolder(View itemView) : base(itemView)
        {
            _favoriteButton = itemView.FindViewById<ImageView>(Resource.Id.ProductItemFavoriteIcon);
            _productImage = itemView.FindViewById<ImageView>(Resource.Id.ProductPreviewImageView);
            _ratingLayout = itemView.FindViewById<LinearLayout>(Resource.Id.RatingLayout);
            _starImageView = itemView.FindViewById<ImageView>(Resource.Id.MainReviewImage);
            _ratingTextView = itemView.FindViewById<TextView>(Resource.Id.RatingTextView);
            _cloudImageView = itemView.FindViewById<ImageView>(Resource.Id.CloudImageView);
            _reviewCountTextView = itemView.FindViewById<TextView>(Resource.Id.ReviewCountTextView);

            _hintLabel = itemView.RequireView<HighlightedTextView>(Resource.Id.HintLabel);
            _priceSubTotal = itemView.RequireView<TextView>(Resource.Id.SubTotalPriceLabel);
            _titleLabel = itemView.RequireView<TextView>(Resource.Id.TitleLabel);

            _defaultStateView = itemView.RequireView<ConstraintLayout>(Resource.Id.DefaultStateView);
            _oldPriceLabel = itemView.RequireView<TextView>(Resource.Id.OldPriceLabel);
            _oldPriceCrossingLine = itemView.RequireView(Resource.Id.OldPriceCrossingLine);
            _priceLabel = itemView.RequireView<TextView>(Resource.Id.PriceLabel);
            _actionClickableView = itemView.RequireView(Resource.Id.AtctionClickableView);
            _addingStateView = itemView.RequireView(Resource.Id.AddingStateView);
            _increaseButton = itemView.RequireView<AppCompatImageButton>(Resource.Id.IncreaseButton);
            _countLabel = itemView.RequireView<TextView>(Resource.Id.CountLabel);
            _promoLayout = itemView.RequireView<LinearLayout>(Resource.Id.PromoLayout);
            _decreaseButton = itemView.RequireView<AppCompatImageButton>(Resource.Id.DecreaseButton);
            _outOfStockStateView = itemView.RequireView<ConstraintLayout>(Resource.Id.OutOfStockStateView);
            _outOfStockLabel = itemView.RequireView<TextView>(Resource.Id.OutOfStockLabel);
            _availableInShopLabel = itemView.RequireView<TextView>(Resource.Id.AvailableInShopLabel);
            _weightGoodsBasketStep = itemView.RequireView<TextView>(Resource.Id.WeightGoodsBasketStep);

            _discountLayout = itemView.RequireView<ConstraintLayout>(Resource.Id.DiscountLayout);
            _discountTextview = itemView.RequireView<TextView>(Resource.Id.DiscountTextview);
            _discountEndDate = itemView.RequireView<TextView>(Resource.Id.DiscountEndDate);
            _discountByLoyaltyProgram = itemView.RequireView<TextView>(Resource.Id.DiscountByLoyaltyProgram);

            _cashbackLayout = itemView.RequireView<ConstraintLayout>(Resource.Id.CashbackLayout);
            _cashbackTextView = itemView.RequireView<TextView>(Resource.Id.CashbackTextView);
            _delayedCashbackLayout = itemView.FindViewById(Resource.Id.DelayedCashbackLayout);
            _delayedCashbackTextView = itemView.FindViewById<TextView>(Resource.Id.DelayedCashbackTextView);

            _nPlusOneLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.NPlusOneLayout);
            _nPlusOneTextView = itemView.FindViewById<TextView>(Resource.Id.NPlusOneTextView);
            _nPlusOneBigBadge = itemView.FindViewById<ImageView>(Resource.Id.NPlusOneBigBadge);
            _nPlusOneSmallBadge = itemView.FindViewById<ImageView>(Resource.Id.NPlusOneSmallBadge);

            _stampsLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.StampsLayout);
            _stampsTextView = itemView.FindViewById<TextView>(Resource.Id.StampsTextView);

            _newProductLayout = itemView.RequireView<ConstraintLayout>(Resource.Id.NewLayout);
            _newProductTextView = itemView.RequireView<TextView>(Resource.Id.NewTextView);

            _priceView = itemView.FindViewById(Resource.Id.PriceView);
            _addingBlockView = itemView.FindViewById(Resource.Id.AddingBlockView);
            _hintLabel = itemView.RequireView<HighlightedTextView>(Resource.Id.HintLabel);
            // Hides the hint at once, without waiting for any show timer.
            _hintLabel.DismissImmediate();
        }

        /// <summary>
        /// Constructor with a JNI handle, used by the Xamarin.Android runtime to wrap an existing
        /// Java object; it leaves the view fields unassigned.
        /// </summary>
        public ProductItemViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Runs each time the holder is bound to an item. SetPrice must run before SetOutOfStock,
        /// because the out-of-stock branch hides the old price label and the crossing line that
        /// SetPrice may have just shown.
        /// </summary>
        public void BindData(
            ProductItemViewModel productItemViewModel,
            CompositeDisposable disposable,
            UICommand<ProductItemViewModel> showQtyDialogCommand
        )
        {
            productItemViewModel.ProductWasViewed();
            // Clears any hint that was still showing for the item previously bound to this holder.
            _hintLabel.DismissImmediate();
            
            _productImage.FromUrlAnimated(productItemViewModel.ImageUrl);

            _ratingLayout.Visibility = productItemViewModel.HasRating.ToVisibility();

            _ratingTextView.Text = productItemViewModel.Rating;
            _reviewCountTextView.Text = productItemViewModel.ReviewsCount;

            
            // The three quantity-control areas share one visibility. They appear when the item can
            // be ordered or when no receiving method has been chosen yet. The ItemsInCartChanged
            // binding below then chooses between the default and adding states by cart count.
            _defaultStateView.Visibility = _addingStateView.Visibility = _addingBlockView.Visibility =
                BoolToVisible(productItemViewModel.IsQtyControlsVisible || productItemViewModel.ReceivingMethodNotSelected);;
                
            // Exact complement of the condition above, using Invisible so the view keeps its
            // layout space. Example: IsQtyControlsVisible false and ReceivingMethodNotSelected
            // false give a visible out-of-stock view and hidden controls.
            _outOfStockStateView.Visibility = _outOfStockLabel.Visibility =
                !productItemViewModel.IsQtyControlsVisible &&
                !productItemViewModel.ReceivingMethodNotSelected
                    ? ViewStates.Visible
                    : ViewStates.Invisible;
            
            // Reset on every bind; SetOutOfStock shows it again only for out-of-stock items.
            _availableInShopLabel.Visibility = ViewStates.Gone;

            _titleLabel.Text = productItemViewModel.Name;

            _outOfStockLabel.Text = productItemViewModel.OutOfStockText;

            SetPrice(productItemViewModel);

            SetOutOfStock(productItemViewModel.AvailableInShopText, productItemViewModel.IsOutOfStock);

            // Sets the heart drawable from ProductInFavorites and routes clicks to OnHeartClicked.
            if (_favoriteButton != null)
                new EBinding
                {
                    () => _favoriteButton.SetBackgroundResource(
                        productItemViewModel.FavoritesButtonViewModel.ProductInFavorites
                            ? Resource.Drawable.ic_heart_filled
                            : Resource.Drawable.ic_heart_unfilled),
                    { _favoriteButton, nameof(View.Click),
                        productItemViewModel.FavoritesButtonViewModel.OnHeartClicked }
                }.AddTo(disposable);

            // Lambdas written as == comparisons are one-way: they copy the view-model value into
            // the view. Lambdas that call methods are run again with the current values. Click
            // entries attach handlers that are removed when the disposable is disposed.
            new EBinding
            {
                EqualityFlag.SINGLE_DIRECTION,

                () => _countLabel.Text == productItemViewModel.ItemsInCartCountPresentation,

                () => _hintLabel.AttributedText == productItemViewModel.NoMoreGoods,

                () => _priceSubTotal.Text == productItemViewModel.SubTotalPrice,

                () => _increaseButton.Selected == !productItemViewModel.CanAdd,

                () => _decreaseButton.Selected == !productItemViewModel.CanRemove,

                () => SetShadow(
                    !productItemViewModel.IsQtyControlsVisible && !productItemViewModel.ReceivingMethodNotSelected),

                () => ItemsInCartChanged(
                    productItemViewModel.ItemsInCartCount, productItemViewModel.IsChangeQtyVisible),

                () => OnItemsInCartCountChanged(productItemViewModel.ItemsInCartCount,
                    productItemViewModel.IsChangeQtyVisible),

                { _availableInShopLabel, nameof(View.Click),
                    () => productItemViewModel.OpenAvailableShopsCommand.Trigger(
                        new AvailableShopsPopupViewModel.Parameter(productItemViewModel)) },

                { _actionClickableView, nameof(View.Click),
                    productItemViewModel.AddToCart },

                { _increaseButton, nameof(View.Click),
                    () => OnIncreaseButtonClicked(productItemViewModel) },

                { _decreaseButton, nameof(View.Click),
                    () => OnDecreaseButtonClicked(productItemViewModel) },

                { _addingStateView, nameof(View.Click),
                    () => showQtyDialogCommand.Trigger(productItemViewModel) }
            }.AddTo(disposable);

            // The promo strip needs both orderable controls and a loyalty-program sale. This
            // assignment runs after SetOutOfStock, so its result is the one that remains.
            _promoLayout.Visibility =
                (productItemViewModel.IsQtyControlsVisible && productItemViewModel.IsLoyaltyProgramSale)
                .ToVisibility();

            _discountByLoyaltyProgram.Text = productItemViewModel.ByLoyaltyProgramText;
            _discountTextview.Text = productItemViewModel.DiscountValue;
            _discountEndDate.Text = productItemViewModel.DiscountEndDate;

            // Each badge layout is shown only when VisibleBadges contains its ProductBadge value.
            _discountLayout.Visibility =
                productItemViewModel.VisibleBadges.Contains(ProductBadge.CurrentByLoyaltyProgramSale).ToVisibility();
            _cashbackLayout.Visibility = productItemViewModel.VisibleBadges.Contains(ProductBadge.Cashback)
                .ToVisibility();
            
            _delayedCashbackLayout.Visibility = productItemViewModel.VisibleBadges.Contains(ProductBadge.DelayedCashback).ToVisibility();
            
            _stampsLayout.Visibility = productItemViewModel.VisibleBadges.Contains(ProductBadge.Stamps).ToVisibility();

            _newProductLayout.Visibility =
                productItemViewModel.VisibleBadges.Contains(ProductBadge.NewProduct).ToVisibility();

            _nPlusOneLayout.Visibility = productItemViewModel.VisibleBadges.Contains(ProductBadge.NPlusOne)
                .ToVisibility();

            // The small and big N+1 badges are mutually exclusive; exactly one is visible.
            _nPlusOneSmallBadge.Visibility = productItemViewModel.IsNPlusOneBadgeSmall.ToVisibility();
            _nPlusOneBigBadge.Visibility = (!productItemViewModel.IsNPlusOneBadgeSmall).ToVisibility();

            _cashbackTextView.Text = productItemViewModel.CashbackAmount;
            _delayedCashbackTextView.Text = productItemViewModel.CashbackAmount;
            
            _stampsTextView.Text = productItemViewModel.StampsAmount;

            _nPlusOneTextView.Text = productItemViewModel.NPlusOneText;
            _newProductTextView.Text = productItemViewModel.NewProductText;

            // The basket step for weight goods needs both flags. When the first flag is false its
            // text is left unchanged, but the label is hidden anyway.
            _weightGoodsBasketStep.Visibility =
                (productItemViewModel.IsUnitTypeShownAtRecomendations &&
                 productItemViewModel.IsPriceAndActionsVisible).ToVisibility();

            if (productItemViewModel.IsUnitTypeShownAtRecomendations)
            {
                _weightGoodsBasketStep.Text = productItemViewModel.PerUnitAlias;
            }

            // Each trigger of the command opens the popup. The subscription shares the disposable
            // with the bindings, so it ends with them.
            productItemViewModel.OpenAvailableShopsCommand.SafeSubscribe(OpenAvailableShopsPopup, disposable);
        }

        /// <summary>
        /// Must be called before the available-shops command can fire, because the popup is shown
        /// on this manager.
        /// </summary>
        public void AddFragmentManager(FragmentManager fragmentManager)
        {
            _fragmentManager = fragmentManager;
        }

        /// <summary>
        /// Dims the image and title to half opacity when the item cannot be ordered; this is the
        /// same condition that shows the out-of-stock view.
        /// </summary>
        private void SetShadow(bool enabled)
        {
            _productImage.Alpha = enabled ? 0.5f : 1f;
            _titleLabel.Alpha = enabled ? 0.5f : 1f;
        }

        /// <summary>
        /// The count argument is not used. Only the lock flag decides whether the hint is shown for
        /// three seconds.
        /// </summary>
        private void OnItemsInCartCountChanged(double itemsInCartCount, bool viewModelActionLock)
        {
            if (viewModelActionLock)
            {
                // показываем HintLabel
                _hintLabel.ShowFor(TimeSpan.FromSeconds(3), 250, 0);
            }
        }

        /// <summary>
        /// The holder is not built by the container, so the fragment factory is resolved directly.
        /// Parameter is serialized into the fragment's arguments, and the fragment is shown with no
        /// tag.
        /// </summary>
        private void OpenAvailableShopsPopup(AvailableShopsPopupViewModel.Parameter parameter)
        {
            var factory = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<FragmentFactory>();

            var navigationPopup = factory.Instantiate<AvailableShopsPopupFragment>();
            navigationPopup.Arguments = parameter.ToNavBundle();
            navigationPopup.Show(_fragmentManager, null);
        }

        /// <summary>
        /// BindData passes IsOutOfStock as the flag. When it is true, the old price and promo are
        /// hidden, the in-shop availability text is shown, the price turns gray and the
        /// out-of-stock label becomes 11sp normal. Otherwise the price is black and the label is
        /// 14sp bold. Both branches set the color, size and typeface, so a recycled cell never
        /// keeps the previous item's style.
        /// </summary>
        private void SetOutOfStock(string availableInShopText, bool isAvailableInShops)
        {
            if (isAvailableInShops)
            {
                _oldPriceLabel.Visibility = _oldPriceCrossingLine.Visibility = ViewStates.Gone;
                _promoLayout.Visibility = ViewStates.Gone;
                _availableInShopLabel.Text = availableInShopText;
                _availableInShopLabel.Visibility = ViewStates.Visible;
                _priceLabel.SetTextColor(ColorStateList.ValueOf(
                    new Color(ContextCompat.GetColor(_outOfStockLabel.Context, Resource.Color.gray))));
                _outOfStockLabel.SetTextSize(ComplexUnitType.Sp, 11);
                _outOfStockLabel.SetTypeface(null, TypefaceStyle.Normal);
            }
            else
            {
                _priceLabel.SetTextColor(ColorStateList.ValueOf(
                    new Color(ContextCompat.GetColor(_outOfStockLabel.Context, Resource.Color.black))));
                _outOfStockLabel.SetTextSize(ComplexUnitType.Sp, 14);
                _outOfStockLabel.SetTypeface(null, TypefaceStyle.Bold);
            }
        }

        /// <summary>
        /// The old price and its crossing line show only during an active sale with price visible.
        /// </summary>
        private void SetPrice(ProductItemViewModel productItemViewModel)
        {
            _oldPriceLabel.Text = productItemViewModel.OldPrice;
            _priceLabel.Text = productItemViewModel.Price;

            _oldPriceLabel
                .SetVisibility(productItemViewModel.IsSaleActive && productItemViewModel.IsPriceAndActionsVisible);

            _oldPriceCrossingLine
                .SetVisibility(productItemViewModel.IsSaleActive && productItemViewModel.IsPriceAndActionsVisible);

            // Clones the layout's current constraints and changes only the price label's vertical
            // bias before applying them back, so other constraints stay intact. A sale gives bias
            // 1, which pushes the price to the bottom and leaves room for the old price. Otherwise
            // the bias is 0.5, which centers it.
            var constraintSet = new ConstraintSet();
            constraintSet.Clone(_defaultStateView);
            constraintSet.SetVerticalBias(_priceLabel.Id, productItemViewModel.IsSaleActive ? 1f : 0.5f);
            constraintSet.ApplyTo(_defaultStateView);
        }

        /// <summary>
        /// Count is a double, so fractional weights count too. Example: 0.5 gives hasManyItems
        /// true, which shows the adding state and hides the default state. A count of 0 shows the
        /// default state with the add action.
        /// </summary>
        private void ItemsInCartChanged(double count, bool viewModelActionLock)
        {
            var hasManyItems = count > 0;

            _defaultStateView.SetVisibility(!hasManyItems);
            _addingStateView.SetVisibility(hasManyItems);

            if (viewModelActionLock)
            {
                // показываем HintLabel
                _hintLabel.ShowFor(TimeSpan.FromSeconds(3), 250, 0);
            }
        }

        /// <summary>
        /// When adding is not allowed, the click shows the hint instead. Through the binding, the
        /// hint holds the NoMoreGoods text and the button's Selected state reflects !CanAdd.
        /// </summary>
        private void OnIncreaseButtonClicked(ProductItemViewModel vm)
        {
            if (vm.CanAdd)
            {
                vm.AddOneItemToCartCommand.Trigger();
            }
            else
            {
                _hintLabel.ShowFor(TimeSpan.FromSeconds(3), 250, 0);
            }
        }

        /// <summary>
        /// A click does nothing when removing is not allowed.
        /// </summary>
        private void OnDecreaseButtonClicked(ProductItemViewModel vm)
        {
            if (vm.CanRemove)
            {
                vm.RemoveOneItemFromCartCommand.Trigger();
            }
        }

        private void OnRatingClicked(ProductItemViewModel vm)
        {
        }

        /// <summary>
        /// Static, so it needs no holder instance. It inflates the quantity popup without a parent
        /// and throws if inflation returns null.
        /// </summary>
        public static void ShowQtyInputDialog(
            ProductItemViewModel vm,
            LayoutInflater layoutInflater,
            Context context
        )
        {
            var root = layoutInflater.Inflate(Resource.Layout.change_qty_popup_view, null)
                       ?? throw new InvalidOperationException($"can't inflate resource {Resource.Layout.change_qty_popup_view}");

            var input = root.RequireView<TextInputEditText>(Resource.Id.changeQtyInput);
            
            // Seeds both the field and ManualInputQty with the current count text, so the equality
            // check in the listener starts out matching.
            input.Text = vm.ManualInputQty = vm.ItemsInCartCountPresentation;

            // The view model may rewrite ManualInputQty from the typed text. The listener then
            // writes that value back into the field and moves the caret to the end. That write
            // raises TextChanged again, and the early return stops the loop because the text now
            // equals ManualInputQty.
            void TextChangeListener(object sender, TextChangedEventArgs e)
            {
                var textNoSpaces = input.Text;
                if (textNoSpaces == vm.ManualInputQty) return;
                vm.OnQtyEnteredManually(vm, input.Text);
                input.Text = vm.ManualInputQty;
                input.SetSelection(input.Text.Length);
            }


            input.TextChanged += TextChangeListener;

            // The same listener handles both dismiss and cancel, so the TextChanged handler is
            // detached however the dialog closes.
            var dismissAndCancelListener = new DialogInterfaceOnDismissListener(
                () => input.TextChanged -= TextChangeListener);

            // The positive button awaits the view model's done handler. The negative button's
            // empty handler only closes the dialog, which is AlertDialog's default for its
            // buttons.
            var dialog = new AlertDialog.Builder(context)
                .SetTitle(vm.QtyDialogTitle)
                .SetMessage(vm.Name)
                .SetPositiveButton(vm.QtyDialogDone, async (a, b) => await vm.OnChangeQtyDoneButtonClick(vm))
                .SetNegativeButton(vm.QtyDialogClose, (a, b) => { })
                .SetView(root)
                .SetOnDismissListener(dismissAndCancelListener)
                .SetOnCancelListener(dismissAndCancelListener)
                .Create();

            // Touching outside cancels the dialog, which also triggers the cancel listener.
            dialog.SetCanceledOnTouchOutside(true);
            // Asks for the soft keyboard to be visible when the window opens. The input requests
            // focus only after Show, once the dialog's view is attached.
            dialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            dialog.Show();
            input.RequestFocus();
        }
    }
}
