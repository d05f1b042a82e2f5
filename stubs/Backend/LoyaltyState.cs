// Stand-in for the loyalty program's data beyond the card basics (which AccountState keeps): each
// card's operations history with its receipts, its points waiting to be booked and the batches of
// points to expire, the social status, the plastic cards issued (number and CVC) and the greetings.
// Dates are seeded as days from today. Seeded from seed.json's "loyalty" section.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class LoyaltyState
    {
        private long _lastTransactionId = 9000;

        public LoyaltyState(ShopState shop)
        {
            var seed = shop.Seed["loyalty"];
            PlasticCards = seed["plasticCards"].ToObject<List<PlasticCard>>();
            Greetings = seed["greetings"].ToObject<List<Greeting>>();
            FundName = (string)seed["fundName"];
            foreach (var card in seed["cards"])
            {
                var history = card.ToObject<CardHistory>();
                foreach (var operation in card["operations"])
                    history.Operations.Add(Operation.FromSeed(operation));
                Cards[(int)card["cardId"]] = history;
            }
        }

        /// <summary>
        /// The plastic cards issued, which a user may attach by number and CVC.
        /// </summary>
        public List<PlasticCard> PlasticCards { get; }

        public List<Greeting> Greetings { get; }

        /// <summary>
        /// The charity fund points may be donated to.
        /// </summary>
        public string FundName { get; }

        /// <summary>
        /// Each card's history, by the card's id (kept when the card is reissued or reattached).
        /// </summary>
        public Dictionary<int, CardHistory> Cards { get; } = new Dictionary<int, CardHistory>();

        public CardHistory Of(AccountState.Card card)
        {
            lock (Cards)
            {
                if (!Cards.TryGetValue(card.Id, out var history))
                    Cards[card.Id] = history = new CardHistory();
                return history;
            }
        }

        /// <summary>
        /// Records an operation that moved points of the card now; its id is a new one.
        /// </summary>
        public Operation Record(AccountState.Card card, string type, decimal points, string comments)
        {
            var operation = new Operation
            {
                TransactionId = Interlocked.Increment(ref _lastTransactionId),
                OperationType = type,
                Date = DateTime.Now,
                Points = new Dictionary<string, decimal> { ["AUCH_PT"] = points },
                Comments = comments,
            };
            operation.TransactionNumber = $"T-{operation.TransactionId}";
            lock (Cards)
                Of(card).Operations.Add(operation);
            return operation;
        }

        public sealed class PlasticCard
        {
            public string Number { get; set; }

            public string Cvc { get; set; }
        }

        public sealed class Greeting
        {
            public string Slug { get; set; }

            public string Title { get; set; }

            public string Description { get; set; }
        }

        public sealed class CardHistory
        {
            /// <summary>
            /// Whether the card holder's social status (pensioner) is confirmed.
            /// </summary>
            public bool SocialStatus { get; set; }

            [JsonIgnore]
            public List<Operation> Operations { get; } = new List<Operation>();

            /// <summary>
            /// The batches of points to expire: points, type and days from today.
            /// </summary>
            public List<Expiration> Expirations { get; set; } = new List<Expiration>();
        }

        public sealed class Expiration
        {
            public decimal Points { get; set; }

            public string PointsType { get; set; } = "AUCH_PT";

            public int Days { get; set; }
        }

        public sealed class Operation
        {
            public long TransactionId { get; set; }

            public string TransactionNumber { get; set; }

            /// <summary>
            /// The operation type's name as the server sends it (Purchase, Order, PointsRecieved…).
            /// </summary>
            public string OperationType { get; set; }

            public DateTime Date { get; set; }

            public decimal Total { get; set; }

            /// <summary>
            /// Where it was made: a code of a purchase in a shop (S), none for an order delivered.
            /// </summary>
            public string Source { get; set; }

            /// <summary>
            /// The points the operation added (positive) or took (negative), by their type.
            /// </summary>
            public Dictionary<string, decimal> Points { get; set; } = new Dictionary<string, decimal>();

            public string StoreExternalId { get; set; }

            public string Comments { get; set; }

            /// <summary>
            /// The points still waiting to be booked, and the day they will be.
            /// </summary>
            public decimal DelayedPoints { get; set; }

            public DateTime? DelayedBookDate { get; set; }

            public List<JObject> Products { get; set; } = new List<JObject>();

            public static Operation FromSeed(JToken seed)
            {
                var operation = seed.ToObject<Operation>();
                operation.Date = DateTime.Today.AddDays(-(int)seed["daysAgo"]).AddHours((double?)seed["hour"] ?? 12);
                if (seed["delayedInDays"] != null)
                    operation.DelayedBookDate = DateTime.Today.AddDays((int)seed["delayedInDays"]);
                return operation;
            }
        }
    }
}
