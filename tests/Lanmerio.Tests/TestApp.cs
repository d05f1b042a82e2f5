using System;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using DryIoc;
using Lanmerio.Common.Common;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Networking;

// Tests share the one container Setup builds and its test network.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Lanmerio.Tests
{
    /// <summary>
    /// The app started on the stand-in host, as Android starts it: App.OnCreate builds the container
    /// (Setup.DIContainer with the app's DependencyRegistry; Setup may run once per process). Then the
    /// test's network (answering from Respond) and device take the place of the platform's.
    /// </summary>
    internal static class TestApp
    {
        private static readonly Lazy<IContainer> LazyContainer = new Lazy<IContainer>(() =>
        {
            AndroidHost.StartApplication(Assembly.Load("Lanmerio.Android"));
            var container = (IContainer)DI.ResolverBecauseConstructorInjectionIsNotPossible;
            container.RegisterDelegate<IHttpMessageHandler>(_ => Network, Reuse.Singleton);
            container.Register<IDeviceService, TestDevice>(Reuse.Singleton);
            return container;
        });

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
