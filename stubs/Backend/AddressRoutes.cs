// Stand-in for the address suggestion service (under /dadata) and the shops by point (under /ecom):
// the addresses of the directory in seed.json's "cart" section whose line holds every word typed,
// within the regions asked for; the addresses near a point; the shops ordered by their distance from
// a point, those farther than the delivery radius without delivery.
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class AddressRoutes
    {
        private const string Suggestions = "/dadata";

        public static void Map(WebApplication app)
        {
            var state = app.Services.GetRequiredService<CartState>();

            app.MapPost(Suggestions + "/suggest/address", async (HttpRequest request) =>
            {
                var body = await CartRoutes.Body(request);
                var words = (body.Value<string>("query") ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                var regions = (body["locations"] as JArray)?.Select(l => l.Value<string>("region_fias_id")).ToList();
                var count = body.Value<int?>("count") ?? 10;
                var found = Directory(state)
                    .Where(a => words.Length > 0 && words.All(w => Line(a).Contains(w, StringComparison.OrdinalIgnoreCase)))
                    .Where(a => regions == null || regions.Count == 0 || regions.Contains(a.Value<string>("region_fias_id")))
                    .Take(count);
                return Routes.Json(new { suggestions = found.Select(Suggestion) });
            });

            app.MapGet(Suggestions + "/geolocate/address", (double lat, double lon, int? count, int? radius_meters) =>
                Routes.Json(new
                {
                    suggestions = Directory(state)
                        .Select(a => (Address: a, Km: Km(lat, lon, a.Value<double>("geo_lat"), a.Value<double>("geo_lon"))))
                        .Where(x => x.Km * 1000 <= (radius_meters ?? 100)).OrderBy(x => x.Km).Take(count ?? 5).Select(x => Suggestion(x.Address)),
                }));

            app.MapGet(StoreRoutes.Base + "/shops/geo", (double lat, double lon) =>
            {
                var radius = state.Seed.Value<double>("deliveryRadiusKm");
                var shops = state.Shop.Shops.Select(s => (Shop: s, Km: Km(lat, lon, s.GeoLat ?? 0, s.GeoLon ?? 0))).OrderBy(x => x.Km).Select(x =>
                {
                    var shop = JObject.FromObject(x.Shop).ToObject<ShopDto>();
                    shop.DistanceFromUserLocation = (float)x.Km;
                    if (x.Km > radius)
                        shop.ReceiveMethods = shop.ReceiveMethods?.Where(m => m is not (ReceivingMethod.Delivery or ReceivingMethod.ExpressDelivery)).ToList();
                    return shop;
                });
                return Routes.Json(new ShopsResponse { Shops = shops.ToList() });
            });
        }

        private static IEnumerable<JObject> Directory(CartState state) => state.Seed["addresses"].OfType<JObject>();

        private static string Line(JObject a) => $"г {a["city"]}, {a["street_type"]} {a["street"]}, д {a["house"]}";

        /// <summary>
        /// Every suggestion carries fias_level 8 and qc_geo 0 whatever the address, and the same
        /// line as both value and unrestricted_value. DaData itself sets these for each address,
        /// and its unrestricted_value is the fuller form that adds the region and postal code.
        /// </summary>
        private static JObject Suggestion(JObject a) => new JObject
        {
            ["value"] = Line(a),
            ["unrestricted_value"] = Line(a),
            ["data"] = new JObject
            {
                ["country"] = "Россия",
                ["region_fias_id"] = a["region_fias_id"],
                ["region"] = a["region"],
                ["city"] = a["city"],
                ["street"] = a["street"],
                ["street_type"] = a["street_type"],
                ["house"] = a["house"],
                ["fias_level"] = 8,
                ["geo_lat"] = a["geo_lat"],
                ["geo_lon"] = a["geo_lon"],
                ["qc_geo"] = 0,
            },
        };

        /// <summary>
        /// The distance in kilometres between two points on the globe.
        /// </summary>
        private static double Km(double lat1, double lon1, double lat2, double lon2)
        {
            double Rad(double d) => d * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lon2 - lon1) / 2), 2);
            return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }
}
