using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Android.Common;
using Lanmerio.Backend;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Tests.Account;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Lanmerio.Tests.Home.HomePopupSteps;

namespace Lanmerio.Tests.Home
{
    public class GameTests
    {
        private const string GameUrl = "https://game.retail.example/new-year";

        private static GameState Games => TestApp.Server.App.Services.GetRequiredService<GameState>();

        /// <summary>
        /// The server's config runs the game from yesterday to tomorrow, and the app starts again.
        /// </summary>
        private static void StartTheGame(bool withBanner = false, params string[] animations)
        {
            TestApp.Server.State.AppConfig.Game = new GameConfig
            {
                GameEnabled = true, BeginsOn = DateTime.UtcNow.AddDays(-1), EndsOn = DateTime.UtcNow.AddDays(1), Url = GameUrl,
                PopupText = "Соберите подарки под ёлкой", ButtonText = "Играть сейчас",
                BannerAnimationUrl = withBanner ? "https://cdn.shop.example/game/banner.json" : null,
                Animations = animations.Select(a => new GameAnimation { AnimationUrl = a, CloseButtonEnabled = true, CloseButtonImageUrl = "https://cdn.shop.example/game/close.png" }).ToList(),
            };
            TestApp.WaitOutConfigCache();
            HomeSteps.Relaunch();
        }

        private static void EndTheGame()
        {
            TestApp.Server.State.AppConfig.Game = null;
            TestApp.WaitOutConfigCache();
            HomeSteps.Relaunch();
            HomeSteps.StartHome();
        }

        /// <summary>
        /// The popups home queues before the game's (the tooltip tour, when due) closed with back, as a
        /// user who skips them does; then the game's popup.
        /// </summary>
        private static View GamePopup() => TestApp.WaitFor(() =>
        {
            if (Dialog("TooltipFragment") != null)
                AndroidHost.PressBack();
            return Dialog("NewYearGamePopupDialogFragment") != null;
        }) ? Dialog("NewYearGamePopupDialogFragment").RequireView() : null;

        /// <summary>
        /// The New Year game: while the game runs, home's popup invites to it; "Играть сейчас" opens the game's page
        /// with the session id the server issued to the signed-in user. Its own pages stay in it,
        /// another site opens in the browser, and the page's "close" message closes the game.
        /// </summary>
        [Fact]
        public void NewYearGame_HomesPopupOpensTheGame_WithTheUsersSession()
        {
            AccountSteps.SignIn();
            try
            {
                StartTheGame();
                var popup = GamePopup();
                Assert.NotNull(popup);
                Assert.Equal("Соберите подарки под ёлкой", popup.FindViewById<TextView>(Resource.Id.popupText).Text);
                Assert.False(popup.FindViewById<CheckBox>(Resource.Id.dontShowCheckBox).Checked);
                var play = popup.FindViewById<Button>(Resource.Id.playButton);
                Assert.Equal("Играть сейчас", play.Text);
                play.PerformClick();

                Assert.True(TestApp.WaitFor(() => HomeSteps.Find("NewYearGameFragment")?.View != null && Dialog("NewYearGamePopupDialogFragment") == null));
                var game = HomeSteps.Find("NewYearGameFragment").RequireView();
                var web = game.FindViewById<WebView>(Resource.Id.gameWebView);
                Assert.True(TestApp.WaitFor(() => web.Url != null && web.Visibility == ViewStates.Visible));
                var session = global::Android.Net.Uri.Parse(web.Url).GetQueryParameter("sessionId");
                Assert.Equal($"{GameUrl}?sessionId={session}&channel=M", web.Url);
                Assert.Equal(AccountSteps.RegisteredPhone, Games.Sessions[session]);

                web.ClickLink(GameUrl + "/level/2");
                Assert.Equal(GameUrl + "/level/2", web.Url);
                web.ClickLink("https://prizes.partner.example/gift");
                Assert.Equal(GameUrl + "/level/2", web.Url);
                Assert.True(TestApp.WaitFor(() => AndroidHost.ExternalIntents.Any(i => i.Data?.ToString() == "https://prizes.partner.example/gift")));

                ((JSPostMessageInterface)web.JavascriptInterfaces["jsBridge"]).OnPostMessage("{\"action\":\"close\"}");
                Assert.True(TestApp.WaitFor(() => HomeSteps.Find("NewYearGameFragment") == null && HomeSteps.Screen() == "HomeFragment"));
            }
            finally
            {
                EndTheGame();
                AccountSteps.SignOut();
            }
        }

