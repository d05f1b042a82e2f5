using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using DryIoc;
using Lanmerio.Backend;
using Lanmerio.Common.Ecom.PriceChecker;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Cart;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Lanmerio.Tests.Catalog
{
    /// <summary>
    /// The rules the product tile, the favourites, the recommendation blocks and the price checker
    /// rest on: what the server keeps and refuses, and the price checker's branches.
    /// </summary>
    public class ProductRulesTests
    {
        private static HttpResponseMessage Send(HttpMethod method, string path, object body = null, string token = null)
        {
            using var client = new HttpClient();
            var request = new HttpRequestMessage(method, TestApp.Server.Url + path);
            if (token != null)
                request.Headers.TryAddWithoutValidation("Authorization", token);
            if (body != null)
                request.Content = new StringContent(JObject.FromObject(body).ToString(), Encoding.UTF8, "application/json");
            return client.Send(request);
        }

        private static JToken Read(HttpResponseMessage answer) => JToken.Parse(answer.Content.ReadAsStringAsync().Result);

        [Fact]
        public void Favourites_AreTheSignedInAccountsOwn_AndOnlyOfCatalogueProducts()
        {
            TestApp.StartMain();
            var account = AccountSteps.Accounts.Accounts[AccountSteps.RegisteredPhone];
            var favorites = FavoritesState.Of(TestApp.Server.State).Of(account);
            lock (favorites)
                favorites.Clear();
            var token = AccountSteps.Accounts.Issue(80, account);

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "/ecom/favorites/add", new { productId = 3 }).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "/ecom/favorites/add", new { productId = 3 }, AccountSteps.Accounts.Issue(20, account)).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, Send(HttpMethod.Post, "/ecom/favorites/add", new { productId = 999 }, token).StatusCode);

            // Added twice it is kept once; the list is newest first, in the store asked for.
            foreach (var id in new[] { 3, 10, 3 })
                Assert.True(Read(Send(HttpMethod.Post, "/ecom/favorites/add", new { productId = id }, token)).Value<bool>("success"));
            Assert.Equal(new[] { 3, 10 }, Read(Send(HttpMethod.Get, "/ecom/favorites/fields", token: token))["productIds"].ToObject<int[]>());
            var list = Read(Send(HttpMethod.Post, "/ecom/favorites", new { storeId = "2" }, token))["products"];
            Assert.Equal(new[] { ("Сыр твёрдый", 2), ("Бананы", 2) }, list.Select(p => (p.Value<string>("title"), p["stock"].Value<int>("storeId"))));

            // Deleting what is not a favourite answers no success.
            Assert.True(Read(Send(HttpMethod.Post, "/ecom/favorites/delete", new { productId = 10 }, token)).Value<bool>("success"));
            Assert.False(Read(Send(HttpMethod.Post, "/ecom/favorites/delete", new { productId = 10 }, token)).Value<bool>("success"));
            Assert.Equal(new[] { 3 }, favorites);
            lock (favorites)
                favorites.Clear();
        }

        [Fact]
        public void Recommendations_AreTheStoresMostCartedProducts_ForThePartnersKeyOnly()
        {
            TestApp.StartMain();
            // Only one cart holds anything: rye bread.
            var kept = CartSteps.Carts.Shoppers.Values.ToDictionary(s => s, s => { lock (s) return s.Lines.ToList(); });
            foreach (var s in kept.Keys)
                lock (s)
                    s.Lines.Clear();
            var shopper = CartSteps.Shopper();
            lock (shopper)
                shopper.Lines.Add(new CartState.Line { OfferId = 12, Count = 1 });
            try
            {
                var store = TestApp.Server.State.Shops.First().MerchantId;
                const string partner = "apiKey=rec-key-01&partnerId=rec-partner-01";
                var recommended = Read(Send(HttpMethod.Get, $"/api/3.0/recommendation/personal?sessionId=s1&stockId={store}&{partner}"))["recommendations"].ToObject<long[]>();
                var gimaIds = CatalogState.Of(TestApp.Server.State).Products.ToDictionary(p => p.Code, p => long.Parse(p.GimaId));
                Assert.Equal(new[] { "bread-rye", "apple-red", "apple-green", "banana", "pear", "orange" }, recommended.Select(g => gimaIds.Single(kv => kv.Value == g).Key));

                Assert.Equal(HttpStatusCode.Unauthorized,
                    Send(HttpMethod.Get, $"/api/3.0/recommendation/personal?sessionId=s1&stockId={store}&apiKey=other&partnerId=rec-partner-01").StatusCode);
                Assert.Empty(Read(Send(HttpMethod.Get, $"/api/3.0/recommendation/personal?sessionId=s1&stockId=999&{partner}"))["recommendations"]);
            }
            finally
            {
                foreach (var (s, lines) in kept)
                    lock (s)
                    {
                        s.Lines.Clear();
                        s.Lines.AddRange(lines);
                    }
                lock (shopper)
                    shopper.Lines.RemoveAll(l => l.OfferId == 12 && !kept.GetValueOrDefault(shopper, new List<CartState.Line>()).Contains(l));
            }
        }

        [Fact]
        public void PriceChecker_OneLookUpAtATime_AndItsMessages()
        {
            TestApp.StartMain();
            var checker = TestApp.Container.Resolve<PriceCheckerViewModel>();
            var messages = new List<UserMessage>();
            var opened = new List<ProductDetailsViewModel.Parameter>();
            using var a = checker.ShowMessageCommand.Subscribe(m => { lock (messages) messages.Add(m); });
            using var b = checker.OpenProductCommand.Subscribe(p => { lock (opened) opened.Add(p); });

            // A code the store does not know: its message; the camera waits for the message's OK,
            // and a code seen meanwhile is not looked up.
            checker.OnBarcodeResult("123");
            Assert.False(checker.ScannerAnalysisEnabled);
            checker.OnBarcodeResult("46070013");
            Assert.True(TestApp.WaitFor(() => messages.Count == 1));
            Assert.Equal(("Товар не найден", "Товара со штрихкодом 123 нет в ассортименте магазина"), (messages[0].Title, messages[0].Message));
            System.Threading.Thread.Sleep(500);
            Assert.Empty(opened);
            checker.OnDialogErrorOkClicked();
            Assert.True(checker.ScannerAnalysisEnabled);

            // An EAN-8 code of the seed: the product of the active store, for the price checker.
            checker.OnBarcodeResult(" 46070013 ");
            Assert.True(TestApp.WaitFor(() => opened.Count == 1));
            Assert.Equal(("Хлеб ржаной", ProductDetailsViewModel.ForCase.PriceChecker), (opened[0].Product.Title, opened[0].ForCase));

            // The server out of reach: the lookup's failure is said, and the camera waits again.
            checker.OnDialogErrorOkClicked();
            using (TestApp.ServerUnreachable())
            {
                checker.OnBarcodeResult("4607001000025");
                Assert.True(TestApp.WaitFor(() => messages.Count == 2));
            }
            Assert.Equal("Не удалось проверить цену", messages[1].Title);
            Assert.False(checker.ScannerAnalysisEnabled);
            checker.Dispose();
        }
    }
}
