using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DryIoc;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Cashback;
using Lanmerio.Common.Cashback.Wallet;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Search;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.Profile.Orders.Services;
using Lanmerio.Common.Profile.UserCards;
using Xunit;

namespace Lanmerio.Tests.Common
{
    public class FoundationTests
    {
        private const string Regions = "{\"regions\":[],\"regionDefault\":{\"id\":1,\"name\":\"Moscow\",\"fias_id\":\"0c5b2444-70a0-4932-980c-b4dc0d3f02b5\",\"type\":\"city\",\"default\":true,\"fias\":[]}}";

        private static HttpResponseMessage Json(HttpStatusCode status, string body)
            => new HttpResponseMessage(status) { Content = new StringContent(body, Encoding.UTF8, "application/json") };

        [Fact]
        public void Setup_ResolvesTheFoundationAndEveryRegistrysClient()
        {
            var container = TestApp.Container;

            Assert.Equal("LogService", container.Resolve<ILogService>().GetType().Name);
            Assert.IsType<RequestExecutor>(container.Resolve<IRequestExecutor>());
            Assert.IsType<EcomContext>(container.Resolve<IEcomContext>());
            // A screen whose constructor takes services and a Func<Product, ICollection<IDisposable>, ProductItemViewModel>.
            Assert.NotNull(container.Resolve<SearchProductsResultViewModel>());
            foreach (var api in new[] { typeof(IEcomApi), typeof(IStoreApi), typeof(ICarsApi), typeof(IAddressApi), typeof(IProductsApi),
                         typeof(ICheckoutApi), typeof(ISearchAPI), typeof(IOrdersApi), typeof(IOrderCancellationReasonsApi), typeof(ICashbackApi),
                         typeof(IWalletApi), typeof(IUserCardsApi), typeof(IAddressSuggestionsApi) })
            {
                Assert.True(api.IsInstanceOfType(container.Resolve(api)), api.Name);
            }
        }

        [Fact]
        public async Task Execute_GivesTheValue_OrTheServiceErrorOfTheFailure()
        {
            var executor = TestApp.Container.Resolve<IRequestExecutor>();
            var api = TestApp.Container.Resolve<IStoreApi>();

            TestApp.Network.Respond = _ => Json(HttpStatusCode.OK, Regions);
            var success = await executor.Execute(ct => api.Regions("test", ct));
            Assert.Equal("Moscow", success.Value.Default.Name);

            TestApp.Network.Respond = _ => Json(HttpStatusCode.InternalServerError, "{}");
            var statusError = await executor.Execute(ct => api.Regions("test", ct));
            Assert.Equal(HttpStatusCode.InternalServerError, Assert.IsType<UnsuccessfulStatusCodeError<RegionsResponse>>(statusError.Error).StatusCode);

            TestApp.Network.Respond = _ => throw new HttpRequestException("refused", new WebException("refused", WebExceptionStatus.ConnectFailure));
            var connectionError = await executor.Execute(ct => api.Regions("test", ct));
            Assert.Equal(ConnectionErrorType.HostConnectionProblem, Assert.IsType<Lanmerio.Common.Base.Errors.Service.ConnectionError>(connectionError.Error).Type);
        }

        [Fact]
        public async Task ExecuteWithToken_SendsTheTokenOfTheLevel_AndNeedsASavedL80()
        {
            var executor = TestApp.Container.Resolve<IRequestExecutor>();
            var api = TestApp.Container.Resolve<IEcomApi>();
            string sentToken = null;
            TestApp.Network.Respond = request =>
            {
                if (request.RequestUri.AbsolutePath.EndsWith("/token/10"))
                    return Json(HttpStatusCode.OK, "{\"access_token\":\"level-10\"}");
                sentToken = request.Headers.Authorization?.ToString() ?? string.Join("", request.Headers.GetValues("Authorization"));
                return Json(HttpStatusCode.OK, "{}");
            };

            var withL10 = await executor.ExecuteWithToken((ct, token) => api.ClearCart(token, ct), TokenLevel.L10);
            Assert.True(withL10.IsSuccess);
            Assert.Contains("level-10", sentToken);

            var withoutL80 = await executor.ExecuteWithToken((ct, token) => api.ClearCart(token, ct), TokenLevel.L80);
            Assert.IsType<MissingToken80Error>(withoutL80.Error.ToBaseDomainError());
        }
    }
}
