// Stand-in for the loyalty program's server (under /v2/api/loyalty) beyond the card basics that
// AccountRoutes serves: the operations history and a receipt, points to expire and points waiting to
// be booked, the social status, points sent to another member or donated to the fund (moved between
// the cards' balances, never more than the sender has), the card blocked, reissued or replaced by a
// plastic card (its number and CVC checked), and the greetings of the admin tool.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Lanmerio.Common.LoyaltyProgram.Dtos;

namespace Lanmerio.Backend
{
    /// <summary>
    /// Registers the loyalty endpoints on the app. Every one except the greetings endpoint goes
    /// through WithCard, which turns the request's token into its account's card, or else answers
    /// error 102 (status 401) or 404 before the handler runs. Card histories come from LoyaltyState
    /// by card id and are created empty on first read. Both point transfers go through Move. It
    /// parses pointsAmount and, under a lock on the card, takes that amount from the sender's
    /// AUCH_PT balance. It then runs the give callback, which credits the recipient or does nothing
    /// for the fund, and records a negative PointsGivenAway operation.
    /// </summary>
    internal static class LoyaltyRoutes
    {
        private const string Points = "AUCH_PT";

        public static void Map(WebApplication app)
        {
            var accounts = app.Services.GetRequiredService<AccountState>();
            var state = app.Services.GetRequiredService<LoyaltyState>();
            var shop = app.Services.GetRequiredService<ShopState>();
            var loyalty = AccountRoutes.Loyalty;

            app.MapGet(loyalty + "/purchases", (HttpRequest request) => WithCard(accounts, request, card =>
            {
                lock (state.Cards)
                    return Routes.Json(state.Of(card).Operations.OrderByDescending(o => o.Date).Select(o => new
                    {
                        transactionId = o.TransactionId,
                        transactionNumber = o.TransactionNumber,
                        operationType = o.OperationType,
                        dateOperation = o.Date,
                        total = o.Total,
                        pointsBalances = Balances(o),
                        source = o.Source,
                        storeExternalId = o.StoreExternalId,
                        comments = o.Comments,
                    }).ToList());
            }));

            app.MapGet(loyalty + "/transactions/{transactionId}", (HttpRequest request, long transactionId) => WithCard(accounts, request, card =>
            {
                LoyaltyState.Operation operation;
                lock (state.Cards)
                    operation = state.Of(card).Operations.FirstOrDefault(o => o.TransactionId == transactionId);
                return operation == null
                    ? AccountRoutes.Error(404, "Операция не найдена", 404)
                    : Routes.Json(new
                    {
                        typeName = operation.OperationType == "Order" ? "Заказ" : "Покупка",
                        date = operation.Date,
                        totalValue = operation.Total,
                        pointsBalances = Balances(operation),
                        delayedPoints = operation.DelayedPoints,
                        delayedPointsBookDate = operation.DelayedBookDate,
                        products = operation.Products,
                    });
            }));

            // The batches still to come, nearest first.
            app.MapGet(loyalty + "/points/expiration", (HttpRequest request) => WithCard(accounts, request, card =>
                Routes.Json(state.Of(card).Expirations.Where(e => e.Days >= 0).OrderBy(e => e.Days)
                    .Select(e => new { points = e.Points, expirationDate = DateTime.Today.AddDays(e.Days), pointsType = e.PointsType }).ToList())));

            // Points waiting to be booked, in hundredths as the server counts them.
            app.MapGet(loyalty + "/points/delayed", (HttpRequest request) => WithCard(accounts, request, card =>
            {
                lock (state.Cards)
                    return Routes.Json(new
                    {
                        delayedPoints = state.Of(card).Operations.Where(o => o.DelayedPoints > 0 && o.DelayedBookDate >= DateTime.Today)
                            .OrderBy(o => o.DelayedBookDate)
                            .Select(o => new { points = o.DelayedPoints * 100, pointsType = Points, customerId = card.Id, bookDate = o.DelayedBookDate, transactionDate = o.Date, transactionId = o.TransactionId, transactionNumber = o.TransactionNumber })
                            .ToList(),
                    });
            }));

            app.MapGet(loyalty + "/social-status", (HttpRequest request) => WithCard(accounts, request, card =>
            {
                var confirmed = state.Of(card).SocialStatus;
                return Routes.Json(new LoyaltyProgramSocialStatusResponseDto
                {
                    Code = "SOCIAL_STATUS",
                    Value = confirmed,
                    Segments = confirmed ? new List<LoyaltyProgramSegmentDto> { new LoyaltyProgramSegmentDto { Code = "retired", Id = 1 } } : new List<LoyaltyProgramSegmentDto>(),
                });
            }));

            // Points to the member with that phone; the answer's error 302 names what is wrong.
            app.MapPost(loyalty + "/points/transfer/user", (HttpRequest request) => WithCard(accounts, request, card =>
            {
                var phone = request.Query["phoneNumber"].ToString();
                if (!accounts.Accounts.TryGetValue(phone, out var recipient) || recipient.Card == null || recipient.Card == card)
                    return Routes.Json(new PointsTransferResponseDto { Error = 302, Message = "Запись не найдена" });
                return Move(state, card, request, $"Перевод на номер +{phone}", amount =>
                {
                    recipient.Card.Points[Points] = recipient.Card.Points.GetValueOrDefault(Points) + amount;
                    state.Record(recipient.Card, "PointsRecieved", amount, "Перевод от участника программы");
                });
            }));

            app.MapPost(loyalty + "/points/transfer/fund", (HttpRequest request) => WithCard(accounts, request, card =>
                Move(state, card, request, state.FundName, _ => { })));

            app.MapPost(loyalty + "/card/block", (HttpRequest request) => WithCard(accounts, request, card =>
            {
                card.Status = "BLOCKED";
                return Routes.Json(new LoyaltyProgramBlockCardResponseDto());
            }));

            // A new virtual card when no number is given; otherwise the plastic card of that number
            // and CVC (error 1 when they do not match, 2 when it is this card already).
            app.MapPost(loyalty + "/card/reissue", (HttpRequest request) => WithCard(accounts, request, card =>
            {
                var number = request.Query["cardNumber"].ToString().Replace(" ", string.Empty);
                if (number.Length == 0)
                {
                    card.Number = accounts.NewCard().Number;
                    card.Status = "ACTIVE";
                    return Routes.Json(new LoyaltyProgramBlockCardResponseDto());
                }

                var plastic = state.PlasticCards.FirstOrDefault(p => p.Number == number);
                if (plastic == null || plastic.Cvc != request.Query["cardCvvNumber"])
                    return Routes.Json(new LoyaltyProgramBlockCardResponseDto { Error = 1, Message = "Неверный номер карты или CVV-код" });
                if (card.Number == number)
                    return Routes.Json(new LoyaltyProgramBlockCardResponseDto { Error = 2, Message = "Карта уже привязана к вашему номеру" });
                if (accounts.Accounts.Values.Any(a => a.Card?.Number == number))
                    return Routes.Json(new LoyaltyProgramBlockCardResponseDto { Error = 3, Message = "Карта привязана к другому участнику" });
                card.Number = number;
                card.Status = "ACTIVE";
                return Routes.Json(new LoyaltyProgramBlockCardResponseDto());
            }));

            // The first greeting (in the seed's order) of the categories asked for.
            app.MapGet(loyalty + "/greetings", (HttpRequest request) =>
                !AdminRoutes.IsIssuedKey(request, shop)
                    ? Results.Unauthorized()
                    : Routes.Json(state.Greetings.Where(g => request.Query["slug"].Contains(g.Slug))
                        .Select(g => new LoyaltyProgramGreetingDto { Title = g.Title, Description = g.Description }).ToList()));
        }

