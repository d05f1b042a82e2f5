// Stand-in for the account service's and loyalty program's data (personal cabinet): accounts by phone
// with their profile (each with its own shop account number) and loyalty card, the SMS codes sent to
// each phone, and the tokens issued (level and the phone they were issued for). Seeded from
// seed.json's "accounts" section.
using System.Collections.Concurrent;
using Lanmerio.Common.PersonalCabinet.DTO;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class AccountState
    {
        private readonly Random _random = new Random();

        public AccountState(ShopState shop)
        {
            var seed = shop.Seed["accounts"];
            foreach (var account in seed["users"].ToObject<List<Account>>())
                Accounts[account.Phone ?? account.Profile.Mail] = account;
            Subscriptions = seed["subscriptions"].ToObject<SubscriptionsListDto>();
            // New cards and accounts take numbers after the seeded ones.
            _lastCardId = Math.Max(_lastCardId, Accounts.Values.Max(a => a.Card?.Id ?? 0));
            _lastAccountId = Accounts.Values.Max(a => a.Profile.MagentoAccountId);
        }

        /// <summary>
        /// The kinds of news a user may subscribe to, and the ways they are sent.
        /// </summary>
        public SubscriptionsListDto Subscriptions { get; }

        private int _lastCardId = 1000;

        private int _lastAccountId;

        /// <summary>
        /// The shop account number of an account registered now.
        /// </summary>
        public int NewAccountId() => Interlocked.Increment(ref _lastAccountId);

        public Card NewCard()
        {
            var id = Interlocked.Increment(ref _lastCardId);
            lock (_random)
                return new Card { Id = id, Number = "2775" + _random.NextInt64(100000000L, 999999999L), Status = "ACTIVE" };
        }

        /// <summary>
        /// Accounts by phone (11 digits, as the app sends it), or by e-mail for one with no phone.
        /// </summary>
        public ConcurrentDictionary<string, Account> Accounts { get; } = new ConcurrentDictionary<string, Account>();

        /// <summary>
        /// The last SMS code sent to each phone; the SMS stand-in prints it too.
        /// </summary>
        public ConcurrentDictionary<string, string> Codes { get; } = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Wrong codes entered for each phone since its last code was sent.
        /// </summary>
        public ConcurrentDictionary<string, int> WrongCodes { get; } = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Issued tokens: their level and, for L80, the phone (account) they sign in.
        /// </summary>
        public ConcurrentDictionary<string, IssuedToken> Tokens { get; } = new ConcurrentDictionary<string, IssuedToken>();

        public string Issue(int level, Account account = null)
        {
            var token = $"L{level}-{Guid.NewGuid():N}";
            Tokens[token] = new IssuedToken(level, account);
            return token;
        }

        /// <summary>
        /// The account an L80 token signs in, or null for any other token.
        /// </summary>
        public Account AccountOf(string token) =>
            token != null && Tokens.TryGetValue(token, out var issued) && issued.Level == 80 ? issued.Account : null;

        /// <summary>
        /// The registered account of the phone, or a new one not yet registered (its profile holds
        /// only the phone).
        /// </summary>
        public Account AccountOrNew(string phone) =>
            Accounts.TryGetValue(phone, out var account) ? account : new Account { Phone = phone, Profile = new ProfileDto { TelNumForReg = phone } };

        public bool IsRegistered(Account account) => Accounts.Values.Contains(account);


        /// <summary>
        /// A new code for the phone, sent by the SMS stand-in (printed).
        /// </summary>
        public string SendCode(string phone)
        {
            string code;
            lock (_random)
                code = _random.Next(0, 10000).ToString("D4");
            Codes[phone] = code;
            WrongCodes[phone] = 0;
            Console.WriteLine($"SMS to +{phone}: {code} — код подтверждения");
            return code;
        }

        public sealed record IssuedToken(int Level, Account Account);

        public sealed class Account
        {
            public string Phone { get; set; }

            public string Password { get; set; }

            public ProfileDto Profile { get; set; }

            /// <summary>
            /// The loyalty card; none until the account enrolls one.
            /// </summary>
            public Card Card { get; set; }
        }

        public sealed class Card
        {
            public int Id { get; set; }

            public string Number { get; set; }

            public string Status { get; set; }

            public Dictionary<string, decimal> Points { get; set; } = new Dictionary<string, decimal>();
        }
    }
}
