/*
 * Shows one order's details and lets the user act on it. OnViewCreated looks up the views and
 * fills in the fixed labels. It then ties the remaining views to the OrderDetailsViewModel:
 * EBinding expressions keep visibility and texts in step, button clicks call view-model actions,
 * and streams are subscribed for the lifetime of the view. Each OnLoadOrderCommand event refills
 * the order fields, the header and the delivery block, then scrolls to the top. View-model
 * commands open the product, map, payment, cart, issuing-zone and arrival screens, using either
 * this fragment manager's back stack or the current activity's fragment manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Android.OS;
using EBind;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using AndroidX.Core.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Common.ImagePreview;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Controls.ZoomableImageSlider;
using Lanmerio.Android.Drive;
using Lanmerio.Android.Ecom.Cart;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.ImagePreview;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Profile.Orders.Models;
using AndroidX.AppCompat.App;
using AsyncAwaitBestPractices;
using Xamarin.Essentials;
using Google.Android.Material.Button;

namespace Lanmerio.Android.Profile.Orders;

/// <summary>
/// Resolves its OrderDetailsViewModel from the fragment's navigation parameter, so the fragment
/// must be created with an OrderDetailsViewModel.Parameter in its arguments.
/// </summary>
internal class OrderDetailsFragment : BaseToolbarFragment<OrderDetailsViewModel>
{
    /// <summary>
    /// Alpha given to the product rows of canceled or replaced items, and to all of their subviews.
    /// </summary>
    private const float TranslucentViewAlpha = 0.7f;

    /// <summary>
    /// Creates the dialog and slider fragments, so they are built the same way as the rest of the
    /// app's fragments.
    /// </summary>
    private readonly FragmentFactory _fragmentFactory;

    /// <summary>
    /// Kept in fields because SetUIFields and the bindings set their visibility after OnViewCreated
    /// has returned.
    /// </summary>
    private View _selfPickupPointView;
    private View _readyToReceiveLayout;

    /// <summary>
    /// Set up again whenever NeedShowSelfPickupPoint changes, using the current PickupPointImages.
    /// </summary>
    private OneTwoImages _oneTwoImages = new();

    /// <summary>
    /// The click binding on the map image from the last load. It is kept so the next load can
    /// dispose it before adding a new one.
    /// </summary>
    private EBinding _mapBinding;

    /// <summary>
    /// The base class gets a factory, not a view model: it reads the Parameter from the fragment
    /// through RequireNavParam and passes it to the injected constructor delegate.
    /// </summary>
    public OrderDetailsFragment(FragmentFactory fragmentFactory, Func<OrderDetailsViewModel.Parameter, OrderDetailsViewModel> newViewModel) : base(thisFragment => newViewModel(thisFragment.RequireNavParam<OrderDetailsViewModel.Parameter>()))
    {
        _fragmentFactory = fragmentFactory;
    }

    protected override int LayoutId => Resource.Layout.fragment_order_details;

    protected override bool HasNavigationButton() => true;

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        _selfPickupPointView = view.FindViewById<View>(Resource.Id.SelfPickupPointLayout);

        // Exactly one of these three layouts is shown at a time, driven by ViewModel.State through
        // the VisibilitySwitch below.
        var contentLinearLayout = view.FindViewById(Resource.Id.ContentLinearLayout);
        var loadingLayout = view.FindViewById(Resource.Id.LoadingLayout);

        var errorLayout = view.FindViewById(Resource.Id.ErrorLayout);

        var selfPickupPointTitleTextView = view.FindViewById<TextView>(Resource.Id.SelfPickupPointTitleTextView)!;
        selfPickupPointTitleTextView.Text = ViewModel.SelfPickupPointTitle;

        var readyToReceiveButton = view.FindViewById<Button>(Resource.Id.ReadyButton)!;
        _readyToReceiveLayout = view.FindViewById(Resource.Id.ReadyToReceiveLayout)!;

        var errorMessageTextView = errorLayout.FindViewById<TextView>(Resource.Id.ErrorMessageText)!;
        var errorHintTextView = errorLayout.FindViewById<TextView>(Resource.Id.ErrorHintText);
        var reloadButton = errorLayout.FindViewById<Button>(Resource.Id.ReloadButton)!;
        var callButton = errorLayout.RequireView<Button>(Resource.Id.CallButton);
        reloadButton.Text = ViewModel.ErrorButtonText;

        var repeatButton = view.FindViewById<Button>(Resource.Id.RepeatOrderButton)!;
        repeatButton.Text = ViewModel.RepeatButtonText;
        var cancelButton = view.FindViewById<Button>(Resource.Id.CancelOrderButton)!;
        cancelButton.Text = ViewModel.CancelButtonText;

        var payButton = view.FindViewById<MaterialButton>(Resource.Id.PayButton)!;
        payButton.Text = ViewModel.PayButtonText;

        var pointsPaymentLayout = view.FindViewById<ViewGroup>(Resource.Id.PointsPaymentLayout)!;
        var pointsPaymentTitle = view.FindViewById<TextView>(Resource.Id.PointsPaymentTitle)!;
        var pointsPaymentValue = view.FindViewById<TextView>(Resource.Id.PointsPaymentValue)!;
        pointsPaymentTitle.Text = ViewModel.PointsPaymentTitle;

        // The image views must be resolved before the NeedShowSelfPickupPoint subscription calls
        // Setup on them.
        _oneTwoImages.FindAllViewsById(view);

        // Each change of NeedShowSelfPickupPoint rebuilds the pickup-point thumbnails from the
        // current image list.
        ViewModel.OnPropertyChanges(x => x.NeedShowSelfPickupPoint).SafeSubscribe(_ =>
        {
            // The callback gets the tapped image index i. The slider then receives every
            // pickup-point image and opens at i, so tapping the second thumbnail starts the slider
            // at index 1.
            _oneTwoImages.Setup(ViewModel.PickupPointImages.ToArray(), ViewLifecycleOwner, i =>
            {

                var fragment = _fragmentFactory.Instantiate<ZoomableImageSliderFragment>();
                fragment.ImageItemViewModels.AddRange(ViewModel.PickupPointImages.Select(x => new ImageItemViewModel(x)));
                fragment.CurrentIndex = i;
                fragment.Show(ChildFragmentManager, null);
            });
        }, ViewLifecycleOwner);

        // Subscriptions and the product list are set up before the bindings, so the load handlers
        // exist before the state can leave Loading.
        ConfigureReactive(view);
        ConfigureProductsRecycler(view);

        // Starts in Loading. Each VisualState maps to one layout, and SwitchState shows only the
        // layout for the current state.
        var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<OrderDetailsViewModel.VisualState>(OrderDetailsViewModel.VisualState.Loading)
        {
            {OrderDetailsViewModel.VisualState.Normal, contentLinearLayout},
            {OrderDetailsViewModel.VisualState.Loading, loadingLayout},
            {OrderDetailsViewModel.VisualState.Error, errorLayout}
        };

        var eBinding = new EBinding();

        // Each expression in the form view == ViewModel is a one-way binding: it keeps the left
        // side in step with the view-model value. Visibility enums are cast to int so they can be
        // compared.
        eBinding.Add(() => (int) pointsPaymentLayout.Visibility == (int) ViewModel.PointsPaymentVisible.BoolToVisible());
        eBinding.Add(() => pointsPaymentValue.Text == ViewModel.PointsPaymentValue);
        eBinding.Add(() => (int) cancelButton.Visibility == (int) ViewModel.IsCancelButtonVisible.BoolToVisible());
        eBinding.Add(() => readyToReceiveButton.Text == ViewModel.ReadyToReceiveButtonText);
        eBinding.Add(() => (int) payButton.Visibility == (int) ViewModel.PaymentAvailable.BoolToVisible());
        // Pay and repeat are shown as opposites. When PaymentAvailable is true, Pay is visible and
        // Repeat is hidden; when it is false, only Repeat shows.
        eBinding.Add(() => (int) repeatButton.Visibility == (int) (!ViewModel.PaymentAvailable).BoolToVisible());
        eBinding.Add(readyToReceiveButton, "Click", ViewModel.TapOnReadyButton);
        eBinding.Add(() => errorMessageTextView.Text == ViewModel.ErrorMessage);
        eBinding.Add(() => errorHintTextView.Text == ViewModel.ErrorHint);
        // Async view-model actions are started with SafeFireAndForget, so the click handler
        // returns at once and does not await the task.
        eBinding.Add(reloadButton, "Click", () => ViewModel.LoadOrder().SafeFireAndForget());
        eBinding.Add(callButton, "Click", () => Show<LoyaltyCardPdf417PortraitFragment>());
        eBinding.Add(repeatButton, "Click", () => ViewModel.RepeatOrder().SafeFireAndForget());
        eBinding.Add(cancelButton, "Click", () => ViewModel.CancelOrder().SafeFireAndForget());
        eBinding.Add(payButton, "Click", () => ViewModel.PayCommand.Trigger());
        eBinding.Add(() => visibilitySwitch.SwitchState(ViewModel.State));
        // The self-pickup block follows NeedShowSelfPickupPoint. SetUIDelivery sets the visibility
        // of the separate pickup and delivery blocks.
        eBinding.Add(() => (int) _selfPickupPointView.Visibility == (int) ViewModel.NeedShowSelfPickupPoint.BoolToVisible());
        // Every binding above is disposed together when the view lifecycle ends.
        eBinding.AutoDispose(ViewLifecycleOwner);
    }

    /// <summary>
    /// Connects the view-model streams to view updates and navigation. Each subscription is tied to
    /// ViewLifecycleOwner, so it is bound to the current view.
    /// </summary>
    private void ConfigureReactive(View view)
    {
        // Runs after each load, including reloads. It refills the views that are not bound,
        // rebinds the header and returns the scroll to the top.
        ViewModel.OnLoadOrderCommand.SafeSubscribe(_ =>
        {
            SetUIFields(view);
            ConfigureHeader(view);
            SetUIDelivery(view);
            ConfigureScroll(view);
        }, ViewLifecycleOwner);

        ViewModel.NavigateToProductCommand.SafeSubscribe(NavigateToProduct, ViewLifecycleOwner);

        ViewModel.OnOpenCart.SafeSubscribe(_ => NavigateToTab(Resource.Id.cart_graph), ViewLifecycleOwner);

        // Opening the arrival dialog goes through PerformDebouncingTask. The empty Subscribe
        // starts the Rx chain, which would otherwise not run.
        ViewModel.OpenIsArrivedDialogCommand
            .PerformDebouncingTask(OpenIsArrivedDialog)
            .Subscribe()
            .AutoDisposeOnDestroy(ViewLifecycleOwner);

        ViewModel.OpenGetOrderDialog.SafeSubscribe(OpenIssuingZonePopup, ViewLifecycleOwner);
        ViewModel.OpenPaymentCommand.SafeSubscribe(OpenPayment, ViewLifecycleOwner);
    }

    /// <summary>
    /// Needs a loaded HeaderViewModel and throws NullReferenceException if none is set. That is why
    /// it is called only from the load handler.
    /// </summary>
    private void ConfigureHeader(View view)
    {
        var headerLayout = view.RequireView<OrdersItemHeaderLayout>(Resource.Id.ItemView);
        headerLayout.Bind(ViewModel.HeaderViewModel ?? throw new NullReferenceException(nameof(ViewModel.HeaderViewModel)));
    }

    /// <summary>
    /// Jumps the content back to the top, so a reloaded order is not shown scrolled partway down.
    /// </summary>
    private void ConfigureScroll(View view)
    {
        var scrollView = view.FindViewById<NestedScrollView>(Resource.Id.NestedScrollView);
        scrollView.FullScroll((int)FocusSearchDirection.Up);
    }

    /// <summary>
    /// Copies the loaded order's labels and values into the views once per load. These are plain
    /// assignments, so they change only on the next load.
    /// </summary>
    private void SetUIFields(View view)
    {
        var paymentTypeLabel = view.FindViewById<TextView>(Resource.Id.PaymentTypeView);
        var paymentType = view.FindViewById<TextView>(Resource.Id.PaymentTypeValueView);
        var generalDataTitle = view.FindViewById<TextView>(Resource.Id.GeneralDataLabel);
        var blockTitleTextView = view.FindViewById<TextView>(Resource.Id.LanmerioDriveOrderDetailsComponent_blockTitleTextView);
        var recepientTextView = view.FindViewById<TextView>(Resource.Id.LanmerioDriveRecipientTextView);
        var recepientValueTextView = view.FindViewById<TextView>(Resource.Id.LanmerioDriveRecipientValueTextView);
        var orderDetailsMapView = view.FindViewById<TextView>(Resource.Id.LanmerioDriveOrderDetailsMapTextView);
        var recipientLayout = view.FindViewById<LinearLayout>(Resource.Id.LanmerioDriveRecipientView);
        var mapSubtitle = view.FindViewById<ImageView>(Resource.Id.LanmerioDriveMapSubtitle);
        var weightView = view.FindViewById<TextView>(Resource.Id.WeightView);
        var weightValueView = view.FindViewById<TextView>(Resource.Id.WeightValueView);
        var qtyPriceSumView = view.FindViewById<TextView>(Resource.Id.QtyPriceSumView);
        var qtyPriceSumValueView = view.FindViewById<TextView>(Resource.Id.QtyPriceSumValueView);
        var deliveryPriceView = view.FindViewById<TextView>(Resource.Id.DeliveryPriceView);
        var deliveryPriceValueView = view.FindViewById<TextView>(Resource.Id.DeliveryPriceValueView);
        var generalPriceLabel = view.FindViewById<TextView>(Resource.Id.GeneralPriceLabel);
        var generalPriceTextView = view.FindViewById<TextView>(Resource.Id.GeneralPriceValueView);
        var orderQtyLabel = view.FindViewById<TextView>(Resource.Id.OrderQtyLabel);
        var orderQtyTextView = view.FindViewById<TextView>(Resource.Id.OrderQtyValueView);

        var shopImage = view.FindViewById<ImageView>(Resource.Id.LanmerioDriveMapView);
        var descriptionView = view.FindViewById<TextView>(Resource.Id.LanmerioDriveMapDescriptionTextView);

        blockTitleTextView.Text = ViewModel.LanmerioDriveBlockTitle;
        recepientTextView.Text = ViewModel.LanmerioDriveRecipientBlockTitle;
        orderDetailsMapView.Text = ViewModel.LanmerioDriveMapBlockTitle;
        recepientValueTextView.Text = ViewModel.UserName;
        // The recipient row is shown only for orders the view model flags as drive orders.
        recipientLayout.Visibility = ViewModel.IsLanmerioDriveOrder.BoolToVisible();

        paymentTypeLabel.Text = ViewModel.PaymentTypeLabel;
        paymentType.Text = ViewModel.PaymentTypeText;
        generalDataTitle.Text = ViewModel.GeneralLabel;
        weightView.Text = ViewModel.WeightLabel;
        weightValueView.Text = ViewModel.WeightText;
        qtyPriceSumView.Text = ViewModel.QtyPriceSumLabel;
        qtyPriceSumValueView.Text = ViewModel.QtyPriceSumText;
        deliveryPriceView.Text = ViewModel.DeliveryPriceTitle;
        deliveryPriceValueView.Text = ViewModel.DeliveryPriceText;
        generalPriceLabel.Text = ViewModel.GeneralPriceLabel;
        generalPriceTextView.Text = ViewModel.GeneralPriceText;
        orderQtyLabel.Text = ViewModel.OrderQtyLabel;
        orderQtyTextView.Text = ViewModel.OrderQtyText;

        _readyToReceiveLayout.Visibility = ViewModel.IsReadyToReceive.BoolToVisible();

        // One ShopImage URL feeds both image views. Only mapSubtitle gets a click, which opens the
        // full-size preview titled with the map block title. Without a URL, both views are hidden.
        if (!string.IsNullOrEmpty(ViewModel.ShopImage))
        {
            shopImage.FromUrl(ViewModel.ShopImage);
            mapSubtitle.FromUrl(ViewModel.ShopImage);
            // A new binding is made on every load; the previous one is disposed first, so repeated
            // reloads keep a single click handler on the view.
            _mapBinding?.Dispose();
            // Tied to the view lifecycle as well, so the last binding is also disposed when the
            // view is destroyed.
            var mapBinding = new EBinding();
            _mapBinding = mapBinding;
            mapBinding.Add(mapSubtitle, "Click", () => NavigateToMap(ViewModel.LanmerioDriveMapBlockTitle, ViewModel.ShopImage));
            mapBinding.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
        else
        {
            shopImage.Visibility = ViewStates.Gone;
            mapSubtitle.Visibility = ViewStates.Gone;
        }

        // An empty or null description hides its view, so it takes no space.
        if (!string.IsNullOrEmpty(ViewModel.Description))
        {
            descriptionView.Text = ViewModel.Description;
        }
        else
        {
            descriptionView.Visibility = ViewStates.Gone;
        }
    }

    /// <summary>
    /// Fills in the delivery date, then reveals either the self-pickup block or the delivery block,
    /// never both.
    /// </summary>
    private void SetUIDelivery(View view)
    {
        var deliveryDateLabel = view.FindViewById<TextView>(Resource.Id.DeliveryDateLabel);
        var deliveryDateTextView = view.FindViewById<TextView>(Resource.Id.DeliveryDateValueView);
        deliveryDateLabel.Text = ViewModel.DeliveryDateLabel;
        deliveryDateTextView.Text = ViewModel.DeliveryDateText;
        if (ViewModel.IsPickupOrder)
        {
            var selfPickupTextView = view.FindViewById<LinearLayout>(Resource.Id.SelfPickupView);
            var deliveryMethodOrderDetailsComponent = view.FindViewById<TextView>(Resource.Id.DeliveryMethodOrderDetailsComponent);
            var addressTextView = view.FindViewById<TextView>(Resource.Id.AddressValueTextView);
            var shopNameTextView = view.FindViewById<TextView>(Resource.Id.ShopNameValueTextView);

            selfPickupTextView.Visibility = ViewStates.Visible;
            deliveryMethodOrderDetailsComponent.Text = ViewModel.DeliveryMethodLabel;
            addressTextView.Text = ViewModel.ShopAddressText;
            shopNameTextView.Text = ViewModel.ShopNameText;
        }
        else
        {
            var deliveryView = view.FindViewById<LinearLayout>(Resource.Id.DeliveryView);
            var deliveryLabel = view.FindViewById<TextView>(Resource.Id.DeliveryLabel);
            var deliveryAddressTextView = view.FindViewById<TextView>(Resource.Id.DeliveryAddressText);

            deliveryView.Visibility = ViewStates.Visible;
            deliveryLabel.Text = ViewModel.DeliveryMethodLabel;
            // Drive orders show the car pickup address in the delivery block; other orders show
            // the delivery address.
            deliveryAddressTextView.Text = ViewModel.IsLanmerioDriveOrder ? ViewModel.CarPickupAddress : ViewModel.DeliveryAddressText;
        }
    }

    /// <summary>
    /// Lists the order's products from ViewModel.Products and draws a divider between rows that
    /// depends on each product.
    /// </summary>
    private void ConfigureProductsRecycler(View view)
    {
        var productsRecycler = view.FindViewById<RecyclerView>(Resource.Id.ProductsRecycler);
        var adapter = new ObservableRecyclerAdapter<OrderDetailProductItemViewModel, CachingViewHolder>
        {
            CellLayoutId = Resource.Layout.cell_order_detail_product,
            DataSource = ViewModel.Products,
            BindViewHolderDelegate = OnBindProduct,
            ClickCallback = OnProductClick
        };
        productsRecycler.SetAdapter(adapter);

        var defaultDividerDrawable = ResourcesCompat.GetDrawable(Activity.Resources, Resource.Drawable.drawable_styled_divider, Activity.Theme);
        var replacedProductDividerView = LayoutInflater.From(view.Context)?.Inflate(Resource.Layout.cell_order_replaced_product_separator, productsRecycler, false);
        // The divider for a position is chosen from the product at that index in
        // ViewModel.Products. If Products[2].IsReplaced is true, row 2 gets the inflated
        // replaced-product separator view; otherwise it gets the default drawable.
        var dividerItemDecoration = new FlexibleDividerItemDecoration(position => ViewModel.Products[position].IsReplaced ? ImTools.Union<ImTools.Unit, Drawable, View>.Of(replacedProductDividerView) : ImTools.Union<ImTools.Unit, Drawable, View>.Of(defaultDividerDrawable), true);
        productsRecycler.AddItemDecoration(dividerItemDecoration);
    }

    /// <summary>
    /// Passes the tapped product's view model to the view model and ignores the holder and
    /// position.
    /// </summary>
    private void OnProductClick(CachingViewHolder vh, OrderDetailProductItemViewModel vm, int position)
    {
        ViewModel.OnClick(vm);
    }

    /// <summary>
    /// Binds one product row, including a nested list of its selected modifications. A new
    /// modifications adapter and layout manager are set on every bind.
    /// </summary>
    private void OnBindProduct(CachingViewHolder viewHolder, OrderDetailProductItemViewModel item, int position, CompositeDisposable disposable)
    {
        var productImageView = viewHolder.FindCachedView<ImageView>(Resource.Id.ProductImageView);
        var productNameTextView = viewHolder.FindCachedView<TextView>(Resource.Id.ProductNameTextView);
        var productPriceTextView = viewHolder.FindCachedView<TextView>(Resource.Id.ProductPriceTextView);
        var productPricePerItemTextView = viewHolder.FindCachedView<TextView>(Resource.Id.ProductPricePerItemTextView);
        var productQtyTextView = viewHolder.FindCachedView<TextView>(Resource.Id.ProductQtyTextView);
        var modificationList = viewHolder.FindCachedView<RecyclerView>(Resource.Id.ModificationList);
        var modificationListAdapter = new ObservableRecyclerAdapter<ListItemModificationValueViewModel, CachingViewHolder>
        {
            CellLayoutId = Resource.Layout.cell_order_cart_modification,
            DataSource = item.SelectedModifications,
            BindViewHolderDelegate = OnBindModification
        };

        // Holders are recycled, so the alpha and quantity background left by a canceled or
        // replaced item are reset first. Without this, a normal product could show up faded or
        // with the forbidden icon.
        PrepareForReuse(viewHolder.ItemView, productQtyTextView);

        modificationList.SetLayoutManager(new LinearLayoutManager(Activity));
        modificationList.SetAdapter(modificationListAdapter);

        if (!string.IsNullOrEmpty(item.ImagePath))
        {
            productImageView.FromUrl(item.ImagePath);
        }

        productNameTextView.Text = item.NameText;
        productPriceTextView.Text = item.PriceText;
        productPricePerItemTextView.Text = item.PricePerItemText;
        // QtyText is parsed as HTML in legacy mode, so any markup in it shows as styled text.
        productQtyTextView.TextFormatted = AndroidX.Core.Text.HtmlCompat.FromHtml(item.QtyText, AndroidX.Core.Text.HtmlCompat.FromHtmlModeLegacy)!;

        // Canceled items are faded and lose their quantity text. Replaced items are only faded.
        if (item.IsCanceled)
        {
            SetViewCanceled(viewHolder.ItemView, productQtyTextView);
        }

        if (item.IsReplaced)
        {
            SetViewTranslucent(viewHolder.ItemView);
        }
    }

    /// <summary>
    /// Fades the whole row and swaps the quantity text for the forbidden icon drawn as the view's
    /// background.
    /// </summary>
    private static void SetViewCanceled(View view, TextView viewForForbiddenIcon)
    {
        void ReplaceTextWithForbiddenIcon(TextView textView)
        {
            textView.Text = string.Empty;
            textView.Background = textView.Context?.GetDrawable(Resource.Drawable.md_ic_forbidden_sm)!;
        }

        SetViewTranslucent(view);
        ReplaceTextWithForbiddenIcon(viewForForbiddenIcon);
    }

    /// <summary>
    /// Undoes both changes SetViewCanceled can make: full opacity on the row and its subviews, and
    /// no background on the quantity view.
    /// </summary>
    private static void PrepareForReuse(View view, TextView qtyTextView)
    {
        SetAlphaForViewAndSubviews(view, 1.0f);
        qtyTextView.Background = null;
    }

    private static void SetViewTranslucent(View view)
    {
        SetAlphaForViewAndSubviews(view, TranslucentViewAlpha);
    }

    /// <summary>
    /// Sets alpha on the view and recursively on every descendant, walking each ViewGroup's
    /// children by index.
    /// </summary>
    private static void SetAlphaForViewAndSubviews(View view, float alpha)
    {
        view.Alpha = alpha;
        if (view is ViewGroup viewGroup)
        {
            for (var i = 0; i < viewGroup.ChildCount; i++)
            {
                var childView = viewGroup.GetChildAt(i);
                SetAlphaForViewAndSubviews(childView!, alpha);
            }
        }
    }

    /// <summary>
    /// Shows one modification as a name and a value.
    /// </summary>
    private void OnBindModification(CachingViewHolder vh, ListItemModificationValueViewModel vm, int pos, CompositeDisposable disposable)
    {
        var keyTextView = vh.FindCachedView<TextView>(Resource.Id.ModificationNameText);
        var valueTextView = vh.FindCachedView<TextView>(Resource.Id.ModificationValueText);

        keyTextView.Text = vm.Name;
        valueTextView.Text = vm.Value;
    }

    /// <summary>
    /// Hides this fragment and adds the image preview in the same transaction on the back stack, so
    /// Back removes the preview and shows this fragment again.
    /// </summary>
    private void NavigateToMap(string title, string url)
    {
        ParentFragmentManager
            .BeginTransaction()
            .Hide(this)
            .Add<ImagePreviewFragment>(this, new ImagePreviewViewModel.Parameter(title, url).ToNavBundle())
            .AddToBackStack(null)
            .Commit();
    }

    /// <summary>
    /// Opens product details the same way as the map preview: hidden behind it and restored on
    /// Back.
    /// </summary>
    private void NavigateToProduct(ProductDetailsViewModel.Parameter parameter)
    {
        ParentFragmentManager
            .BeginTransaction()
            .Hide(this)
            .Add<ProductDetailsFragment>(this, parameter.ToNavBundle())
            .AddToBackStack(null)
            .Commit();
    }

    /// <summary>
    /// Switches the bottom-navigation tab by selecting its item id. If the activity has no such
    /// view, it does nothing.
    /// </summary>
    private void NavigateToTab(int resourceId)
    {
        var navMenu = Activity.FindViewById<Google.Android.Material.BottomNavigation.BottomNavigationView>(Resource.Id.bottomNavigation);

        if (navMenu == null)
        {
            return;
        }

        navMenu.SelectedItemId = resourceId;
    }

    /// <summary>
    /// The popup is shown on the current activity's support fragment manager and only when that
    /// activity is an AppCompatActivity; otherwise nothing opens.
    /// </summary>
    private void OpenIssuingZonePopup(IssuingAreaViewModel.Parameter parameter)
    {
        if (Xamarin.Essentials.Platform.CurrentActivity is AppCompatActivity appCompatActivity)
        {
            var fragment = _fragmentFactory.Instantiate<IssuingAreaPopupFragment>();
            fragment.Arguments = parameter.ToNavBundle();
            fragment.Show(appCompatActivity.SupportFragmentManager, null);

            // If this fragment is the only back-stack entry, there is nothing to pop back to, so
            // the orders list is added on top. Otherwise the back stack is popped.
            fragment.NavigateToOrders = () =>
            {
                if (ParentFragmentManager.BackStackEntryCount == 1)
                {
                    OpenOrders(Unit.Default);
                }
                else
                {
                    ParentFragmentManager.PopBackStack();
                }
            };
        }
    }

    private void OpenOrders(Unit _)
    {
        ParentFragmentManager.BeginTransaction()
            .Hide(this)
            .Add<OrdersFragment>(this)
            .AddToBackStack(null)
            .Commit();
    }

    /// <summary>
    /// Waits for the user's answer. Agree also shows the AlreadyBringingPopupFragment. The order is
    /// reloaded whatever the answer, including Cancel.
    /// </summary>
    private async Task OpenIsArrivedDialog(AskIsPersonArrivedViewModel.Parameter parameter)
    {
        var state = await ShowAutoDialog(parameter);
        if (state == AgreeState.Agree)
        {
            if (Xamarin.Essentials.Platform.CurrentActivity is AppCompatActivity appCompatActivity)
            {
                var fragment = _fragmentFactory.Instantiate<AlreadyBringingPopupFragment>();
                fragment.Show(appCompatActivity.SupportFragmentManager, null);
            }
        }

        ViewModel.ReloadOrder();
    }

    /// <summary>
    /// Returns the dialog's result task. Without an AppCompatActivity it returns Cancel at once, so
    /// the caller skips the follow-up popup but still reloads.
    /// </summary>
    private Task<AgreeState> ShowAutoDialog(AskIsPersonArrivedViewModel.Parameter parameter)
    {
        if (Xamarin.Essentials.Platform.CurrentActivity is AppCompatActivity appCompatActivity)
        {
            var fragment = _fragmentFactory.Instantiate<AskIsPersonArrivedFragment>();
            fragment.Arguments = parameter.ToNavBundle();
            fragment.Show(appCompatActivity.SupportFragmentManager, null);
            return fragment.Execute();
        }
        return Task.FromResult(AgreeState.Cancel);
    }

    /// <summary>
    /// Opens the checkout web view over this fragment. AddToBackStack applies to the whole
    /// transaction, so calling it before Hide still lets Back return here.
    /// </summary>
    private void OpenPayment(CheckoutWebViewModel.Parameter parameter)
    {
        ParentFragmentManager
            .BeginTransaction()
            .AddToBackStack(null)
            .Hide(this)
            .Add<CheckoutWebViewFragment>(this, parameter.ToNavBundle())
            .Commit();
    }
}
