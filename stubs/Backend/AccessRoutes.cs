// Stand-in for the refusals in front of the shop's servers, from AccessState: the filter turns away a
// request from a VPN exit with a bare 403; it learns each device's app build from the User-Agent
// ("lanmerio/<build> android/<os>") of the admin-tool requests signed with the device's udid key, and answers
// the personal cabinet's requests of a device whose build is below the minimum with its 403 page (the app
// reads that page as "update the app"); the personal cabinet gives no token to a blocked account (error 305).
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Lanmerio.Backend
{
    internal static class AccessRoutes
    {
        public const string RefusedPage = "<html><body><h1>Доступ к сайту ограничен</h1><p>Версия приложения устарела.</p></body></html>";

        public static void Map(WebApplication app)
        {
            var access = app.Services.GetRequiredService<AccessState>();
            var shop = app.Services.GetRequiredService<ShopState>();
            app.Use(async (context, next) =>
            {
                var request = context.Request;
                if (access.VpnAddresses.ContainsKey(context.Connection.RemoteIpAddress?.ToString() ?? string.Empty))
                {
                    context.Response.StatusCode = StatusCodes.Status403Forbidden;
                    return;
                }

                var build = Build(request.Headers.UserAgent.ToString());
                var key = request.Headers.Authorization.ToString();
                var udid = shop.UdidKeys.FirstOrDefault(p => p.Value == key).Key;
                if (build != null && udid != null)
                    access.Builds[udid] = build.Value;

                if (request.Path.StartsWithSegments(AccountRoutes.Base)
                    && access.Builds.TryGetValue(request.Query["deviceid"].ToString(), out var deviceBuild) && access.IsTooOld(deviceBuild))
                {
                    context.Response.StatusCode = StatusCodes.Status403Forbidden;
                    context.Response.ContentType = "text/html; charset=utf-8";
                    await context.Response.WriteAsync(RefusedPage);
                    return;
                }

                var phone = new string(request.Query["phone"].ToString().Where(char.IsDigit).ToArray());
                if (request.Path == AccountRoutes.Base + "/token/80" && access.BlockedPhones.ContainsKey(phone))
                {
                    await AccountRoutes.Error(305, "Аккаунт заблокирован").ExecuteAsync(context);
                    return;
                }

                await next();
            });
        }

        /// <summary>
        /// The build in the app's User-Agent "lanmerio/&lt;build&gt; &lt;os&gt;/&lt;version&gt;"; null for another agent.
        /// </summary>
        private static int? Build(string userAgent) =>
            userAgent.StartsWith("lanmerio/") && int.TryParse(userAgent.Substring(9).Split(' ')[0], out var build) ? build : null;
    }
}
