using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Android.App;
using AndroidX.Fragment.App;
using DryIoc;
using Google.Android.Material.BottomNavigation;
using Lanmerio.Android;
using Lanmerio.Android.Base;
using Lanmerio.Backend;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.DependencyInjection;

// Tests share the one container Setup builds and the one server replacement.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Lanmerio.Tests
{
    /// <summary>
    /// The app started on the stand-in host, as Android starts it, against the shop's server
    /// replacement (stubs/Backend) started in this process on a free port: the setting
    /// LANMERIO_SERVER points the device's network at it. App.OnCreate builds the container
    /// (Setup.DIContainer with the app's DependencyRegistry; Setup may run once per process) with
    /// the app's own network handler and device service.
    /// </summary>
    internal static class TestApp
    {
        private const string ServerSetting = "LANMERIO_SERVER";

        private static readonly Lazy<IContainer> LazyContainer = new Lazy<IContainer>(() =>
        {
            Server = BackendServer.Start();
            Environment.SetEnvironmentVariable(ServerSetting, Server.Url);
            AndroidHost.StartApplication(Assembly.Load("Lanmerio.Android"));
            return (IContainer)DI.ResolverBecauseConstructorInjectionIsNotPossible;
        });

        public static BackendServer Server { get; private set; }

        public static IContainer Container => LazyContainer.Value;

        /// <summary>
        /// Until the scope is disposed, the device's network goes to a port where nothing listens.
        /// </summary>
        public static IDisposable ServerUnreachable()
        {
            _ = Container;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Environment.SetEnvironmentVariable(ServerSetting, $"http://127.0.0.1:{port}");
            return new Scope(() => Environment.SetEnvironmentVariable(ServerSetting, Server.Url));
        }

        /// <summary>
        /// AdminContext reuses a config it loaded in the last 5 s; a start that must load it again
        /// waits that out.
        /// </summary>
        public static void WaitOutConfigCache()
        {
            _ = Container;
            DateTime last;
            lock (Server.Requests)
                last = Server.Requests.Where(r => r.Request.Contains("/app-config")).Select(r => r.At).DefaultIfEmpty(DateTime.MinValue).Max();
            var left = last.AddSeconds(5.5) - DateTime.UtcNow;
            if (left > TimeSpan.Zero)
                Thread.Sleep(left);
        }

        /// <summary>
        /// Waits up to 20 s for the condition, as for a screen that loads over the network; it is
        /// checked on the main thread, between the app's steps. A check that reads the server's state
        /// while a request changes it (a collection modified meanwhile) counts as not yet.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            bool Check()
            {
                try { return condition(); }
                catch (Exception e) when (e is InvalidOperationException or ArgumentException) { return false; }
            }
            var until = DateTime.UtcNow.AddSeconds(20);
            while (!AndroidHost.OnMainThread(Check) && DateTime.UtcNow < until)
                Thread.Sleep(20);
            return AndroidHost.OnMainThread(Check);
        }

        /// <summary>
        /// The app launched as from the home screen, waited for until MainActivity shows its tabs.
        /// When home's tooltip tour is due (the first start, and again after a sign-out, for the
        /// first three sessions) it comes with home's popups; it is waited for and closed with back,
        /// as a user who skips it does.
        /// </summary>
        public static FragmentActivity StartMain()
        {
            var admin = (AdminContext)Container.Resolve<IAdminContext>();
            var tourDue = admin.ShouldShowTooltipPopup(3);
            AndroidHost.Launch();
            if (!WaitFor(() => AndroidHost.CurrentActivity?.GetType().Name == "MainActivity" && CurrentScreen() != null))
                throw new TimeoutException("The start did not reach MainActivity's tabs");
            if (tourDue && WaitFor(() => admin.ShowedTooltipThisSession) && WaitFor(() => AndroidHost.Dialogs.Count > 0))
                WaitFor(() =>
                {
                    if (AndroidHost.Dialogs.Count > 0)
                        AndroidHost.PressBack();
                    return AndroidHost.Dialogs.Count == 0;
                });
            return (FragmentActivity)AndroidHost.CurrentActivity;
        }

        /// <summary>
        /// A tap on a tab of MainActivity's bottom navigation.
        /// </summary>
        public static void OpenTab(int tabId) =>
            AndroidHost.CurrentActivity.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation).SelectedItemId = tabId;

        /// <summary>
        /// The screen the user sees in MainActivity: the last one in the visible tab.
        /// </summary>
        public static Fragment CurrentScreen() =>
            ((FragmentActivity)AndroidHost.CurrentActivity).SupportFragmentManager.Fragments.OfType<BottomNavigationHostFragment>()
                .FirstOrDefault()?.GetContainer()?.ChildFragmentManager.Fragments.LastOrDefault(f => !f.IsHidden && f is not DialogFragment);

        private sealed class Scope : IDisposable
        {
            private readonly Action _dispose;

            public Scope(Action dispose) => _dispose = dispose;

            public void Dispose() => _dispose();
        }
    }
}
