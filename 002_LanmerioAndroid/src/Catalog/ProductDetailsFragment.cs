using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// Product details, built from the ProductDetailsViewModel.Parameter the opener put in the
    /// nav bundle. The toolbar shows the loaded product's title.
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

            ShowTitle(ViewModel.Content);
            ViewModel.OnPropertyChanges(x => x.Content).SafeSubscribe(ShowTitle, ViewLifecycleOwner);
        }

        private void ShowTitle(ProductDetailsViewModel.ProductDetailsContent? content) =>
            ToolbarTitle = content?.ToolbarViewModel.Title;
    }
}
