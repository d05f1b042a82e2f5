// Stand-in for the bank's card-token service (under /api/auth/magentomobile/tokenapi) and its card
// form: the cards saved for a shop account listed and removed; "add" opens a card form whose
// submission checks the number (Luhn) and expiry, saves the card masked, and returns to the app's
// callback address; a wrong number shows the form again with its message.
using System.Globalization;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class CardRoutes
    {
        private const string Base = "/api/auth/magentomobile/tokenapi";
        public const string FormHost = "pay.retail.example";
        private static int _lastId = 500;

        public static void Map(WebApplication app)
        {
            var state = app.Services.GetRequiredService<CartState>();

            app.MapPost(Base + "/list", async (HttpRequest request) =>
            {
                var account = request.Query["magentoAccountId"].ToString();
                if (string.IsNullOrEmpty(account))
                    account = (await new StreamReader(request.Body).ReadToEndAsync()).Trim('"', ' ');
                return Answer(state, account);
            });

            app.MapPost(Base + "/add", async (HttpRequest request) =>
            {
                var body = await CartRoutes.Body(request);
                var account = Account(body);
                if (account == null || string.IsNullOrEmpty(body.Value<string>("callbackUrl")))
                    return Routes.Json(new { code = 400, message = "Неверный запрос" }, 400);
                var txn = Guid.NewGuid().ToString("N");
                state.CardForms[txn] = (account, body.Value<string>("callbackUrl"));
                return Routes.Json(new
                {
                    code = 0, message = "OK", refNumber = body.Value<string>("refNumber"), extTxnId = txn,
                    tokenUrl = $"https://{FormHost}/cards/{txn}", tokens = Cards(state, account),
                });
            });

            app.MapPost(Base + "/remove", async (HttpRequest request) =>
            {
                var body = await CartRoutes.Body(request);
                var account = Account(body);
                var cards = state.Cards.GetOrAdd(account ?? "", _ => new List<JObject>());
                lock (cards)
                    if (cards.RemoveAll(c => c.Value<string>("tokenId") == body.Value<string>("tokenId")) == 0)
                        return Routes.Json(new { code = 404, message = "Карта не найдена" }, 404);
                return Answer(state, account);
            });

            app.MapGet("/cards/{txn}", (string txn, HttpRequest request) => state.CardForms.ContainsKey(txn)
                ? Results.Content($"<html><body><form action=\"https://{FormHost}/cards/{txn}/save\"><p id=\"error\">{WebUtility.HtmlEncode(request.Query["error"].ToString())}</p>" +
                                  "<input name=\"pan\"/><input name=\"exp\"/><button>Сохранить</button></form></body></html>", "text/html")
                : Results.NotFound());

            app.MapGet("/cards/{txn}/save", (string txn, HttpRequest request) =>
            {
                string pan = request.Query["pan"], exp = request.Query["exp"];
                if (!state.CardForms.TryGetValue(txn, out var form))
                    return Results.NotFound();
                var digits = new string((pan ?? "").Where(char.IsDigit).ToArray());
                if (digits.Length < 16 || !Luhn(digits))
                    return Results.Redirect($"https://{FormHost}/cards/{txn}?error={Uri.EscapeDataString("Неверный номер карты")}");
                if (!DateTime.TryParseExact(exp, "MM/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var until) || until.AddMonths(1) <= DateTime.UtcNow)
                    return Results.Redirect($"https://{FormHost}/cards/{txn}?error={Uri.EscapeDataString("Срок действия карты истёк")}");
                var cards = state.Cards.GetOrAdd(form.Account, _ => new List<JObject>());
                lock (cards)
                    cards.Add(new JObject
                    {
                        ["tokenId"] = Interlocked.Increment(ref _lastId),
                        ["pan"] = $"{digits[..6]}_{digits[^4..]}",
                        ["expiredCard"] = false,
                        ["scheme"] = digits[0] switch { '4' => "VISA", '5' => "MASTERCARD", _ => "MIR" },
                    });
                state.CardForms.TryRemove(txn, out _);
                return Results.Redirect(form.Callback);
            });
        }

        /// <summary>
        /// The shop account a request is for: the part of its reference number before "^".
        /// </summary>
        private static string Account(JObject body) => body.Value<string>("refNumber")?.Split('^')[0];

        private static List<JObject> Cards(CartState state, string account)
        {
            var cards = state.Cards.GetOrAdd(account ?? "", _ => new List<JObject>());
            lock (cards)
                return cards.ToList();
        }

        private static IResult Answer(CartState state, string account) =>
            Routes.Json(new { code = 0, message = "OK", tokens = Cards(state, account) });

        private static bool Luhn(string digits)
        {
            var sum = 0;
            for (var i = 0; i < digits.Length; i++)
            {
                var d = digits[digits.Length - 1 - i] - '0';
                if (i % 2 == 1 && (d *= 2) > 9)
                    d -= 9;
                sum += d;
            }
            return sum % 10 == 0;
        }
    }
}
