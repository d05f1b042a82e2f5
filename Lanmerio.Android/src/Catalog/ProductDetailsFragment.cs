/*
 * Product details screen with a back button; its view model is built from the parameter in its
 * navigation arguments. A visibility switch shows content, loading or error according to the view
 * model's state, and the error texts and retry are bound to it. Each time Content changes,
 * ShowContent disposes everything bound to the previous content, then binds the new content's
 * price texts, block views and cart button, and collects their disposables for the next change. A
 * null content only clears the title and those bindings.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog.ProductDetails;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// Product details, built from the ProductDetailsViewModel.Parameter the opener put in the
    /// nav bundle. The toolbar shows the loaded product's title; the content shows its blocks
    /// (images and cashback, sale icons, price, modifications, adult warning, brand and category,
    /// description and characteristics) and the button that puts it into the cart.
    /// </summary>
    internal class ProductDetailsFragment : BaseToolbarFragment<ProductDetailsViewModel>
    {
        public ProductDetailsFragment(Func<ProductDetailsViewModel.Parameter, ProductDetailsViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<ProductDetailsViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_product_details;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var contentView = view.FindViewById(Resource.Id.screen_content);
            var loadingView = view.FindViewById(Resource.Id.loadingView);
            var errorView = view.FindViewById(Resource.Id.errorView);
            var errorMessage = view.FindViewById<TextView>(Resource.Id.error_message);
            var errorHint = view.FindViewById<TextView>(Resource.Id.error_hint);
            var retryButton = view.FindViewById<Button>(Resource.Id.retry_button);

            // The retry title is set once; the error title and message are bound below and follow
            // the view model.
            retryButton.Text = ViewModel.ErrorButtonTitle;

            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<ProductDetailsViewModel.VisualState>(ViewModel.State)
            {
                { ProductDetailsViewModel.VisualState.Default, contentView },
                { ProductDetailsViewModel.VisualState.InProgress, loadingView },
                { ProductDetailsViewModel.VisualState.Error, errorView }
            };

            new EBinding
            {
                { () => errorMessage.Text == ViewModel.ErrorTitle },
                { () => errorHint.Text == ViewModel.ErrorMessage },
                { () => visibilitySwitch.SwitchState(ViewModel.State) },
                { retryButton, nameof(retryButton.Click), ViewModel.Retry }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Subscribed before the current content is shown, so content loaded meanwhile is not missed.
            ViewModel.OnPropertyChanges(x => x.Content).SafeSubscribe(c => ShowContent(view, c), ViewLifecycleOwner);
            ShowContent(view, ViewModel.Content);
        }

        /// <summary>
        /// Disposables of the bindings made for the current content; only ShowContent disposes
        /// them, and they are not tied to the view lifecycle.
        /// </summary>
        private readonly List<IDisposable> _contentDisposables = new List<IDisposable>();

        private void ShowContent(View view, ProductDetailsViewModel.ProductDetailsContent? content)
        {
            // The title is updated first, so a null content still clears it before returning.
            ShowTitle(content);
            // The previous bindings are removed before new ones are made, so old view models stop
            // driving the shared views.
            _contentDisposables.ForEach(d => d.Dispose());
            _contentDisposables.Clear();
            if (content == null)
            {
                return;
            }

            var main = content.MainViewModel;
            var price = main.PriceAndLabelsViewModel;
            var toCart = content.ToCartViewModel;
            var toCartButton = view.RequireView<Button>(Resource.Id.toCartButton);
            // Title, price, old price and rating are set once per content and change only when the
            // content is replaced.
            view.RequireView<TextView>(Resource.Id.productTitle).Text = price.Title;
            view.RequireView<TextView>(Resource.Id.productPrice).Text = price.Price;
            view.RequireView<TextView>(Resource.Id.productOldPrice).Text = price.OldPrice;
            view.RequireView<TextView>(Resource.Id.productRating).Text = price.Rating;

            // Blocks given _contentDisposables register their subscriptions there, so the next
            // content change, or a null content, ends them. The modifications block gets no such
            // list.
            view.RequireView<ImagesAndCashbackView>(Resource.Id.imagesAndCashbackView)
                .Bind(main.ImagesAndCashbackViewModel, ChildFragmentManager, ChildFragmentManager.FragmentFactory, _contentDisposables);
            view.RequireView<ModificationsView>(Resource.Id.modificationsView).Bind(main.ModificationsViewModel);
            view.RequireView<AdultWarningsView>(Resource.Id.adultWarningsView).Bind(main.AdultWarningsViewModel, _contentDisposables);
            view.RequireView<BrandAndCategoryView>(Resource.Id.brandAndCategoryView).Bind(main.BrandAndCategoryViewModel, this, _contentDisposables);
            view.RequireView<DescriptionAndCharacteristicsView>(Resource.Id.descriptionAndCharacteristicsView)
                .Bind(main.DescriptionAndCharacteristicsViewModel, _contentDisposables);

            // The cart button's text and enabled state follow the cart view model, and its click
            // calls the view model's handler until the next content replaces this binding.
            new EBinding
            {
                () => toCartButton.Text == toCart.AddToCartButtonTitle,
                () => toCartButton.Enabled == toCart.IsEnabled,
                { toCartButton, nameof(View.Click), toCart.OnToCartButtonClicked }
            }.AddTo(_contentDisposables);
        }

        /// <summary>
        /// A null content gives a null toolbar title.
        /// </summary>
        private void ShowTitle(ProductDetailsViewModel.ProductDetailsContent? content) =>
            ToolbarTitle = content?.ToolbarViewModel.Title;
    }
}
