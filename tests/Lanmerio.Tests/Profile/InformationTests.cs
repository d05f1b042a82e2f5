/*
 * Drives the profile's information sections as a signed-out user and checks what each one shows.
 * Every test but the bottom-sheet one opens the profile with OpenProfile, acts inside a try, and
 * calls Leave in its finally block, so the app ends up on the home tab the next test expects. Taps
 * on profile rows go through Tap, which waits 350 ms first because the profile drops taps that
 * come too close together. The bottom-sheet checks build their sheet with Instantiate and show it
 * on the activity's own fragment manager.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android;
using Lanmerio.Android.Base;
using Lanmerio.Common.InfoPages;
using Xunit;
using static Lanmerio.Tests.Profile.ProfileSteps;

namespace Lanmerio.Tests.Profile
{
    public class InformationTests
    {
        [Fact]
        public void ProfileRows_AsAGuest_OpenTheirScreens_AndTheHotLineIsDialled()
        {
            var profile = OpenProfile().RequireView();
            try
            {
                // The two row labels are read straight from the NavigationCellView controls, so
                // these labels are the ones a guest sees.
                Assert.Equal(new[] { "Вакансии АШАН", "Мои покупки" }, new[] { Resource.Id.ncv_vacancy, Resource.Id.ncv_purchase_history }.Select(id => profile.FindViewById<Lanmerio.Android.Controls.NavigationCellView>(id).Text));
                // No unread messages: the chat row shows no count.
                Assert.False(profile.FindViewById(Resource.Id.tv_unread_messages).IsShown);
                // Each pair is a profile row and the class name of the screen it must open. Three
                // rows share InfoPageIntermediateFragment, so a wrong section would still pass
                // this check; the section tests below check the contents.
                foreach (var (row, screen) in new[]
                         {
                             (Resource.Id.ncv_modify, "UserDataFragment"), (Resource.Id.ncv_orders, "OrdersFragment"),
                             (Resource.Id.ncv_favorites, "FavoritesFragment"), (Resource.Id.ncv_cards, "GiftCardsFragment"),
                             (Resource.Id.ncv_cars, "UserCarsFragment"), (Resource.Id.ncv_about_delivery, "InfoPageIntermediateFragment"),
                             (Resource.Id.about_refund, "InfoPageIntermediateFragment"), (Resource.Id.ncv_vacancy, "InfoPageFragment"),
                             (Resource.Id.ncv_frequently_asked_questions, "FAQFragment"), (Resource.Id.ncv_tutorials, "TutorialsIntermediateFragment"),
                             (Resource.Id.ncv_write, "DynamicFeedbackFragment"), (Resource.Id.ncv_chat, "ChatFragment"),
                             (Resource.Id.ncv_documents, "InfoPageIntermediateFragment"), (Resource.Id.ncv_safe_entrance, "SafeEntranceFragment"),
                             (Resource.Id.ncv_purchase_history, "MyPurchasesFragment"), (Resource.Id.ncv_stores, "StoresFragment"), (Resource.Id.ncv_sales_and_news, "SalesAndNewsFragment"),
                         })
                {
                    // Tap waits until the named screen is current, and its failure message names
                    // both the row and the screen shown instead.
                    Tap(row, screen);
                    // Dismisses any open sheet and presses back up to five times, so the next row
                    // is tapped on the profile's own screen.
                    BackToProfile();
                }

                // The intent count is taken before the tap, so the wait below can see a new intent
                // even if earlier tests already dialled.
                var dialled = AndroidHost.ExternalIntents.Count;
                // Same pause as Tap uses: a tap within 300 ms of the last row's tap would be
                // dropped and no intent would be sent.
                System.Threading.Thread.Sleep(350);
                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.ncv_call).PerformClick();
                Assert.True(TestApp.WaitFor(() => AndroidHost.ExternalIntents.Count > dialled));
                Assert.StartsWith("tel:", AndroidHost.ExternalIntents.Last().Data.ToString());
                // Dialling leaves the app on the profile: the call goes out as an external intent,
                // and no screen of the app opens.
                Assert.Equal("ProfileFragment", TestApp.CurrentScreen().GetType().Name);
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void Faq_ShowsTheServersQuestions_AndATapOpensItsAnswer()
        {
            OpenProfile();
            try
            {
                var faq = Tap(Resource.Id.ncv_frequently_asked_questions, "FAQFragment");
                // Rows waits until the list holds exactly three rows and is visible, so the order
                // checked next is the final one.
                var rows = Rows(faq, Resource.Id.faqListView, 3);
                Assert.Equal(new[] { "Как отменить заказ?", "Сколько хранится заказ?", "Где взять карту?" }, rows.Select(r => Text(r, Resource.Id.question_label)));
                // The answer view is captured before the tap. The asserts after the click then
                // show the same row expanding in place rather than a new screen opening.
                var answer = rows[1].ItemView.FindViewById<TextView>(Resource.Id.answer_label);
                Assert.Equal(ViewStates.Gone, answer.Visibility);

                rows[1].ItemView.PerformClick();

                Assert.Equal(ViewStates.Visible, answer.Visibility);
                Assert.Equal("Три дня в магазине самовывоза.", answer.Text);
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void Faq_WithTheServerUnreachable_ShowsTheConnectionError_AndRetryLoadsTheQuestions()
        {
            OpenProfile();
            try
            {
                // Both are declared outside the using block so that the retry button and the list
                // can be reached after the server comes back.
                View error;
                Fragment faq;
                // Only the first load runs while the server is unreachable. Once the block ends,
                // the retry below can reach the server again.
                using (TestApp.ServerUnreachable())
                {
                    faq = Tap(Resource.Id.ncv_frequently_asked_questions, "FAQFragment");
                    error = faq.RequireView().FindViewById(Resource.Id.loading_error);
                    Assert.True(TestApp.WaitFor(() => error.Visibility == ViewStates.Visible));
                    Assert.Equal("Нет подключения.", error.FindViewById<TextView>(Resource.Id.error_message).Text);
                }

                // The retry reloads the same FAQ screen. The rows are waited for on the fragment
                // that was opened while the server was down.
                error.FindViewById<Button>(Resource.Id.retry_button2).PerformClick();

                Assert.Equal(3, Rows(faq, Resource.Id.faqListView, 3).Length);
                Assert.Equal(ViewStates.Gone, error.Visibility);
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void InfoPages_ASectionListsItsPages_AndAPageShowsItsText()
        {
            OpenProfile();
            try
            {
                var section = Tap(Resource.Id.ncv_about_delivery, "InfoPageIntermediateFragment");
                var rows = Rows(section, Resource.Id.pagesRecyclerView, 2);
                Assert.Equal(new[] { "Условия доставки", "Способы оплаты" }, rows.Select(r => Text(r, Resource.Id.title)));

                rows[0].ItemView.PerformClick();

                // The tap on the first row opens one page; its text is checked below.
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "InfoPageFragment"));
                var web = TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.contentWebView);
                // Data stays null until the page content has arrived, so the text is only checked
                // after this wait.
                Assert.True(TestApp.WaitFor(() => web.Data != null));
                Assert.Contains("Доставка в день заказа", web.Data);
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void Tutorials_TheServersList_ATapOpensTheWebPage_WhereAProductLinkOpensTheProduct()
        {
            OpenProfile();
            try
            {
                var tutorials = Tap(Resource.Id.ncv_tutorials, "TutorialsIntermediateFragment");
                var rows = Rows(tutorials, Resource.Id.tutorialsRecyclerView, 2);
                Assert.Equal(new[] { "Как оформить заказ", "Как копить баллы" }, rows.Select(r => Text(r, Resource.Id.title)));

                rows[1].ItemView.PerformClick();

                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "WebFragment"));
                var web = TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web);
                // The wait is on the URL because the page loads asynchronously after the screen
                // appears.
                Assert.True(TestApp.WaitFor(() => web.Url == "https://info.shop.example/t/points"));

                // The app handles a link to one of its products itself and opens the product
                // screen in place of the web page.
                web.ClickLink("https://lanmerio.ru/product/1001");

                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "ProductDetailsFragment"));
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void BottomSheetInfoPage_ShowsThePage_AndItsNavigationButtonClosesTheSheet()
        {
            // No try/finally with Leave here: the test starts the app itself, and the sheet closes
            // through its own button.
            var activity = TestApp.StartMain();
            // Built by the app's fragment factory from its class name, the way the app makes the
            // screens it opens.
            var sheet = (DialogFragment)Instantiate("LoyaltyProgram.BottomSheetInfoPageFragmentContainer");
            // The arguments choose the page to show, and they must be set before Show.
            sheet.Arguments = new InfoPageViewModel.Parameter(InfoType.PersonalDataProcessingPolicy).ToNavBundle();
            sheet.Show(activity.SupportFragmentManager, null);

            // The container holds exactly one child fragment, the page itself, whose view carries
            // the web view and the navigation button.
            var page = Assert.Single(sheet.ChildFragmentManager.Fragments);
            var web = page.RequireView().FindViewById<WebView>(Resource.Id.contentWebView);
            Assert.True(TestApp.WaitFor(() => web.Data != null));
            Assert.Contains("Данные хранятся у магазина", web.Data);

            page.RequireView().FindViewById(Resource.Id.backButton).PerformClick();

            // The page's navigation button closes the whole container, not just the page inside
            // it.
            Assert.DoesNotContain(sheet, activity.SupportFragmentManager.Fragments);
        }

        [Fact]
        public void InfoPages_AGuestIsNotShownThePagesForSignedInUsers_AndAnUnknownPageShowsTheError()
        {
            OpenProfile();
            try
            {
                var documents = Tap(Resource.Id.ncv_documents, "InfoPageIntermediateFragment");
                // The loyalty rules are for signed-in users; the pages without a position are documents.
                Assert.Equal(new[] { "Оферта", "Вакансии", "Правила подарочных карт", "Политика обработки персональных данных" },
                    Rows(documents, Resource.Id.pagesRecyclerView, 4).Select(r => Text(r, Resource.Id.title)));
            }
            finally
            {
                Leave();
            }

            // The second check runs after Leave, on a freshly started main activity. It expects
            // the page for this type to fail to load and the error view to appear.
            var activity = TestApp.StartMain();
            var sheet = (DialogFragment)Instantiate("LoyaltyProgram.BottomSheetInfoPageFragmentContainer");
            sheet.Arguments = new InfoPageViewModel.Parameter(InfoType.StampsPolicy).ToNavBundle();
            sheet.Show(activity.SupportFragmentManager, null);
            var error = Assert.Single(sheet.ChildFragmentManager.Fragments).RequireView().FindViewById(Resource.Id.errorView);
            Assert.True(TestApp.WaitFor(() => error.Visibility == ViewStates.Visible));
            // Dismissed by hand, because this part has no finally block to close the sheet.
            sheet.Dismiss();
        }
    }
}
