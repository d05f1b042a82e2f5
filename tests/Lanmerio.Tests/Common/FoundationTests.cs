/*
 * Checks the dependency container and the request executor against the test server, without going
 * through any screen. The container test resolves the foundation services and every API client
 * interface listed. The executor tests make real calls through IRequestExecutor and read the
 * result's Value or Error: for a success, an HTTP failure, an unreachable host, and a call that
 * needs a token that has not been saved.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DryIoc;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.AdminTool.DTO;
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
        [Fact]
        public void Setup_ResolvesTheFoundationAndEveryRegistrysClient()
        {
            var container = TestApp.Container;

            // The log service is matched by type name only, so the check holds whatever namespace
            // the type lives in.
            Assert.Equal("LogService", container.Resolve<ILogService>().GetType().Name);
            Assert.IsType<RequestExecutor>(container.Resolve<IRequestExecutor>());
            Assert.IsType<EcomContext>(container.Resolve<IEcomContext>());
            // A screen whose constructor takes services and a Func<Product, ICollection<IDisposable>, ProductItemViewModel>.
            Assert.NotNull(container.Resolve<SearchProductsResultViewModel>());
            foreach (var api in new[] { typeof(IEcomApi), typeof(IStoreApi), typeof(ICarsApi), typeof(IAddressApi), typeof(IProductsApi),
                         typeof(ICheckoutApi), typeof(ISearchAPI), typeof(IOrdersApi), typeof(IOrderCancellationReasonsApi), typeof(ICashbackApi),
                         typeof(IWalletApi), typeof(IUserCardsApi), typeof(IAddressSuggestionsApi) })
            {
                // The interface's name is the assertion message, so a failure names the client
                // that did not resolve.
                Assert.True(api.IsInstanceOfType(container.Resolve(api)), api.Name);
            }
        }

        [Fact]
        public async Task Execute_GivesTheValue_OrTheServiceErrorOfTheFailure()
        {
            var executor = TestApp.Container.Resolve<IRequestExecutor>();
            var stores = TestApp.Container.Resolve<IStoreApi>();

            var success = await executor.Execute(ct => stores.Regions("test", ct));
            // A successful call yields a Value, here the server's default region.
            Assert.Equal("Москва", success.Value.Default.Name);

            // The admin tool gives the config only for a key it issued.
            var admin = TestApp.Container.Resolve<IAdminToolApi>();
            var statusError = await executor.Execute(ct => admin.AppConfig("not-issued", "test", ct));
            // A key that was not issued must come back as an error carrying the HTTP status, typed
            // by the DTO the call expected, not as an exception.
            Assert.Equal(HttpStatusCode.Unauthorized, Assert.IsType<UnsuccessfulStatusCodeError<AppConfigDto>>(statusError.Error).StatusCode);

            // The using block disposes what ServerUnreachable returns when it ends, even if the
            // assertion inside throws.
            using (TestApp.ServerUnreachable())
            {
                var connectionError = await executor.Execute(ct => stores.Regions("test", ct));
                // A call to an unreachable host must yield a ConnectionError of type
                // HostConnectionProblem.
                Assert.Equal(ConnectionErrorType.HostConnectionProblem, Assert.IsType<Lanmerio.Common.Base.Errors.Service.ConnectionError>(connectionError.Error).Type);
            }
        }

        [Fact]
        public async Task ExecuteWithToken_NeedsASavedL80()
        {
            var executor = TestApp.Container.Resolve<IRequestExecutor>();
            var api = TestApp.Container.Resolve<IEcomApi>();

            // With no L80 token saved, the result's error must convert through ToBaseDomainError
            // to MissingToken80Error.
            var withoutL80 = await executor.ExecuteWithToken((ct, token) => api.ClearCart(token, ct), TokenLevel.L80);
            Assert.IsType<MissingToken80Error>(withoutL80.Error.ToBaseDomainError());
        }
    }
}
