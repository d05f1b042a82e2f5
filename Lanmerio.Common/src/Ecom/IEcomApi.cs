using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.DTO;
using Refit;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// Catalogue and cart endpoints of the shop API. The user's L80 token is sent as the
    /// Authorization header exactly as given.
    /// </summary>
    public interface IEcomApi
    {
        [Get("/stores/{storeId}/categories")]
        Task<List<CategoryDto>> TopCategories(int storeId, string promoOnly = null, string activeOnly = null, string showHidden = null, string cashbackOnly = null, CancellationToken cancellationToken = default);

        [Get("/stores/{storeId}/categories/{categoryCode}")]
        Task<List<CategoryDto>> Categories(int storeId, string categoryCode, string showHidden = null, string activeOnly = null, CancellationToken cancellationToken = default);

        [Get("/stores/{storeId}/categories/{categoryCode}/preview")]
        Task<CategoriesPreviewDto> CategoriesPreview(int storeId, string categoryCode, CancellationToken cancellationToken = default);

        [Get("/stores/{storeId}/brands/{brand}")]
        Task<BrandResponseDto> Brand(int storeId, string brand, CancellationToken cancellationToken = default);

        [Get("/cart")]
        Task<CartDto> Cart([Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        /// <summary>
        /// The same cart, asking every cache on the way to let the request through.
        /// </summary>
        [Headers("Cache-Control: no-cache")]
        [Get("/cart")]
        Task<CartDto> CartNoCache([Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        /// <summary>
        /// Prices a cart for a user who is not signed in; the request carries the items.
        /// </summary>
        [Post("/cart/merchant")]
        Task<CartResponse> CartMerchantNoAuth([Body] CartItemNotAuthRequest cartItemNotAuthRequest, CancellationToken cancellationToken = default);

        [Post("/cart/items")]
        Task<CartItemChangedDto> AddOrDeleteCartItem([Header("Authorization")] string token80, [Body] CartItemRequest cartItemRequest, CancellationToken cancellationToken = default);

        [Post("/cart/items/comment")]
        Task<object> AddCommentToItem([Header("Authorization")] string token80, [Body] CartItemAddCommentRequest cartItemRequest, CancellationToken cancellationToken = default);

        [Delete("/cart")]
        Task<CartClearResponseDto> ClearCart([Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        [Delete("/cart/adult")]
        Task<CartClearResponseDto> ClearAdultProductFromCart([Header("Authorization")] string token80, CancellationToken cancellationToken = default);
    }
}
