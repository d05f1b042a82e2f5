using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// The user's favourite products in the online shop. The token goes in the Authorization
    /// header as given.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface IFavoritesApi
    {
        [Post("/favorites/add")]
        Task<global::FavoritesDtos.AddDto> AddProduct([Header("Authorization")] string cmdToken, [Body] global::FavoritesDtos.AddRequestDto body, CancellationToken cancellationToken = default);

        [Post("/favorites/delete")]
        Task<global::FavoritesDtos.DeleteDto> DeleteProduct([Header("Authorization")] string cmdToken, [Body] global::FavoritesDtos.AddRequestDto body, CancellationToken cancellationToken = default);

        [Post("/favorites")]
        Task<FavoriteProductsDto> Favorites([Header("Authorization")] string cmdToken, [Body] global::FavoritesDtos.FavoritesRequestDto body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Only the ids of the favourite products, to mark them in product lists.
        /// </summary>
        [Get("/favorites/fields")]
        Task<global::FavoritesDtos.FavoriteFieldsDto> FavoriteFields([Header("Authorization")] string cmdToken, CancellationToken cancellationToken = default);
    }
}
