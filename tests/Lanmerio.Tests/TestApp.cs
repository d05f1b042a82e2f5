using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using DryIoc;
using Lanmerio.Common;
using Lanmerio.Common.Common;
using Lanmerio.Common.Networking;

// Tests share the one container Setup builds and its test network.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Lanmerio.Tests
{
    /// <summary>
    /// The container as the program builds it: Setup.DIContainer with the platform's part done by
    /// the test (a network that answers from Respond). Setup may run once per process.
    /// </summary>
    internal static class TestApp
    {
        private static readonly Lazy<IContainer> LazyContainer = new Lazy<IContainer>(
            () => Setup.DIContainer(r =>
            {
                r.RegisterDelegate<IHttpMessageHandler>(_ => Network, Reuse.Singleton);
                r.Register<IDeviceService, TestDevice>(Reuse.Singleton);
            }));

        public static readonly TestNetwork Network = new TestNetwork();

        public static IContainer Container => LazyContainer.Value;
    }

    /// <summary>
    /// The platform's device service, as 002's AndroidDeviceService is.
    /// </summary>
    internal class TestDevice : BaseDeviceService
    {
        public override Task<bool> IsLocationEnabled() => Task.FromResult(false);

        public override Task<ApplicationState> GetApplicationState() => Task.FromResult(ApplicationState.Active);

        protected override string GetIpAddress() => "127.0.0.1";

        public override Task<bool> NotificationsEnabled() => Task.FromResult(true);
    }

    internal class TestNetwork : IHttpMessageHandler
    {
        public Func<HttpRequestMessage, HttpResponseMessage> Respond = _ => new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

        /// <summary>
        /// The answer comes on another thread, as from a network.
        /// </summary>
        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                var response = Respond(request);
                response.RequestMessage = request;
                return response;
            }, cancellationToken);
        }
    }
}
