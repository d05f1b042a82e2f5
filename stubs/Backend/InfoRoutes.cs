// Stand-in for the admin tool's information pages (under /v2/api): the info pages of the profile's
// sections and the fixed pages by slug, the questions and answers by audience, and the tutorials;
// each is given only for an issued udid key.
using Lanmerio.Common.InfoPages.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class InfoRoutes
    {
        public static void Map(WebApplication app)
        {
            app.MapGet(AdminRoutes.Base + "/info-pages", (HttpRequest request, ShopState state) =>
                AdminRoutes.IsIssuedKey(request, state) ? Routes.Json(Info(state)["pages"]) : Results.Unauthorized());

            // An unknown slug is a 404, as the admin tool answers it.
            app.MapGet(AdminRoutes.Base + "/info-pages/{slug}", (HttpRequest request, ShopState state, string slug) =>
            {
                if (!AdminRoutes.IsIssuedKey(request, state))
                    return Results.Unauthorized();
                var page = Info(state)["pages"].FirstOrDefault(p => (string)p["slug"] == slug);
                return page == null ? Results.NotFound() : Routes.Json(page);
            });

            // The sections of the asked audience ("default" or "employees"), each with its questions.
            app.MapGet(AdminRoutes.Base + "/faq", (HttpRequest request, ShopState state, string type) =>
            {
                if (!AdminRoutes.IsIssuedKey(request, state))
                    return Results.Unauthorized();
                var sections = Info(state)["faq"][type ?? "default"] ?? new JArray();
                return Routes.Json(sections.ToObject<List<FAQResponseDto>>());
            });

            app.MapGet(AdminRoutes.Base + "/tutorials", (HttpRequest request, ShopState state) =>
                AdminRoutes.IsIssuedKey(request, state) ? Routes.Json(Info(state)["tutorials"].ToObject<List<TutorialDto>>()) : Results.Unauthorized());
        }

        private static JToken Info(ShopState state) => state.Seed["info"];
    }
}
