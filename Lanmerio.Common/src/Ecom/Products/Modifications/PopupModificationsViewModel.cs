using System;
using System.Collections.Generic;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;

namespace Lanmerio.Common.Ecom.Products.Modifications
{
    /// <summary>
    /// The popup for choosing a variant of one product; the screen itself is
    /// PopupModificationsViewModel_D, whose Parameter it takes.
    /// </summary>
    public class PopupModificationsViewModel : PopupModificationsViewModel_D
    {
        public PopupModificationsViewModel(
            Func<Product, ProductDetailsViewModel_D.ForCase, ProductInCart> productInCartFactory,
            Func<ProductInCart, Product, List<string>, ToCartViewModel> toCartVmFactory,
            Func<Product, ProductDetailsViewModel_D.ForCase, ProductInCart, ModificationsViewModel> modificationsViewModelFactory,
            Parameter parameter,
            IEcomImageLinkProvider ecomImageLinkProvider)
            : base(productInCartFactory, toCartVmFactory, modificationsViewModelFactory, parameter, ecomImageLinkProvider)
        {
        }
    }
}
