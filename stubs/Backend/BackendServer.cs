// Stand-in for the shop's servers: builds the server replacement, an ASP.NET Core program on
// 127.0.0.1. Requests arrive from the device's network stand-in with the host they were meant for in
// X-Original-Host; each area's routes answer from the shared in-memory state, the same for every
// environment of the developer menu.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Lanmerio.Backend
{
    public sealed class BackendServer : IDisposable
    {
        private BackendServer(WebApplication app, ShopState state)
        {
            App = app;
            State = state;
        }

        public WebApplication App { get; }

        public ShopState State { get; }

        /// <summary>
        /// The address it listens on (the port chosen, when 0 was asked for).
        /// </summary>
        public string Url => App.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();

        /// <summary>
        /// Every request seen, as "METHOD host/path?query" with the time it came, for the example's
        /// and tests' output.
        /// </summary>
        public List<(DateTime At, string Request)> Requests { get; } = new List<(DateTime, string)>();

        public static BackendServer Start(string url = "http://127.0.0.1:0")
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            var state = ShopState.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            builder.Services.AddSingleton(state);
            builder.Services.AddSingleton(new AccountState(state));
            builder.Services.AddSingleton<FeedbackState>();
            builder.Services.AddSingleton<LoyaltyState>();
            builder.Services.AddSingleton<GameState>();
            builder.Services.AddSingleton(new CartState(state));
            builder.Services.AddSingleton<AccessState>();
            var app = builder.Build();
            var server = new BackendServer(app, state);

            app.Use(async (context, next) =>
            {
                lock (server.Requests)
                    server.Requests.Add((DateTime.UtcNow, $"{context.Request.Method} {Routes.Host(context)}{context.Request.Path}{context.Request.QueryString}"));
                await next();
            });
            // The developer menu's other environments: their admin tool serves the same under /api
            // (Production's under /v2/api); their other services differ from Production's by host only.
            app.Use(async (context, next) =>
            {
                if (AdminRoutes.OtherHosts.Contains(Routes.Host(context)) && context.Request.Path.StartsWithSegments("/api", out var rest))
                    context.Request.Path = AdminRoutes.Base + rest;
                await next();
            });
            app.UseRouting();
            AccessRoutes.Map(app);
            AdminRoutes.Map(app);
            StoreRoutes.Map(app);
            AccountRoutes.Map(app);
            CatalogRoutes.Map(app);
            StoreDirectoryRoutes.Map(app);
            InfoRoutes.Map(app);
            FeedbackRoutes.Map(app);
            GiftCardRoutes.Map(app);
            LoyaltyRoutes.Map(app);
            OrdersRoutes.Map(app);
            CarsRoutes.Map(app);
            CartRoutes.Map(app);
            PaymentRoutes.Map(app);
            AddressRoutes.Map(app);
            CardRoutes.Map(app);
            GameRoutes.Map(app);
            FavoritesRoutes.Map(app);
            PriceCheckerRoutes.Map(app);
            RecommendationRoutes.Map(app);
            ProductExtrasRoutes.Map(app);
            CheckoutExtrasRoutes.Map(app);
            app.MapFallback((HttpContext context) =>
            {
                Console.Error.WriteLine($"server replacement: no route for {context.Request.Method} {Routes.Host(context)}{context.Request.Path}");
                return Results.NotFound();
            });

            app.StartAsync().GetAwaiter().GetResult();
            return server;
        }

        public void Dispose()
        {
            App.StopAsync().GetAwaiter().GetResult();
            App.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
