using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Managers.Dialogs;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Products;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// Before a product goes into the cart, reloads it in the active store and tells whether it
    /// is gone, over the stock, or still needs modifications chosen.
    /// </summary>
    public class CheckProductUseCase
    {
        private readonly IProductsRepository _productsRepository;
        private readonly IEcomContext _ecomContext;
        private readonly Cart.Cart _cart;

        public CheckProductUseCase(IProductsRepository productsRepository, IEcomContext ecomContext, Cart.Cart cart)
        {
            _productsRepository = productsRepository;
            _ecomContext = ecomContext;
            _cart = cart;
        }

        public async Task<CheckProductResult> CheckCartAsync(ProductOffer offer)
        {
            var result = await _productsRepository
                .GetProductDetailAsync(offer.Code ?? string.Empty, _ecomContext.ActiveStore?.Id ?? 0, offer.GimaId)
                .ConfigureAwait(false);
            if (result.IsFailure)
            {
                return CheckProductResult.Failure(new System.Exception(result.Error.Message));
            }

            var product = result.Value;
            if (!product.InStock)
            {
                return CheckProductResult.Success(new CheckedProduct(product,
                    new DeletedContent(new[] { offer }, allProductsRemoved: true)));
            }

            var inCart = _cart.GetFirst(offer)?.Qty ?? 0;
            if (inCart + product.BasketStep > product.Stock.Qty)
            {
                return CheckProductResult.Failure(new StockQtyLimitException());
            }

            // A product with modifications needs one value of each before it can be added.
            var missing = product.Modifications
                .Where(m => offer.SelectedModifications.All(s => s.Code != m.Code))
                .ToList();
            return CheckProductResult.Success(new CheckedProduct(product,
                modifications: missing.Any() ? new ModificationsContent(product.Modifications, qtyChanged: false) : null));
        }
    }
}
