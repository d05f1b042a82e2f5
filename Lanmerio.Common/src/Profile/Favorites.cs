using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// The user's favourite products: keeps the ids known to be favourite and tells every heart
    /// button when one is added or removed. The ids are read from the server once for each
    /// signed-in user (at sign-in, or when a heart first asks) and forgotten at sign-out.
    /// </summary>
    public class Favorites
    {
        private readonly IFavoritesApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IEcomContext _ecomContext;
        private readonly IUserContext _userContext;
        private readonly HashSet<int> _ids = new HashSet<int>();
        private bool _loaded;

        public Favorites(IFavoritesApi api, IRequestExecutor requestExecutor, IEcomContext ecomContext, IUserContext userContext)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _ecomContext = ecomContext;
            _userContext = userContext;
            _userContext.AfterLoggedIn += OnLoggedIn;
            _userContext.AfterLoggedOut += OnLoggedOut;
        }

        /// <summary>
        /// Raised with the product id and whether it is now a favourite.
        /// </summary>
        public event Action<int, bool> Changed;

        public bool Contains(int productId)
        {
            if (!_loaded && _userContext.Authorized)
            {
                _loaded = true;
                RefreshIds().SafeFireAndForget();
            }

            lock (_ids)
            {
                return _ids.Contains(productId);
            }
        }

        /// <summary>
        /// Reloads the favourite ids; false when the request failed.
        /// </summary>
        public async Task<bool> RefreshIds()
        {
            var result = await _requestExecutor
                .ExecuteWithToken((ct, token) => _api.FavoriteFields(token.Token, ct), TokenLevel.L80)
                .ConfigureAwait(false);
            if (result.IsFailure)
            {
                return false;
            }

            int[] changed;
            lock (_ids)
            {
                var ids = result.Value?.ProductIds ?? new List<int>();
                changed = _ids.Except(ids).Concat(ids.Except(_ids)).ToArray();
                _ids.Clear();
                _ids.UnionWith(ids);
            }

            foreach (var id in changed)
            {
                Changed?.Invoke(id, Contains(id));
            }
            return true;
        }

        /// <summary>
        /// The favourite products of the store (the active store when storeId is empty); null when
        /// the request failed.
        /// </summary>
        public async Task<List<Product>> GetFavoritesFromApi(string storeId)
        {
            if (string.IsNullOrEmpty(storeId))
            {
                storeId = _ecomContext.ActiveStore?.Id.ToString();
            }

            var request = new global::FavoritesDtos.FavoritesRequestDto { StoreId = storeId };
            var result = await _requestExecutor
                .ExecuteWithToken((ct, token) => _api.Favorites(token.Token, request, ct), TokenLevel.L80)
                .ConfigureAwait(false);
            if (result.IsFailure)
            {
                return null;
            }

            var products = (result.Value?.Products ?? new List<FavoriteProductDto>()).Select(p => p.Map()).ToList();
            lock (_ids)
            {
                _ids.UnionWith(products.Select(p => p.Id));
            }
            return products;
        }

        /// <summary>
        /// Adds or removes the product; on success the new state is stored and announced.
        /// </summary>
        public async Task<bool> SetFavorite(int productId, bool isFavorite)
        {
            var body = new global::FavoritesDtos.AddRequestDto { ProductId = productId };
            bool success;
            if (isFavorite)
            {
                var added = await _requestExecutor
                    .ExecuteWithToken((ct, token) => _api.AddProduct(token.Token, body, ct), TokenLevel.L80)
                    .ConfigureAwait(false);
                success = added.IsSuccess && added.Value?.Success == true;
            }
            else
            {
                var deleted = await _requestExecutor
                    .ExecuteWithToken((ct, token) => _api.DeleteProduct(token.Token, body, ct), TokenLevel.L80)
                    .ConfigureAwait(false);
                success = deleted.IsSuccess && deleted.Value?.Success == true;
            }
            if (!success)
            {
                return false;
            }

            lock (_ids)
            {
                if (isFavorite)
                {
                    _ids.Add(productId);
                }
                else
                {
                    _ids.Remove(productId);
                }
            }
            Changed?.Invoke(productId, isFavorite);
            return true;
        }

        private Task OnLoggedIn()
        {
            _loaded = true;
            return RefreshIds();
        }

        private Task OnLoggedOut()
        {
            _loaded = false;
            int[] forgotten;
            lock (_ids)
            {
                forgotten = _ids.ToArray();
                _ids.Clear();
            }

            foreach (var id in forgotten)
            {
                Changed?.Invoke(id, false);
            }
            return Task.CompletedTask;
        }
    }
}
