// Stand-in for the admin tool's gift card service (under /v2/api): the balance of a card, for a
// signed-in user (an L80 token) who gives the card's number and PIN. A card that is not there, or a
// wrong PIN, is refused with 400 and the service's reason. Cards come from seed.json's "giftCards".
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class GiftCardRoutes
    {
        public static void Map(WebApplication app)
        {
            app.MapGet(AdminRoutes.Base + "/v1/gift-card", (HttpRequest request, ShopState shop, AccountState accounts) =>
            {
                if (accounts.AccountOf(request.Headers.Authorization.ToString()) == null)
                    return Results.Unauthorized();
                var card = shop.Seed["giftCards"].Children<JObject>().FirstOrDefault(c => (string)c["number"] == request.Query["number"]);
                if (card == null || (string)card["pin"] != request.Query["pin"])
                    return Results.Text(new JObject { ["errorCode"] = 1, ["errorText"] = "Карта не найдена или PIN-код неверен" }.ToString(),
                        "application/json", statusCode: 400);
                return Results.Text(new JObject { ["balance"] = card["balance"] }.ToString(), "application/json");
            });
        }
    }
}
