/*
 * Shows a product's brand and subcategory as two tappable rows and sends each tap to navigation to
 * a products list. The constructor inflates the row layout and looks up the clickable containers
 * and labels once. Bind then connects them to a BrandAndCategoryViewModel. Label texts follow the
 * view model, each row's click triggers its command, and each command's output is forwarded to the
 * navigator. All subscriptions from one Bind call are collected in one composite that the caller
 * can also release.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using Lanmerio.Common.Extensions;
using EBind;
using LinearLayout = Android.Widget.LinearLayout;
using Orientation = Android.Widget.Orientation;
using TextView = Android.Widget.TextView;

namespace Lanmerio.Android.Catalog.ProductDetails
{
    internal sealed class BrandAndCategoryView : LinearLayout
    {
        private readonly ConstraintLayout _brandClickableView;
        private readonly TextView _brandTitleLabel;
        private readonly TextView _brandLabel;
        private readonly ConstraintLayout _subcategoryClickableView;
        private readonly TextView _subcategoryTitleLabel;
        private readonly TextView _subcategoryLabel;
        /// <summary>
        /// Holds every subscription made by the latest Bind call, so a later Bind can drop them
        /// before wiring a new view model.
        /// </summary>
        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        public BrandAndCategoryView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflating with this view as the parent attaches the layout's children here, so the
            // RequireView lookups below can find them.
            Inflate(context, Resource.Layout.catalog_cell_brand_and_category, this);

            Orientation = Orientation.Vertical;
            SetBackgroundResource(Resource.Drawable.white);

            _brandClickableView = this.RequireView<ConstraintLayout>(Resource.Id.llBrand);
            _brandTitleLabel = this.RequireView<TextView>(Resource.Id.tvBrandTitle);
            _brandLabel = this.RequireView<TextView>(Resource.Id.tvBrand);
            _subcategoryClickableView = this.RequireView<ConstraintLayout>(Resource.Id.llSubcategories);
            _subcategoryTitleLabel = this.RequireView<TextView>(Resource.Id.tvSubcategoryTitle);
            _subcategoryLabel = this.RequireView<TextView>(Resource.Id.tvSubcategory);
        }

        public void Bind(BrandAndCategoryViewModel vm, INavigator navigator,
                                         ICollection<IDisposable> closeDisposables)
        {
            // Clearing disposes the previous view model's subscriptions and binding, so reusing
            // this view does not leave old click handlers or navigations active.
            _disposables.Clear();

            // Both commands navigate the same way and differ only in the parameter the view model
            // supplies for a brand or category tap.
            vm.NavigateToProductsByBrandCommand.Subscribe(parameter =>
                                                              navigator.NavigateTo<ProductsFragment, ProductsViewModel.Parameter>(parameter, true)).AddTo(_disposables);
            vm.NavigateToProductsByCategoryCommand.Subscribe(parameter =>
                                                                 navigator.NavigateTo<ProductsFragment, ProductsViewModel.Parameter>(parameter, true)).AddTo(_disposables);

            // Label texts are bound one way from the view model, and the two Click entries call
            // the command triggers whose results the subscriptions above forward to navigation.
            var binding = new EBinding
            {
                { () => _brandTitleLabel.Text == vm.BrandName },
                { () => _brandLabel.Text == vm.BrandTitle },
                { () => _subcategoryTitleLabel.Text == vm.Subcategory },
                { () => _subcategoryLabel.Text == vm.SubcategoryTitle },
                { _brandClickableView, "Click", vm.NavigateToProductsByBrandCommand.Trigger },
                { _subcategoryClickableView, "Click", vm.NavigateToProductsByCategoryCommand.Trigger }
            };

            binding.AddTo(_disposables);
            // Passing the composite to closeDisposables lets the caller's close-time cleanup also
            // release this binding and the command subscriptions.
            closeDisposables.AddCollection(_disposables);
        }
    }
}
