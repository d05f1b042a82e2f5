/*
 * Shows a product's description and its characteristics under two tabs, with only one of the two
 * visible at a time. The constructor inflates the layout, finds the tab bar, the description label
 * and the list, and then sets up the list adapter and the tab listener. Selecting a tab switches
 * visibility: the first tab shows the HTML-rendered description, and any other tab shows the
 * characteristics list. Bind connects the tab titles, the adapter's data source and the
 * description text to a DescriptionAndCharacteristicsViewModel, and its disposables are shared
 * with the caller's cleanup collection.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Text;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using Lanmerio.Common.Extensions;
using EBind;
using Google.Android.Material.Tabs;
using TabLayout = Google.Android.Material.Tabs.TabLayout;
using TextView = Android.Widget.TextView;

namespace Lanmerio.Android.Catalog.ProductDetails
{
    public sealed class DescriptionAndCharacteristicsView : LinearLayout, TabLayout.IOnTabSelectedListener
    {
        /// <summary>
        /// Given in dp and converted to pixels when the first tab's end margin is set.
        /// </summary>
        private const float FirstInfoTabEndMargin = 12;

        private readonly ObservableRecyclerAdapter<CharacteristicItemViewModel, CachingViewHolder> _characteristicsAdapter;

        private readonly TabLayout _infoTabs;
        private readonly TextView _descriptionLabel;
        private readonly RecyclerView _characteristicList;

        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        public DescriptionAndCharacteristicsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Inflate(context, Resource.Layout.catalog_cell_goods_details_description_and_characteristics, this);

            Orientation = Orientation.Vertical;

            _infoTabs = this.RequireView<TabLayout>(Resource.Id.descriptionCharacteristicTabs);
            _descriptionLabel = this.RequireView<TextView>(Resource.Id.labelDescription);
            _characteristicList = this.RequireView<RecyclerView>(Resource.Id.descriptionCharacteristicList);

            // The adapter field is readonly, so it can only be assigned during construction.
            // Passing it as an out argument lets the helper create it. This call must come after
            // the lookups above, because SetupView uses _characteristicList and _infoTabs.
            SetupView(out _characteristicsAdapter);
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // Position 0 is the description tab, so exactly one of the two views is shown for any
            // selected tab.
            _descriptionLabel.SetVisibility(tab.Position == 0);
            _characteristicList.SetVisibility(tab.Position != 0);
        }

        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }

        private void SetupView(out ObservableRecyclerAdapter<CharacteristicItemViewModel, CachingViewHolder> characteristicsAdapter)
        {
            characteristicsAdapter = new ObservableRecyclerAdapter<CharacteristicItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.product_details_characteristic_cell,
                BindViewHolderDelegate = OnBindCharacteristic
            };

            // The adapter builds each row from the characteristic cell layout and fills it through
            // OnBindCharacteristic.
            _characteristicList.SetAdapter(characteristicsAdapter);
            _characteristicList.SetLayoutManager(new LinearLayoutManager(Context));

            // Registering this view as listener routes tab changes to OnTabSelected. The reselect
            // and unselect callbacks intentionally do nothing.
            _infoTabs.AddOnTabSelectedListener(this);

            ConfigureInfoTabsLayout(_infoTabs);
        }

        private static void OnBindCharacteristic(CachingViewHolder holder, CharacteristicItemViewModel model, int position,
                                                 CompositeDisposable disposable)
        {
            var titleLabel = holder.RequireCachedView<TextView>(Resource.Id.characteristicTitle);
            var valueLabel = holder.RequireCachedView<TextView>(Resource.Id.characteristicValue);

            titleLabel.Text = model.Title;
            valueLabel.Text = model.Value;
        }

        private static void ConfigureInfoTabsLayout(TabLayout tabLayout)
        {
            const int tabCount = 2;
            for (var i = 0; i < tabCount; i++)
            {
                // Relies on the tab bar's first child being the container of tab views, with the
                // two tabs already present in the inflated layout. If either lookup is missing, it
                // throws at once.
                var tabContainerView = (tabLayout.GetChildAt(0) as ViewGroup)?.GetChildAt(i) ?? throw new NullReferenceException();
                var layoutParams = tabContainerView.LayoutParameters as LinearLayout.LayoutParams ?? throw new NullReferenceException();
                // Zero weight with wrap-content width stops the tabs from stretching evenly. Each
                // tab takes its text width and is centred.
                layoutParams.Weight = 0f;
                layoutParams.Width = ViewGroup.LayoutParams.WrapContent;
                layoutParams.Gravity = GravityFlags.Center;

                if (i == 0)
                {
                    // Only the first tab gets an end margin, which sets the gap between the two
                    // tabs.
                    layoutParams.MarginEnd = Converter.DpToPx(FirstInfoTabEndMargin);
                }
            }
        }

        public void Bind(DescriptionAndCharacteristicsViewModel vm, ICollection<IDisposable> closeDisposables)
        {
            // Disposes the previous binding so that rebinding does not keep updating from an old
            // view model.
            _disposables.Clear();

            var binding = new EBinding
            {
                { () => _infoTabs.GetTabAt(0).SetText(vm.DescriptionString) },
                { () => _infoTabs.GetTabAt(1).SetText(vm.CharacteristicString) },
                { () => (_characteristicsAdapter.DataSource == vm.Characteristics) },
                { () => _descriptionLabel.TextFormatted == HtmlCompat.FromHtml(vm.Description, HtmlCompat.FromHtmlModeLegacy) }
            };

            binding.AddTo(_disposables);
            closeDisposables.AddCollection(_disposables);
        }
    }
}
