/*
 * The view model is built from a required navigation parameter and answers through two commands,
 * one opening a product's card and one showing the delayed-points informer. OnViewCreated sets
 * fixed titles, binds the date and store lines, lets State choose content, progress or error, and
 * feeds the product list straight from LoyaltyProducts. BindSum then wires the sum section, where
 * each line shows only when it has a value and each section title only when at least one of its
 * lines does.
 */
using System;
using System.Collections.Specialized;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase;
using VisualState = Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.PurchaseDetailsViewModel.VisualState;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// The receipt of one purchase or order from the loyalty history: when and where, the sum and
    /// the points added, spent and still inactive, and the products; a product opens its card.
    /// </summary>
    internal class PurchaseDetailsFragment : BaseToolbarFragment<PurchaseDetailsViewModel>
    {
        /// <summary>
        /// RequireNavParam: the parameter must be present, and is passed non-null to the factory.
        /// </summary>
        public PurchaseDetailsFragment(Func<PurchaseDetailsViewModel.Parameter, PurchaseDetailsViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<PurchaseDetailsViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_purchase_details;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribed once per fragment in OnCreate; product cards open through NavigateTo with
            // add: true, while the informer is shown with Show.
            ViewModel.NavigateToProductDetailsCommand.SafeSubscribe(
                p => NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>(p, add: true), this);
            // The informer is shown for any value the command sends; the value itself is ignored.
            ViewModel.OpenDelayedPointsInfoCommand.SafeSubscribe(_ => Show<DelayedPointsInformerFragment>(), this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var contentView = view.RequireView<View>(Resource.Id.purchase_details_content);
            var progressView = view.RequireView<View>(Resource.Id.purchase_details_progress);
            var errorView = view.RequireView<View>(Resource.Id.purchase_details_error_layout);
            var errorImage = view.RequireView<ImageView>(Resource.Id.purchase_details_error_image);
            var errorText = view.RequireView<TextView>(Resource.Id.purchase_details_error_text);

            var dateTitle = view.RequireView<TextView>(Resource.Id.purchase_details_date_title);
            var date = view.RequireView<TextView>(Resource.Id.purchase_details_date);
            var storeLayout = view.RequireView<View>(Resource.Id.purchase_details_store_layout);
            var storeTitle = view.RequireView<TextView>(Resource.Id.purchase_details_store_title);
            var storeAddress = view.RequireView<TextView>(Resource.Id.purchase_details_store_address);
            var productsTitle = view.RequireView<TextView>(Resource.Id.purchase_details_products_title);
            var productsCount = view.RequireView<TextView>(Resource.Id.purchase_details_products_count);
            var productsList = view.RequireView<RecyclerView>(Resource.Id.purchase_details_products_list);

            // Titles, the error text and the error image are read once, so they do not follow
            // later changes on the view model.
            ToolbarTitle = ViewModel.Title;
            dateTitle.Text = ViewModel.ReceiveDateTimeTitle;
            productsTitle.Text = ViewModel.ProductsTitle;
            errorText.Text = ViewModel.ConnectionErrorText;
            errorImage.FromUrl(ViewModel.ConnectionErrorImage);

            productsList.SetLayoutManager(new LinearLayoutManager(Context));
            // The adapter is given LoyaltyProducts itself rather than a copy, the same collection
            // whose CollectionChanged drives the count below; a click hands the product to
            // ProductSelected.
            productsList.SetAdapter(new ObservableRecyclerAdapter<LoyaltyProductViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.purchase_details_product_item,
                DataSource = ViewModel.LoyaltyProducts,
                BindViewHolderDelegate = OnBindProduct,
                ClickCallback = (holder, product, position) => ViewModel.ProductSelected(product),
            });

            // Only three states are mapped; the content view stays in Default whatever the product
            // count.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, contentView },
                { VisualState.InProgress, progressView },
                { VisualState.Error, errorView },
            };

            // The store block shows only when HasStoreInfo is true; its title and address are
            // bound on their own.
            new EBinding
            {
                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => date.Text == ViewModel.ReceiveDateTime,
                () => storeLayout.Visibility == ViewModel.HasStoreInfo.BoolToVisible(),
                () => storeTitle.Text == ViewModel.StoreAddressTitle,
                () => storeAddress.Text == ViewModel.StoreAddress,
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The count follows the products list, which raises no property change of its own.
            productsCount.Text = ViewModel.ProductCount;
            // Reads ProductCount again on every change, whatever the kind of change.
            NotifyCollectionChangedEventHandler onProductsChanged = (sender, args) => productsCount.Text = ViewModel.ProductCount;
            // Wrapping the handler lets the lifecycle remove it when the view is destroyed, so the
            // view model's collection stops holding this view's TextView.
            ViewModel.LoyaltyProducts.CollectionChanged += new DisposableDelegate<NotifyCollectionChangedEventHandler>(
                    onProductsChanged, h => ViewModel.LoyaltyProducts.CollectionChanged -= h)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Runs after the main binding on the same view tree; the sum section keeps its own
            // binding set.
            BindSum(view, ViewModel.SumDetailsViewModel);
        }

        /// <summary>
        /// For example, with HasAddedPoints true and HasAddedExpressPoints false, the added title
        /// and points line show and the express line is hidden; with both false the whole added
        /// section, title included, is hidden.
        /// </summary>
        private void BindSum(View view, SumDetailsSectionViewModel sum)
        {
            var sumTitle = view.RequireView<TextView>(Resource.Id.purchase_details_sum_title);
            var sumValue = view.RequireView<TextView>(Resource.Id.purchase_details_sum);
            var addedTitle = view.RequireView<TextView>(Resource.Id.purchase_details_added_title);
            var addedPoints = view.RequireView<TextView>(Resource.Id.purchase_details_added_points);
            var addedExpressPoints = view.RequireView<TextView>(Resource.Id.purchase_details_added_express_points);
            var spentTitle = view.RequireView<TextView>(Resource.Id.purchase_details_spent_title);
            var spentPoints = view.RequireView<TextView>(Resource.Id.purchase_details_spent_points);
            var spentExpressPoints = view.RequireView<TextView>(Resource.Id.purchase_details_spent_express_points);
            var stampsTitle = view.RequireView<TextView>(Resource.Id.purchase_details_stamps_title);
            var addedStamps = view.RequireView<TextView>(Resource.Id.purchase_details_added_stamps);
            var spentStamps = view.RequireView<TextView>(Resource.Id.purchase_details_spent_stamps);
            var delayedLayout = view.RequireView<View>(Resource.Id.purchase_details_delayed_layout);
            var delayedTitle = view.RequireView<TextView>(Resource.Id.purchase_details_delayed_title);
            var delayedPoints = view.RequireView<TextView>(Resource.Id.purchase_details_delayed_points);
            var delayedDate = view.RequireView<TextView>(Resource.Id.purchase_details_delayed_date);
            var delayedInfo = view.RequireView<View>(Resource.Id.purchase_details_delayed_info);

            // Section titles are set once; only their visibility is bound below.
            sumTitle.Text = sum.ResultSumTitle;
            addedTitle.Text = sum.AddedPointsSectionTitle;
            spentTitle.Text = sum.SpentPointsSectionTitle;
            stampsTitle.Text = sum.StampsSectionTitle;
            delayedTitle.Text = sum.DelayedPointsSectionTitle;

            // Delayed points show as one block, whose date line can still be hidden on its own
            // when HasDelayedPointsBookDate is false; the info view triggers
            // OpenDelayedPointsInfoCommand, which OnCreate turns into the informer.
            new EBinding
            {
                () => sumValue.Text == sum.ResultSum,
                () => addedTitle.Visibility == (sum.HasAddedPoints || sum.HasAddedExpressPoints).BoolToVisible(),
                () => addedPoints.Visibility == sum.HasAddedPoints.BoolToVisible(),
                () => addedPoints.Text == sum.AddedPoints,
                () => addedExpressPoints.Visibility == sum.HasAddedExpressPoints.BoolToVisible(),
                () => addedExpressPoints.Text == sum.AddedExpressPoints,
                () => spentTitle.Visibility == (sum.HasSpentPoints || sum.HasSpentExpressPoints).BoolToVisible(),
                () => spentPoints.Visibility == sum.HasSpentPoints.BoolToVisible(),
                () => spentPoints.Text == sum.SpentPoints,
                () => spentExpressPoints.Visibility == sum.HasSpentExpressPoints.BoolToVisible(),
                () => spentExpressPoints.Text == sum.SpentExpressPoints,
                () => stampsTitle.Visibility == (sum.HasAddedStamps || sum.HasSpentStamps).BoolToVisible(),
                () => addedStamps.Visibility == sum.HasAddedStamps.BoolToVisible(),
                () => addedStamps.Text == sum.AddedStamps,
                () => spentStamps.Visibility == sum.HasSpentStamps.BoolToVisible(),
                () => spentStamps.Text == sum.SpentStamps,
                () => delayedLayout.Visibility == sum.HasDelayedPoints.BoolToVisible(),
                () => delayedPoints.Text == sum.DelayedPoints,
                () => delayedDate.Visibility == sum.HasDelayedPointsBookDate.BoolToVisible(),
                () => delayedDate.Text == sum.DelayedPointsBookDate,
                { delayedInfo, nameof(delayedInfo.Click), ViewModel.OpenDelayedPointsInfoCommand.Trigger },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Fills a recycled product row; every field is written on every bind, so nothing of the
        /// previous product stays visible.
        /// </summary>
        private static void OnBindProduct(CachingViewHolder holder, LoyaltyProductViewModel product, int position, CompositeDisposable disposable)
        {
            var image = holder.RequireCachedView<ImageView>(Resource.Id.purchase_product_image);
            image.Visibility = product.HasImage.BoolToVisible();
            // The image is loaded only when there is one; otherwise it stays hidden, whatever
            // bitmap a recycled row still holds.
            if (product.HasImage)
            {
                image.FromUrl(product.ImageUrl);
            }

            holder.RequireCachedView<TextView>(Resource.Id.purchase_product_name).Text = product.Name;
            holder.RequireCachedView<TextView>(Resource.Id.purchase_product_price).Text = product.Price;
            holder.RequireCachedView<TextView>(Resource.Id.purchase_product_unit_price).Text = product.UnitPriceAndQuantity;
            // Points, express points and stamps each show only when the product has them.
            SetValue(holder.RequireCachedView<TextView>(Resource.Id.purchase_product_points), product.HasPoints, product.Points);
            SetValue(holder.RequireCachedView<TextView>(Resource.Id.purchase_product_express_points), product.HasExpressPoints, product.ExpressPoints);
            SetValue(holder.RequireCachedView<TextView>(Resource.Id.purchase_product_stamps), product.HasStamps, product.Stamps);
        }

        /// <summary>
        /// Hides the label and empties it when has is false, so a recycled row does not keep the
        /// last product's value: has true with 12 shows 12, while has false leaves the label hidden
        /// and blank.
        /// </summary>
        private static void SetValue(TextView label, bool has, string value)
        {
            label.Visibility = has.BoolToVisible();
            label.Text = has ? value : string.Empty;
        }
    }
}
