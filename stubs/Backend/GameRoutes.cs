// Stand-in for the New Year game's start on the account service (under /v2/api/personal-cabinet): a
// signed-in account trades its token for a new game session id (plain text, as the app reads it); any
// other token is refused.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Lanmerio.Backend
{
    internal static class GameRoutes
    {
        public static void Map(WebApplication app)
        {
            app.MapGet(AccountRoutes.Base + "/new-year-game/token", (HttpRequest request, AccountState accounts, GameState games) =>
            {
                var account = accounts.AccountOf(AccountRoutes.Token(request));
                return account == null
                    ? AccountRoutes.Error(401, "Требуется авторизация", 401)
                    : Results.Text(games.Issue(account.Phone));
            });
        }
    }
}
