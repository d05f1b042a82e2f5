/*
 * Shows a product's photos in a paged, looping carousel with a dot indicator and sales icons. The
 * constructor inflates the layout and finds the child views. Bind must then be called: it builds
 * the pager through SetupBannerPager and streams the view model's ImageUrls into SyncBanners on
 * the main thread. Every subscription and teardown action goes into one CompositeDisposable, which
 * is cleared at each Bind and also handed to the caller's closeDisposables.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Controls.ZoomableImageSlider;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using EBind;
using Me.Relex.CircleIndicatorLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Timers;

namespace Lanmerio.Android.Catalog.ProductDetails;

public sealed class ImagesAndCashbackView : ConstraintLayout
{
    private readonly TouchListenerViewGroup _productImagesTouchIntercept;
    private readonly ViewPager2 _productImages;
    private readonly CircleIndicator _productImagesIndicator;
    private readonly SalesIconsView _salesIconsView;

    /// <summary>
    /// Holds everything created by the latest Bind, so the next Bind can dispose it in one step.
    /// </summary>
    private readonly CompositeDisposable _disposables = new CompositeDisposable();

    public ImagesAndCashbackView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        Inflate(context, Resource.Layout.cell_product_detals_about_images_and_cashback, this);

        _salesIconsView = this.RequireView<SalesIconsView>(Resource.Id.productDetailsSalesIconsView);
        _productImagesTouchIntercept = this.RequireView<TouchListenerViewGroup>(Resource.Id.productImagesTouchIntercept);
        _productImages = this.RequireView<ViewPager2>(Resource.Id.productImages);
        _productImagesIndicator = this.RequireView<CircleIndicator>(Resource.Id.productImagesIndicator);

        _productImagesIndicator.Visibility = ViewStates.Visible;
    }

    public void Bind(ImagesAndCashbackViewModel vm, FragmentManager fragmentManager, FragmentFactory fragmentFactory, ICollection<IDisposable> closeDisposables)
    {
        // Disposes the previous pager setup, subscription and binding before new ones are built
        // for this view model.
        _disposables.Clear();

        var adapter = SetupBannerPager(_productImages, _productImagesTouchIntercept, _productImagesIndicator, vm, fragmentManager, fragmentFactory);
        // StartWith sends the current ImageUrls first, so the pager fills at once and then follows
        // every later change. ObserveOn is needed because SyncBanners touches views.
        vm.OnPropertyChanges(x => x.ImageUrls).StartWith(vm.ImageUrls)
            .ObserveOn(MainThread.Scheduler)
            .Subscribe(newBanners => SyncBanners(newBanners, _productImages, adapter, _productImagesIndicator))
            .AddTo(_disposables);

        new EBinding
        {
            { () => _salesIconsView.Bind(vm.SalesIcons, closeDisposables) }
        }.AddTo(_disposables);

        // The screen's close list gets the same collection, so closing the screen also ends this
        // binding.
        closeDisposables.AddCollection(_disposables);
    }

    private EndlessRecyclerAdapter<string> SetupBannerPager(
        ViewPager2 pager,
        TouchListenerViewGroup pagerTouchInterceptor,
        CircleIndicator bannersIndicator,
        ImagesAndCashbackViewModel vm, 
        FragmentManager fragmentManager, 
        FragmentFactory fragmentFactory)
    {
        // Usable width is the screen width minus the pager's start and end padding. If Resources
        // or DisplayMetrics is null, the ?? throws. Example: a 1080 px screen with 16 px padding
        // on each side gives 1048.
        int widthPixels = Resources?.DisplayMetrics?.WidthPixels - pager.PaddingStart - pager.PaddingEnd ??
                          throw new ArgumentNullException("Resources or DisplayMetrics");
        // Keeps a fixed width-to-height ratio: 1048 / 2.1612904 ≈ 484.9, which the cast below
        // truncates to 484.
        var height = widthPixels / 2.1612904f;
        // Only the interceptor wrapper is resized, and only when it already has layout parameters.
        if (pagerTouchInterceptor.LayoutParameters != null)
            pagerTouchInterceptor.LayoutParameters.Height = (int)height;
        pagerTouchInterceptor.RequestLayout();

        // Each cell is bound through OnBindBanner with vm.ImageUrls, so a tap opens the list the
        // view model holds at that time.
        var adapter = new EndlessRecyclerAdapter<string>
        {
            MinItemsForEndless = 3,
            CellLayoutId = Resource.Layout.cell_product_details_banner,
            BindViewHolderDelegate = (holder, url, position, disposable) => OnBindBanner(holder, url, position, disposable, vm.ImageUrls, fragmentManager, fragmentFactory),
        };

        // Keeps two pages on each side laid out, and puts a 10 dp gap between pages.
        pager.OffscreenPageLimit = 2;
        pager.SetPageTransformer(new MarginPageTransformer(Converter.DpToPx(10f)));
        pager.Adapter = adapter;

        // Advances every 2 seconds and waits 3 seconds after an interruption. It gets touches
        // through the interceptor registered below.
        var autoScroller = new ViewPager2AutoScroller(pager)
        {
            Interval = TimeSpan.FromSeconds(2),
            InterruptedDelay = TimeSpan.FromSeconds(3),
            InitialPosition = () => adapter.FirstItemAdapterPosition,
        };

        pagerTouchInterceptor.AddTouchListener(autoScroller);

        var pageChangeCallback = new ViewPager2OnPageChangeCallback(position =>
        {
            // Maps the adapter position to a photo index, so the dot indicator stays within the
            // real photo count.
            var realPosition = adapter.RealPosition(position);
            bannersIndicator.AnimatePageSelected(realPosition);
        });
        pager.RegisterOnPageChangeCallback(pageChangeCallback);

        // A rebind or the screen's close stops this pager setup, so setups do not pile up.
        Disposable.Create(() =>
        {
            // Undoes the auto-scroller, touch listener and page callback set up above, so a
            // discarded setup stops acting on the pager.
            autoScroller.Stop();
            pagerTouchInterceptor.RemoveTouchListener(autoScroller);
            pager.UnregisterOnPageChangeCallback(pageChangeCallback);
        }).AddTo(_disposables);


        return adapter;
    }

    private static void OnBindBanner(CachingViewHolder holder, string url,
        int position, CompositeDisposable disposable, IEnumerable<string> imageUrls, FragmentManager fragmentManager,
        FragmentFactory fragmentFactory)
    {
        ImageView productImage = holder.RequireCachedView<ImageView>(Resource.Id.productImage);

        new EBinding
        {
            { productImage, nameof(productImage.Click), () =>
                {
                    // Each tap builds a new slider, filled with all image URLs.
                    var dialog = fragmentFactory.Instantiate<ZoomableImageSliderFragment>();
                    dialog.ImageItemViewModels.AddRange(imageUrls.Select(x => new ImageItemViewModel(x)));
                    // The position arrives already mapped to an index within the photo list.
                    dialog.CurrentIndex = position;
                    dialog.Show(fragmentManager, null);
                }
            },
        }.AddTo(disposable);

        // Starts loading the photo after the click binding is in place.
        productImage.FromUrl(url);
    }

    private static void SyncBanners(IEnumerable<string> newBanners,
        ViewPager2 pager,
        EndlessRecyclerAdapter<string> adapter,
        CircleIndicator indicator)
    {
        // ToList stores a snapshot, so later changes to the source sequence do not reach the
        // adapter.
        adapter.DataSource = newBanners.ToList();

        // Jumps without animation to the adapter's first item position, so every new list starts
        // at its first photo.
        pager.SetCurrentItem(adapter.FirstItemAdapterPosition, false);
        // With one photo or none, no dots are created. Otherwise the dots start with the first one
        // selected.
        if (adapter.DataSource.Count > 1)
            indicator.CreateIndicators(adapter.DataSource.Count, 0);
    }
}
