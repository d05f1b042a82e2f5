// Stand-in for the online shop's data on the shoppers' cars (pickup by car): each account's cars
// by phone, seeded from seed.json's "cars" section.
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class CarsState
    {
        private static readonly ConditionalWeakTable<ShopState, CarsState> Table = new ConditionalWeakTable<ShopState, CarsState>();

        private readonly JObject _seed;
        private int _lastId;

        private CarsState(JObject seed)
        {
            _seed = seed;
            Reset();
        }

        /// <summary>
        /// Each account's cars, by phone, in the order the shopper keeps them.
        /// </summary>
        public ConcurrentDictionary<string, List<CarDto>> Cars { get; } = new ConcurrentDictionary<string, List<CarDto>>();

        public static CarsState Of(ShopState shop) => Table.GetValue(shop, s => new CarsState((JObject)s.Seed["cars"]));

        /// <summary>
        /// The cars as seeded.
        /// </summary>
        public void Reset()
        {
            Cars.Clear();
            foreach (var user in _seed)
                Cars[user.Key] = user.Value.ToObject<List<CarDto>>();
            _lastId = Cars.Values.SelectMany(c => c).Select(c => c.Id ?? 0).DefaultIfEmpty(0).Max();
        }

        public int NewId() => Interlocked.Increment(ref _lastId);
    }
}
