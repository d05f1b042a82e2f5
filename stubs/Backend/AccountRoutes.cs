// Stand-in for the account service (personal cabinet, under /v2/api/personal-cabinet) and the loyalty
// program's card basics (/v2/api/loyalty): tokens L10/L20/L80 issued and checked, SMS codes sent per
// phone and checked, the profile read and saved, accounts created, the phone changed, sign-out; the
// card's balance, code and enrollment, and its wallet pass link (/v2/api/wallet). Errors come as 400
// with the service's code and message.
using Lanmerio.Common.Cashback.Wallet.DTO;
using Lanmerio.Common.LoyaltyProgram.Dtos;
using Lanmerio.Common.LoyaltyProgram.Dtos.Balance;
using Lanmerio.Common.PersonalCabinet.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Lanmerio.Backend
{
    internal static class AccountRoutes
    {
        /// <summary>
        /// Besides these routes, the filter in AccessRoutes matches this prefix: it refuses
        /// requests under it whose deviceid has a build below the minimum, and it stops /token/80
        /// for a blocked phone before the handler here runs.
        /// </summary>
        public const string Base = "/v2/api/personal-cabinet";
        public const string Loyalty = "/v2/api/loyalty";
        public const string Wallet = "/v2/api/wallet";
        /// <summary>
        /// Wrong pins are counted per phone in WrongCodes, and the count that AddOrUpdate returns
        /// is compared with this limit. The first and second wrong pin give 303; the third reaches
        /// 3, drops the code and gives 306.
        /// </summary>
        private const int MaxWrongCodes = 3;

        /// <summary>
        /// Every handler shares the one AccountState taken from the app's services, so a token,
        /// code or account made by one route is seen by all the others, the loyalty routes
        /// included.
        /// </summary>
        public static void Map(WebApplication app)
        {
            var state = app.Services.GetRequiredService<AccountState>();

            // Anyone gets a level-10 token with no check, and Issue is given no account here.
            app.MapPost(Base + "/token/10", () => Routes.Json(new TokenDto { AccessToken = state.Issue(10) }));

            // Only the presence of login and password is checked, so any non-empty pair gets a
            // level-20 token.
            app.MapPost(Base + "/token/20", (HttpRequest request) =>
                string.IsNullOrEmpty(request.Query["login"]) || string.IsNullOrEmpty(request.Query["password"])
                    ? Error(302, "Неверный логин или пароль")
                    : Routes.Json(new TokenDto { AccessToken = state.Issue(20) }));

            // Only checks that the raw Authorization value is a key of Tokens. A token of any
            // level counts as valid, and a missing header is read as an empty string.
            app.MapGet(Base + "/token/validate", (HttpRequest request) =>
                Routes.Json(new ValidateTokenDto { Validate = state.Tokens.ContainsKey(Token(request)) }));

            // The phone's status (0 new, 1 registered, 2 needs an e-mail); a code is sent to it.
            app.MapPost(Base + "/phone/check", (HttpRequest request) =>
            {
                // The comparison is >=, so a level-80 token also passes this level-20 check.
                if (!HasLevel(state, request, 20))
                    return Error(102, "Токен недействителен", 401);
                // Non-digits are stripped first, so "+7 (900) 123-45-67" becomes "79001234567" and
                // is accepted. Ten or twelve digits give null.
                var phone = Phone(request);
                if (phone == null)
                    return Error(300, "Неверный номер телефона");
                // The code is sent before the status is worked out, so a phone with no account
                // also gets one.
                state.SendCode(phone);
                // No stored account gives 0, an account whose status is "mail_req" gives 2, and
                // any other stored account gives 1.
                var status = !state.Accounts.TryGetValue(phone, out var account) ? 0 : account.Profile.UserStatus == "mail_req" ? 2 : 1;
                return Routes.Json(new CheckPhoneDto { Result = status });
            });

            // A null phone falls into CheckCode's 304 branch. A token is issued only when
            // CheckCode returns null, and it is bound to the account that AccountOrNew gives for
            // the phone.
            app.MapPost(Base + "/token/80", (HttpRequest request) =>
            {
                var phone = Phone(request);
                var error = CheckCode(state, phone, request.Query["pin"]);
                return error ?? Routes.Json(new TokenDto { AccessToken = state.Issue(80, state.AccountOrNew(phone)) });
            });

            // ByEmail matches ignoring case and gives null for an empty e-mail, so a missing
            // e-mail and a wrong password both get 302.
            app.MapPost(Base + "/token/80/email", (HttpRequest request) =>
            {
                var account = ByEmail(state, request.Query["email"]);
                return account == null || account.Password != request.Query["password"]
                    ? Error(302, "Неверный e-mail или пароль")
                    : Routes.Json(new TokenDto { AccessToken = state.Issue(80, account) });
            });

            // The signed-in phone joins the e-mail account; the phone's own new account is dropped.
            app.MapPost(Base + "/token/80/bind-phone", (HttpRequest request) =>
            {
                // The token is checked before the e-mail. MovePhone stores the e-mail account
                // under the signed-in phone and overwrites that phone's entry in Accounts.
                var phoneAccount = state.AccountOf(Token(request));
                var account = ByEmail(state, request.Query["email"]);
                if (phoneAccount == null)
                    return Error(102, "Токен недействителен", 401);
                if (account == null || account.Password != request.Query["password"])
                    return Error(302, "Неверный e-mail или пароль");
                MovePhone(state, account, phoneAccount.Phone);
                return Routes.Json(new TokenDto { AccessToken = state.Issue(80, account) });
            });

            // The body is read before any check. A null body leaves account null, so body.Password
            // is only reached once the body is known to be non-null.
            app.MapPost(Base + "/account/check", async (HttpRequest request) =>
            {
                var phoneAccount = state.AccountOf(Token(request));
                var body = await Routes.Body<CheckAccountRequestDto>(request);
                var account = ByEmail(state, body?.Email);
                if (phoneAccount == null)
                    return Error(102, "Токен недействителен", 401);
                // This route answers a wrong e-mail or password with 402, while the sign-in routes
                // use 302.
                if (account == null || account.Password != body.Password)
                    return Error(402, "Неверный e-mail или пароль");
                // The phone that needed an e-mail joins the e-mail's account, and its sign-in with it.
                if (account != phoneAccount)
                {
                    MovePhone(state, account, phoneAccount.Phone);
                    // Each token bound to the phone's account is rebound to the e-mail account, so
                    // the app's current token keeps working for the merged account. The matches
                    // are copied to a list before the loop writes to Tokens.
                    foreach (var issued in state.Tokens.Where(t => t.Value.Account == phoneAccount).ToList())
                        state.Tokens[issued.Key] = issued.Value with { Account = account };
                }
                return Routes.Json(new BasePersonalCabinetResponseDto());
            });

            app.MapGet(Base + "/profile", (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                return account == null ? Error(102, "Токен недействителен", 401) : Routes.Json(new ProfileResponseDto { Profile = account.Profile });
            });

            // Editing is allowed only for a registered account. Keeping the account's own e-mail
            // is fine; an e-mail held by another account gives 202.
            app.MapPut(Base + "/profile", async (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                if (!state.IsRegistered(account))
                    return Error(300, "Пользователь не зарегистрирован");
                var profile = await Routes.Body<ProfileDto>(request);
                var owner = ByEmail(state, profile?.Mail);
                if (owner != null && owner != account)
                    return Error(202, "Этот e-mail уже привязан к другому аккаунту");
                Save(account, profile);
                return Routes.Json(new ProfileResponseDto { Profile = account.Profile });
            });

            // This route is the opposite of the profile update: it fails with 203 once the account
            // is registered, and it refuses any e-mail already stored on an account.
            app.MapPost(Base + "/account", async (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                if (state.IsRegistered(account))
                    return Error(203, "Аккаунт с этим телефоном уже зарегистрирован");
                var profile = await Routes.Body<ProfileDto>(request);
                var owner = ByEmail(state, profile?.Mail);
                if (owner != null)
                    return Error(202, "Этот e-mail уже привязан к другому аккаунту");
                Save(account, profile);
                // The fields that mark the account as created: the status, the confirmation date
                // as day.month.year in UTC, and a new id from NewAccountId.
                account.Profile.UserStatus = "active";
                account.Profile.ConfirmPhoneDt = DateTime.UtcNow.ToString("dd.MM.yyyy");
                account.Profile.PhoneConfirmation = true;
                account.Profile.MagentoAccountId = state.NewAccountId();
                // The account is stored under its phone, and the level-80 token in the reply is
                // bound to it.
                state.Accounts[account.Phone] = account;
                return Routes.Json(new CreateNewAccountResponseDto { Profile = account.Profile, AccessToken = state.Issue(80, account) });
            });

            // Every signed-in account gets the same Subscriptions value.
            app.MapGet(Base + "/subscriptions", (HttpRequest request) =>
                state.AccountOf(Token(request)) == null
                    ? Error(102, "Токен недействителен", 401)
                    : Routes.Json(state.Subscriptions));

            // A code to the new phone, unless it belongs to another account.
            app.MapPost(Base + "/phone/verify/begin", (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                var phone = Phone(request);
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                if (phone == null)
                    return Error(300, "Неверный номер телефона");
                // A phone already held by this same account passes, so the code can be sent again
                // to the account's own phone.
                if (state.Accounts.TryGetValue(phone, out var owner) && owner != account)
                    return Error(201, "Этот телефон привязан к другому аккаунту");
                state.SendCode(phone);
                return Routes.Json(new BasePersonalCabinetResponseDto());
            });

            app.MapPost(Base + "/phone/verify", (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                var phone = Phone(request);
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                // Re-confirming the registered account's own phone gives 301.
                if (account.Phone == phone && state.IsRegistered(account))
                    return Error(301, "Телефон уже подтвержден");
                // The ownership check runs before CheckCode, so a pin sent for a phone of another
                // account is neither used up nor counted as wrong.
                if (phone != null && state.Accounts.TryGetValue(phone, out var owner) && owner != account)
                    return Error(201, "Этот телефон привязан к другому аккаунту");
                var error = CheckCode(state, phone, request.Query["pin"]);
                if (error != null)
                    return error;
                MovePhone(state, account, phone);
                return Routes.Json(new BasePersonalCabinetResponseDto());
            });

            app.MapPost(Base + "/logout", (HttpRequest request) =>
            {
                var token = Token(request);
                var account = state.AccountOf(token);
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                // forAll counts only when bool.TryParse accepts it as true; any other value
                // removes just the calling token.
                var forAll = bool.TryParse(request.Query["forAll"], out var all) && all;
                // && binds tighter than ||, so the match is either this token or, with forAll,
                // every token bound to the account.
                foreach (var issued in state.Tokens.Where(t => t.Key == token || forAll && t.Value.Account == account).ToList())
                    state.Tokens.TryRemove(issued.Key, out _);
                return Routes.Json(new LogoutResponseDto());
            });

            MapLoyalty(app, state);
        }

        private static void MapLoyalty(WebApplication app, AccountState state)
        {
            app.MapGet(Loyalty + "/balance", (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                // Both the payload code and the HTTP status are 404 here.
                if (account.Card == null)
                    return Error(404, "Карта не найдена", 404);
                return Routes.Json(new LoyaltyProgramBalanceResponseDto
                {
                    IdentifierNumber = account.Card.Number,
                    Status = account.Card.Status,
                    Balance = new LoyaltyBalanceDto
                    {
                        Balances = account.Card.Points.Select(p => new LoyaltyBalanceItemDto { PointsType = p.Key, Points = p.Value }).ToList(),
                    },
                });
            });

            // The code shown at the till: the card number and the minute it was made, so it changes.
            app.MapGet(Loyalty + "/qr-code", (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                return account.Card == null
                    ? Error(404, "Карта не найдена", 404)
                    : Routes.Json(new LoyaltyProgramQrCodeResponseDto { QrCode = $"{account.Card.Number}{DateTime.UtcNow:yyMMddHHmm}" });
            });

            // Google Wallet's pass of the card: it can be added while the account has a card; the
            // link adds the pass made for that card's number.
            app.MapGet(Wallet + "/loyalty/android/check", (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                return account.Card == null ? Error(404, "Карта не найдена", 404) : Routes.Json(new PassCheckAndroidDTO { CanAdd = true });
            });

            app.MapGet(Wallet + "/loyalty/android", (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                if (account == null)
                    return Error(102, "Токен недействителен", 401);
                return account.Card == null
                    ? Error(404, "Карта не найдена", 404)
                    : Routes.Json(new PassAndroidDTO { AddUrl = $"{request.Scheme}://{request.Host}{Wallet}/pass/{account.Card.Number}" });
            });

            app.MapPost(Loyalty + "/enrollment", (HttpRequest request) =>
            {
                var account = state.AccountOf(Token(request));
                // An unregistered account gets the same 102/401 as a bad token.
                if (account == null || !state.IsRegistered(account))
                    return Error(102, "Токен недействителен", 401);
                // ??= keeps an existing card, so enrolling again returns the same id. The
                // profile's LoyaltyId is set to that id either way.
                account.Card ??= state.NewCard();
                account.Profile.LoyaltyId = account.Card.Id.ToString();
                return Routes.Json(new LoyaltyEnrollmentDto { LoyaltyId = account.Card.Id });
            });
        }

        /// <summary>
        /// Null when the code is the one last sent to the phone (it is then used up); otherwise the
        /// error: wrong, none sent (expired), or too many wrong tries (the code is dropped).
        /// </summary>
        private static IResult CheckCode(AccountState state, string phone, string pin)
        {
            if (phone == null || !state.Codes.TryGetValue(phone, out var code))
                return Error(304, "Код устарел, запросите новый");
            if (code == pin)
            {
                // Removing the code makes it single-use: a second try with the same pin gets 304.
                state.Codes.TryRemove(phone, out _);
                return null;
            }

            if (state.WrongCodes.AddOrUpdate(phone, 1, (_, n) => n + 1) < MaxWrongCodes)
                return Error(303, "Неверный код");
            state.Codes.TryRemove(phone, out _);
            return Error(306, $"Код введен неверно {MaxWrongCodes} раза. Запросите новый код");
        }

        private static void MovePhone(AccountState state, AccountState.Account account, string phone)
        {
            // The account's old key is found by reference and removed. The account is then stored
            // under the new phone, which replaces any other entry already under that phone.
            var key = state.Accounts.FirstOrDefault(a => a.Value == account).Key;
            if (key != null)
                state.Accounts.TryRemove(key, out _);
            account.Phone = phone;
            account.Profile.TelNumForReg = phone;
            account.Profile.PhoneConfirmation = true;
            // Only "mail_req" is moved to "active"; any other status is kept.
            if (account.Profile.UserStatus == "mail_req")
                account.Profile.UserStatus = "active";
            state.Accounts[phone] = account;
        }

        /// <summary>
        /// Region, City, Subscribes and PrivacyPolicyFlag keep their stored values when the body
        /// leaves them null. Every other field copied here is overwritten, even with null. Phone,
        /// status and ids are not touched.
        /// </summary>
        private static void Save(AccountState.Account account, ProfileDto profile)
        {
            var saved = account.Profile;
            saved.GivenName = profile.GivenName;
            saved.Sn = profile.Sn;
            saved.Patronymic = profile.Patronymic;
            saved.Mail = profile.Mail;
            saved.Sex = profile.Sex;
            saved.Birthday = profile.Birthday;
            saved.Region = profile.Region ?? saved.Region;
            saved.City = profile.City ?? saved.City;
            saved.Subscribes = profile.Subscribes ?? saved.Subscribes;
            saved.PrivacyPolicyFlag = profile.PrivacyPolicyFlag ?? saved.PrivacyPolicyFlag;
            saved.LoyaltyFlag = profile.LoyaltyFlag;
            saved.EreceiptFlag = profile.EreceiptFlag;
        }

        private static AccountState.Account ByEmail(AccountState state, string email) =>
            string.IsNullOrEmpty(email) ? null : state.Accounts.Values.FirstOrDefault(a => string.Equals(a.Profile.Mail, email, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// A missing or unknown token fails the check.
        /// </summary>
        private static bool HasLevel(AccountState state, HttpRequest request, int level) =>
            state.Tokens.TryGetValue(Token(request), out var issued) && issued.Level >= level;

        /// <summary>
        /// The header is used raw, with no scheme prefix stripped, and a missing header reads as an
        /// empty string.
        /// </summary>
        internal static string Token(HttpRequest request) => request.Headers.Authorization.ToString();

        /// <summary>
        /// The phone's 11 digits, or null when it has not 11.
        /// </summary>
        private static string Phone(HttpRequest request)
        {
            var digits = new string(request.Query["phone"].ToString().Where(char.IsDigit).ToArray());
            return digits.Length == 11 ? digits : null;
        }

        /// <summary>
        /// The HTTP status is 400 unless the caller passes another one (401 for bad tokens, 404 for
        /// a missing card); the service's own code travels in Error.
        /// </summary>
        internal static IResult Error(int code, string message, int status = 400) =>
            Routes.Json(new BasePersonalCabinetResponseDto { Error = code, Message = message }, status);
    }
}