        /// <summary>
        /// Takes the amount asked for from the card's points, when it has that many, passes it on
        /// and records it in the card's history.
        /// </summary>
        private static IResult Move(LoyaltyState state, AccountState.Card card, HttpRequest request, string comments, Action<decimal> give)
        {
            if (!int.TryParse(request.Query["pointsAmount"], out var amount) || amount <= 0)
                return Routes.Json(new PointsTransferResponseDto { Error = 302, Message = "pointsAmount must be greater than 0" });
            lock (card)
            {
                var balance = card.Points.GetValueOrDefault(Points);
                if (amount > balance)
                    return Routes.Json(new PointsTransferResponseDto { Error = 302, Message = $"pointsAmount must be less than or equal to {balance:0}" });
                card.Points[Points] = balance - amount;
            }

            give(amount);
            state.Record(card, "PointsGivenAway", -amount, comments);
            return Routes.Json(new PointsTransferResponseDto());
        }

        private static IResult WithCard(AccountState accounts, HttpRequest request, Func<AccountState.Card, IResult> answer)
        {
            var account = accounts.AccountOf(AccountRoutes.Token(request));
            if (account == null)
                return AccountRoutes.Error(102, "Токен недействителен", 401);
            return account.Card == null ? AccountRoutes.Error(404, "Карта не найдена", 404) : answer(account.Card);
        }

        private static object Balances(LoyaltyState.Operation operation) =>
            operation.Points.Select(p => new { pointsType = p.Key, points = p.Value }).ToList();
    }
}
