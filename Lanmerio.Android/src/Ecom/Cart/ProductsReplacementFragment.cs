/*
 * Lists cart products that need replacing. Each row offers a delete action, a "similar" action and
 * a nested horizontal list of recommended products. OnCreate subscribes to the view model's
 * navigation and back commands for the whole fragment lifetime. OnViewCreated wires the content,
 * empty and error layouts, the error texts and buttons, the item count and the rows adapter, all
 * released when the view is destroyed. BindReplacement fills each row and reuses one nested
 * adapter per recycled row, and BindProducts sets the recommendation images. Navigation hides this
 * fragment under a product list fragment on the back stack, and GoBack pops that entry.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using EBind;
using VisibilitySwitch;
using Object = Java.Lang.Object;

namespace Lanmerio.Android.Ecom.Cart
{
    internal class ProductsReplacementFragment : BaseToolbarFragment<ProductsReplacementViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_products_replacement;

        protected override bool HasNavigationButton() => true;


        /// <summary>
        /// RequireNavParam makes the navigation parameter mandatory for this screen, unlike a plain
        /// lookup.
        /// </summary>
        public ProductsReplacementFragment(Func<ProductsReplacementViewModel.Parameter, ProductsReplacementViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<ProductsReplacementViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // These commands touch the fragment manager, so their values are moved to the main
            // thread. They are disposed on the fragment's OnDestroy rather than the view's, so
            // they stay active while the view is recreated.
            ViewModel.NavigateToListCommand.ObserveOn(MainThread.Scheduler).Subscribe(Navigate).AutoDispose(this, Lifecycle.Event.OnDestroy);
            ViewModel.GoBackCommand.ObserveOn(MainThread.Scheduler).Subscribe(GoBack).AutoDispose(this, Lifecycle.Event.OnDestroy);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ToolbarTitle = ViewModel.Title;

            var toolbarCount = view.FindViewById<TextView>(Resource.Id.productsReplacement_toolbarCount);
            var content = view.FindViewById<LinearLayout>(Resource.Id.productsReplacement_content);
            var error = view.FindViewById<ConstraintLayout>(Resource.Id.productsReplacement_error);
            var empty = view.FindViewById<FrameLayout>(Resource.Id.productsReplacement_empty);
            var errorTitle = view.FindViewById<TextView>(Resource.Id.productsReplacement_error_tvTitle);
            var errorMessage = view.FindViewById<TextView>(Resource.Id.productsReplacement_error_tvBody);
            var errorButton = view.FindViewById<Button>(Resource.Id.productsReplacement_error_btnButton);
            // The print button is looked up inside the error layout, not the whole view.
            var printButton = error.RequireView<Button>(Resource.Id.productsReplacement_error_btnPrint);

            var rvItems = view.FindViewById<RecyclerView>(Resource.Id.productsReplacement_rvItems);

            // The switch starts from the current state. Each VisualState maps to exactly one
            // container that it makes visible.
            var viewSwitch = new VisibilitySwitch<VisualState>(ViewModel.State);
            viewSwitch.Add(VisualState.Default, content);
            viewSwitch.Add(VisualState.Empty, empty);
            viewSwitch.Add(VisualState.Error, error);

            // The first entry calls SwitchState again whenever ViewModel.State changes. The ==
            // entries copy view-model text into the views, and the print button opens the loyalty
            // card fragment.
            new EBinding {
                { () => viewSwitch.SwitchState(ViewModel.State) },
                { () => errorTitle.Text == ViewModel.ErrorTitle },
                { () => errorMessage.Text == ViewModel.ErrorMessage },
                { errorButton, nameof(errorButton.Click), ViewModel.Retry },
                { printButton, nameof(printButton.Click), () => Show<LoyaltyProgram.LoyaltyCardPdf417PortraitFragment>() },
                { () => toolbarCount.Text == ViewModel.ItemCount }
            }.AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);

            // The adapter observes ViewModel.Items and binds each row through BindReplacement.
            var itemsAdapter = new ObservableRecyclerAdapter<ProductReplacementItemViewModel, CachingViewHolder> {
                DataSource = ViewModel.Items,
                BindViewHolderDelegate = BindReplacement,
                CellLayoutId = Resource.Layout.listitem_product_replacement,
            };
            rvItems.HasFixedSize = true;
            rvItems.SetAdapter(itemsAdapter);

            // This releases the per-holder disposables, including the row click bindings, when the
            // view is destroyed.
            itemsAdapter.DisposeViewHolders().AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);
        }

        private void BindReplacement(CachingViewHolder viewHolder, ProductReplacementItemViewModel item, int position, CompositeDisposable disposables)
        {

            var image = viewHolder.FindCachedView<ImageView>(Resource.Id.cartReplacementListitem_ivImage);
            var name = viewHolder.FindCachedView<TextView>(Resource.Id.cartReplacementListitem_tvName);
            var subheader = viewHolder.FindCachedView<TextView>(Resource.Id.cartReplacementListitem_tvSubheader);
            var delete = viewHolder.FindCachedView<TextView>(Resource.Id.cartReplacementListitem_tvDelete);
            var similar = viewHolder.FindCachedView<TextView>(Resource.Id.cartReplacementListitem_tvSimilar);
            var recommendations = viewHolder.FindCachedView<RecyclerView>(Resource.Id.cartReplacementListitem_rvRecommendations);

            image.FromUrlDownsample(item.ImageUrl);
            name.Text = item.Name;
            subheader.Text = item.Subheader;
            // Adding the click bindings to the supplied disposables ties them to this bind of the
            // holder rather than to the fragment.
            new EBinding {
                { delete, nameof(delete.Click), () => ViewModel.Delete(item) },
                { similar, nameof(similar.Click), () => ViewModel.ShowRecommended(item) },
            }.AddTo(disposables);

            // Only a row's first bind creates the nested adapter and divider. A recycled row keeps
            // both, so repeated binds do not stack extra divider offsets.
            if (recommendations.GetAdapter() is not ObservableRecyclerAdapter<ProductItemViewModel, CachingViewHolder> adapter) {
                adapter = new ObservableRecyclerAdapter<ProductItemViewModel, CachingViewHolder> {
                    CellLayoutId = Resource.Layout.listitem_replacement_product,
                    BindViewHolderDelegate = BindProducts,
                };
                recommendations.HasFixedSize = true;
                recommendations.SetAdapter(adapter);
                recommendations.AddItemDecoration(new DeliveryDateDivider { Offset = 8f.DpToPx() });
            }
            // Each bind replaces the nested data with a fresh list copied from the current item's
            // recommendations.
            adapter.DataSource = item.Recommendations.ToList();
        }

        private void BindProducts(CachingViewHolder viewHolder, ProductItemViewModel item, int position, CompositeDisposable disposables)
        {
            var image = viewHolder.FindCachedView<ImageView>(Resource.Id.cartReplacementListitem_ivImage);

            var imageUrl = item.ImageUrl;
            // The explicit placeholder for a null, empty or whitespace URL also clears any image
            // left in a recycled view.
            if (!string.IsNullOrWhiteSpace(imageUrl)) {
                image.FromUrlDownsample(imageUrl);
            }
            else {
                image.SetImageResource(Resource.Drawable.icon_store_placeholder);
            }
        }

        private void Navigate(StaticProductListViewModel.Parameter parameter)
        {
            // Hide keeps this fragment alive under the new one. The back-stack entry lets a pop
            // remove the list and show this fragment again.
            ParentFragmentManager.BeginTransaction()
                .Hide(this)
                .Add<StaticProductListFragment>(this, parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();
        }

        private void GoBack(Unit _)
        {
            // Pops the top back-stack entry of the manager that holds this fragment.
            ParentFragmentManager.PopBackStack();
        }
    }
}
