/*
 * Shows a category's promotional banners as a swipeable pager with a page indicator, plus a title,
 * description and underlined link taken from the first banner. The constructor inflates the layout
 * and sets up the pager once. After that, SyncBanners is called with each new banner list: it
 * fills the adapter, resets the page and the indicator, and rebinds the link click. A link click
 * hands the first banner of the latest list to the callback given at construction, while each
 * pager cell only loads its banner image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Lifecycle;
using AndroidX.ViewPager.Widget;
using AndroidX.ViewPager2.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.AdminTool;
using Google.Android.Material.Card;
using Me.Relex.CircleIndicatorLib;

namespace Lanmerio.Android.Promotions
{
    public class BannersInCategory : FrameLayout
    {
        /// <summary>
        /// Receives the banner that a link click refers to; it is set once in the constructor and
        /// used by every later binding.
        /// </summary>
        private readonly Action<SalesAndNewsItemViewModel> _bannerClick;
        private SliderView? _sliderView;
        private TextView? _salesAndNewsTitle;
        private TextView? _salesAndNewsDescription;
        private TextView? _salesAndNewsLinkTextView;
        private EBind.EBinding? _linkClickBinding;

        public BannersInCategory(Context context, Action<SalesAndNewsItemViewModel> bannerClick) : base(context)
        {
            _bannerClick = bannerClick;
            Initialize(context);
        }

        private void Initialize(Context context, IAttributeSet? attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            // Lets child views draw beyond this layout's bounds and padding instead of being
            // clipped.
            SetClipChildren(false);
            SetClipToPadding(false);
            // Inflating with this as the root attaches the layout's views directly inside this
            // FrameLayout, and the lookups below then fetch them by id.
            var root = View.Inflate(context, Resource.Layout.view_banners_in_category, this)!;
            _sliderView = root.RequireView<SliderView>(Resource.Id.sliderView);
            _salesAndNewsTitle = root.RequireView<TextView>(Resource.Id.salesAndNewsTitle);
            _salesAndNewsDescription = root.RequireView<TextView>(Resource.Id.salesAndNewsDescription);
            _salesAndNewsLinkTextView = root.RequireView<TextView>(Resource.Id.salesAndNewsLinkTextView);
            // Runs once from the constructor, so the adapter and the page-change callback exist
            // before any SyncBanners call casts and fills that adapter.
            SetupBannerPager(_sliderView);
        }



        private void SetupBannerPager(SliderView slider)
        {
            
            var bannerPager = slider.ViewPager;
            slider.RequestLayout();
            
            // The pager works in adapter positions, while the indicator needs data indexes, so
            // later code goes through this adapter's RealPosition and FirstItemAdapterPosition to
            // convert between them.
            var salesAndNewsBannerAdapter = new EndlessRecyclerAdapter<SalesAndNewsItemViewModel>
            {
                CellLayoutId = Resource.Layout.cell_promotional_banner,
                BindViewHolderDelegate = OnBindBanner,
                MinItemsForEndless = 3,
            };

            // Keeps two pages on each side of the current one laid out, and the transformer puts a
            // 20 dp gap between pages.
            bannerPager.OffscreenPageLimit = 2;
            bannerPager.SetPageTransformer(new MarginPageTransformer(Converter.DpToPx(20)));
            bannerPager.Adapter = salesAndNewsBannerAdapter;
            // Only the middle handler is supplied: it maps each reported pager position to a data
            // index through RealPosition and moves the indicator to that index.
            bannerPager.RegisterOnPageChangeCallback(new ViewPager2OnPageChangeCallback(null, (position, positionOffset, _) =>
            {
                var realPosition = salesAndNewsBannerAdapter.RealPosition(position);
                slider.Indicator.AnimatePageSelected(realPosition);
            }, null) );
        }

        private void OnBindBanner(CachingViewHolder holder, SalesAndNewsItemViewModel model, int position, CompositeDisposable disposable)
        {
            // Cells bind nothing but the banner image, and RequireCachedView reuses the view the
            // holder already looked up.
            var banner = holder.RequireCachedView<ImageView>(Resource.Id.bannerImageView);
            banner.FromUrl(model.ImageUrl);
        }

        public void SyncBanners(IReadOnlyList<SalesAndNewsItemViewModel> newBanners, ILifecycleOwner lifecycleOwner)
        {
            if (_sliderView == null)
                return;
            
            // For example, a list of 1 banner shows the slider with the indicator hidden, while 3
            // banners also show a 3-dot indicator starting at the first dot.
            var hasBanners = newBanners.Count > 0;
            var multipleBanners = newBanners.Count > 1;

            _sliderView.Visibility = hasBanners.BoolToVisible();

            // An empty list hides the slider and stops here, leaving the text views, the link
            // binding and the adapter data from the previous sync as they were.
            if (!hasBanners)
                return;

            // Title, description and link text come only from the first banner, and each view is
            // filled and shown only when its value is not blank.
            if (!string.IsNullOrWhiteSpace(newBanners[0].Name))
            {
                _salesAndNewsTitle!.SetText(newBanners[0].Name, TextView.BufferType.Normal);
                _salesAndNewsTitle.Visibility = ViewStates.Visible;
            }

            if (!string.IsNullOrWhiteSpace(newBanners[0].Description))
            {
                _salesAndNewsDescription!.SetText(newBanners[0].Description, TextView.BufferType.Normal); 
                _salesAndNewsDescription.Visibility = ViewStates.Visible;
            }

            if (!string.IsNullOrWhiteSpace(newBanners[0].PromotionLinkText))
            {
                // OR-ing the flag keeps the existing paint flags, so repeated syncs leave the
                // underline unchanged.
                _salesAndNewsLinkTextView!.PaintFlags |= PaintFlags.UnderlineText;
                _salesAndNewsLinkTextView!.SetText(newBanners[0].PromotionLinkText, TextView.BufferType.Normal);
                _salesAndNewsLinkTextView.Visibility = ViewStates.Visible;
            }
            
            // Each sync replaces the previous click binding, so only one handler stays on the
            // link view; the current one is also disposed when the lifecycle owner is destroyed.
            _linkClickBinding?.Dispose();
            var binding = new EBind.EBinding();
            _linkClickBinding = binding;
            binding.Add(_salesAndNewsLinkTextView, nameof(TextView.Click), () =>
            {
                // The lambda captures this call's list, so a click reports the first banner of the
                // most recent sync.
                _bannerClick.Invoke(newBanners[0]);
            });
            binding.AutoDisposeOnDestroy(lifecycleOwner); 
            
            var bannerPager = _sliderView.ViewPager;
            // The cast relies on SetupBannerPager having installed this adapter type.
            var adapter = (EndlessRecyclerAdapter<SalesAndNewsItemViewModel>) _sliderView.ViewPager.Adapter!;
            // ToList builds a new list, so the adapter does not share the caller's list object.
            adapter.DataSource = newBanners.ToList();
            // Jumps without animation to the adapter position of the first banner, so each sync
            // starts on banner one.
            bannerPager.SetCurrentItem(adapter.FirstItemAdapterPosition, false);
            
            _sliderView.TouchListener.SetHeight(ViewGroup.LayoutParams.WrapContent);
            
            var indicator = _sliderView.Indicator;
            indicator.Visibility = multipleBanners.BoolToVisible();
            if (multipleBanners)
            {
                // Builds one dot per banner with the first one selected, matching the page reset
                // above.
                indicator.CreateIndicators(adapter.DataSource!.Count, 0);
            }
        }
    }
}