        /// <summary>
        /// The game's rules: "Больше не показывать" checked on the popup keeps it away on the next
        /// start; a guest who taps home's game banner gets the game's error (no session without an
        /// account), and "Назад" closes it.
        /// </summary>
        [Fact]
        public void NewYearGame_DontShowAgainKeepsThePopupAway_AGuestGetsNoSession()
        {
            HomeSteps.StartHome();
            AccountSteps.SignOut();
            try
            {
                StartTheGame(withBanner: true);
                var popup = GamePopup();
                Assert.NotNull(popup);
                popup.FindViewById<CheckBox>(Resource.Id.dontShowCheckBox).Checked = true;
                popup.FindViewById<ImageView>(Resource.Id.closeButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => Dialog("NewYearGamePopupDialogFragment") == null));

                TestApp.WaitOutConfigCache();
                HomeSteps.Relaunch();
                Assert.True(TestApp.WaitFor(() => HomeSteps.Screen() == "HomeFragment"));
                var banner = TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.newYearPlayView);
                Assert.True(TestApp.WaitFor(() => banner.IsShown));
                System.Threading.Thread.Sleep(2000);
                Assert.Null(Dialog("NewYearGamePopupDialogFragment"));

                var before = Games.Sessions.Count;
                banner.PerformClick();
                Assert.True(TestApp.WaitFor(() => HomeSteps.Find("NewYearGameFragment")?.View?.FindViewById(Resource.Id.errorView).Visibility == ViewStates.Visible));
                var game = HomeSteps.Find("NewYearGameFragment").RequireView();
                Assert.False(string.IsNullOrEmpty(game.FindViewById<TextView>(Resource.Id.error_message).Text));
                Assert.Null(game.FindViewById<WebView>(Resource.Id.gameWebView).Url);
                Assert.Equal(before, Games.Sessions.Count);
                game.FindViewById<Button>(Resource.Id.back_button).PerformClick();
                Assert.True(TestApp.WaitFor(() => HomeSteps.Find("NewYearGameFragment") == null));
            }
            finally
            {
                Lanmerio.Tests.Home.HomePopupSteps.Admin.GamePopupDontShowFlag = false;
                EndTheGame();
            }
        }
    
        /// <summary>
        /// The New Year game's animated popup: with the game's animations in the config, home shows the next one
        /// (after the first, the device's stored turn moves on: the second), once; its close button
        /// closes it, and the next start shows the plain invitation instead.
        /// </summary>
        [Fact]
        public void NewYearGame_AnimatedPopupOnce_ThenTheInvitation()
        {
            HomeSteps.StartHome();
            AccountSteps.SignOut();
            try
            {
                ((Lanmerio.Common.AdminTool.AdminContext)Admin).ShowedGameAnimationPopup = false;
                Xamarin.Essentials.Preferences.Set("LastGameAnimationIndex", 0, Lanmerio.Common.AdminTool.AdminContext.ADMIN_CONTEXT_PREFERENCES);
                StartTheGame(false, "https://cdn.shop.example/game/santa-1.json", "https://cdn.shop.example/game/santa-2.json");
                Assert.True(TestApp.WaitFor(() =>
                {
                    if (Dialog("TooltipFragment") != null)
                        AndroidHost.PressBack();
                    return Dialog("SantaPopupDialogFragment") != null;
                }));
                var santa = Dialog("SantaPopupDialogFragment").RequireView();
                Assert.Equal("https://cdn.shop.example/game/santa-2.json", santa.FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.animationView).AnimationUrl);
                var close = santa.FindViewById<ImageView>(Resource.Id.closeButton);
                Assert.Equal(ViewStates.Visible, close.Visibility);
                close.PerformClick();
                Assert.True(TestApp.WaitFor(() => Dialog("SantaPopupDialogFragment") == null));
                Assert.Null(Dialog("NewYearGamePopupDialogFragment"));

                TestApp.WaitOutConfigCache();
                HomeSteps.Relaunch();
                Assert.NotNull(GamePopup());
                Assert.Null(Dialog("SantaPopupDialogFragment"));
                Dialog("NewYearGamePopupDialogFragment").RequireView().FindViewById<ImageView>(Resource.Id.closeButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => Dialog("NewYearGamePopupDialogFragment") == null));
            }
            finally
            {
                EndTheGame();
            }
        }
    }
}
