// Stand-in for the chain's store directory (under the admin tool's /v2/api): the stores searched by
// name or address, narrowed by region, type and services, nearest first from a point; a store's
// details; the services stores offer. Seeded from seed.json's "storeDirectory" section.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class StoreDirectoryRoutes
    {
        private const string Base = AdminRoutes.Base + "/stores";

        public static void Map(WebApplication app)
        {
            var seed = app.Services.GetRequiredService<ShopState>().Seed["storeDirectory"];
            var services = (JArray)seed["services"];
            var stores = ((JArray)seed["stores"]).Cast<JObject>().ToList();

            // A store with its services written out in full.
            JObject Full(JObject store, double? distance = null)
            {
                var copy = (JObject)store.DeepClone();
                copy["services"] = new JArray(services.Where(s => store["services"].Values<int>().Contains((int)s["id"])));
                if (distance != null)
                    copy["distance"] = Math.Round(distance.Value);
                return copy;
            }

            app.MapGet(Base + "/services", () => Routes.Json(services));

            app.MapGet(Base, (HttpRequest request) =>
            {
                var query = request.Query["query"].ToString().Trim();
                var found = stores.Where(s => query.Length == 0
                    || ((string)s["name"]).Contains(query, StringComparison.OrdinalIgnoreCase)
                    || ((string)s["address"]).Contains(query, StringComparison.OrdinalIgnoreCase));
                if (int.TryParse(request.Query["regionId"], out var region))
                    found = found.Where(s => (int)s["region_id"] == region);
                if (!string.IsNullOrEmpty(request.Query["type"]))
                    found = found.Where(s => (string)s["type"] == request.Query["type"]);
                var wanted = request.Query["services"].Select(int.Parse).ToList();
                found = found.Where(s => wanted.All(w => s["services"].Values<int>().Contains(w)));
                if (double.TryParse(request.Query["lat"], System.Globalization.CultureInfo.InvariantCulture, out var lat)
                    && double.TryParse(request.Query["lon"], System.Globalization.CultureInfo.InvariantCulture, out var lon))
                    return Routes.Json(found.Select(s => Full(s, Metres(lat, lon, (double)s["lat"], (double)s["lon"])))
                        .OrderBy(s => (double)s["distance"]).ToList());
                return Routes.Json(found.Select(s => Full(s)).ToList());
            });

            app.MapGet(Base + "/{storeId:int}", (int storeId) =>
                stores.FirstOrDefault(s => (int)s["id"] == storeId) is { } store
                    ? Routes.Json(Full(store))
                    : Routes.Json(new { message = "Магазин не найден" }, 404));

            app.MapGet(Base + "/external/{externalId:int}", (int externalId) =>
                stores.FirstOrDefault(s => (int?)s["external_id"] == externalId) is { } store
                    ? Routes.Json(Full(store))
                    : Routes.Json(new { message = "Магазин не найден" }, 404));
        }

        /// <summary>
        /// The distance between two points on the earth, in metres.
        /// </summary>
        private static double Metres(double lat1, double lon1, double lat2, double lon2)
        {
            const double radius = 6371000;
            double Rad(double d) => d * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2)
                    + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lon2 - lon1) / 2), 2);
            return 2 * radius * Math.Asin(Math.Sqrt(a));
        }
    }
}
