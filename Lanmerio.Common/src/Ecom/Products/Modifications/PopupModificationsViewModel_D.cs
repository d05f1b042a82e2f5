/*
 * Screen view model for a popup that shows one product's name, price, quantity and preview image
 * beside its modification pickers and add-to-cart controls. The constructor creates one in-cart
 * state with the supplied factory and passes that same instance to both the cart view model and
 * the modifications view model, so the two share cart state. The display properties read the
 * stored product on every access and fall back to zero, per-piece units or an empty string when
 * price, stock, unit or image data is missing.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerio.Common.Ecom.Products.Modifications
{
    public class PopupModificationsViewModel_D : ScreenViewModel
    {
        /// <summary>
        /// Used only to build the preview link from an image or media id.
        /// </summary>
        private readonly IEcomImageLinkProvider _ecomImageLinkProvider;
        private readonly Product _product;

        public ToCartViewModel ToCartViewModel { get; }

        public ModificationsViewModel ModificationsViewModel { get; }

        public string BackButtonText => "Свернуть";
        public string ProductName => _product.Title ?? string.Empty;

        /// <summary>
        /// Uses the current culture's currency format with two decimals; for example 12.5 under
        /// en-US gives "$12.50", and a missing price shows a zero amount.
        /// </summary>
        public string ProductPrice => $"{_product.Price?.Value ?? 0:C2}";

        /// <summary>
        /// A missing Stock counts as quantity 0, which GenerateQty then formats.
        /// </summary>
        public string ProductQty => GenerateQty(_product.Stock?.Qty ?? 0);

        /// <summary>
        /// Prefers the main image id, then the first media id. An empty Media list gives id 0,
        /// while a null Image with a null Media passes null to BuildLink. A null link becomes an
        /// empty string.
        /// </summary>
        public string PreviewPath => _ecomImageLinkProvider.BuildLink(_product.Image?.Id ?? _product.Media?.FirstOrDefault()) ?? string.Empty;

        /// <summary>
        /// Starts as a new command, so binding to it never sees null.
        /// </summary>
        private UICommand _closeCommand = new UICommand();

        public PopupModificationsViewModel_D(
            Func<Product, ProductDetailsViewModel_D.ForCase, ProductInCart> productInCartFactory,
            Func<ProductInCart, Product, List<string>, ToCartViewModel> toCartVmFactory,
            Func<Product, ProductDetailsViewModel_D.ForCase, ProductInCart, ModificationsViewModel> modificationsViewModelFactory,
            Parameter parameter,
            IEcomImageLinkProvider ecomImageLinkProvider)
        {
            // One in-cart state is created here and passed to both factories below, so cart and
            // modification views act on the same instance.
            var productInCart = productInCartFactory(parameter.Product, ProductDetailsViewModel_D.ForCase.Default);
            ToCartViewModel = toCartVmFactory(productInCart, parameter.Product, new[] {"ss", "ss"}.ToList());

            ModificationsViewModel = modificationsViewModelFactory(
                parameter.Product,
                ProductDetailsViewModel_D.ForCase.Default,
                productInCart
            );

            // The child view models are built from parameter.Product directly, but the display
            // properties read these fields, so both must be set before any binding reads them.
            _product = parameter.Product;
            _ecomImageLinkProvider = ecomImageLinkProvider;
        }

        public UICommand CloseCommand
        {
            get { return _closeCommand; }
            private set
            {
                // Reference equality on commands: only assigning a different instance raises the
                // notification.
                if (object.Equals(_closeCommand, value))
                {
                    return;
                }
                _closeCommand = value;
                RaisePropertyChanged("CloseCommand");
            }
        }

        /// <summary>
        /// Wraps the product this popup is created for. The constructor reads its Product, so
        /// passing a null Parameter throws there.
        /// </summary>
        public class Parameter
        {
            public Product Product { get; }

            public Parameter(Product product)
            {
                Product = product;
            }
        }

        /// <summary>
        /// The unit type falls back to per-piece when the price is missing; the two true flags are
        /// passed through unchanged to the converter.
        /// </summary>
        private string GenerateQty(double count) =>
            ProductsConverter.FromProductToQty(count, _product.Price?.UnitType ?? ProductUnitType.Unit, true, true);
    }
}
