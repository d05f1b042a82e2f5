// Stand-in for the online shop's data on the shoppers' favourite products: each account's
// favourites by phone, in the order they were added.
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Lanmerio.Backend
{
    public sealed class FavoritesState
    {
        private static readonly ConditionalWeakTable<ShopState, FavoritesState> Table = new ConditionalWeakTable<ShopState, FavoritesState>();

        /// <summary>
        /// Each account's favourite product ids, by phone.
        /// </summary>
        public ConcurrentDictionary<string, List<int>> Favorites { get; } = new ConcurrentDictionary<string, List<int>>();

        public static FavoritesState Of(ShopState shop) => Table.GetValue(shop, _ => new FavoritesState());

        public List<int> Of(AccountState.Account account) => Favorites.GetOrAdd(account.Phone, _ => new List<int>());
    }
}
