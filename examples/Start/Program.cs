// The host's part of the start, as Android does it: create the app's Application and call OnCreate, then
// open the launcher activity as the home screen does. The start screen loads the app config over the
// network from the shop's server replacement (stubs/Backend): the one LANMERIO_SERVER names, or one
// started here when that setting is absent. This prints where the start leads.
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using Com.Yandex.Metrica;
using Java.Interop;
using Lanmerio.Android;
using Lanmerio.Backend;

BackendServer server = null;
if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("LANMERIO_SERVER")))
{
    server = BackendServer.Start();
    Environment.SetEnvironmentVariable("LANMERIO_SERVER", server.Url);
}
Console.WriteLine($"Server: {Environment.GetEnvironmentVariable("LANMERIO_SERVER")}");

var app = AndroidHost.StartApplication(Assembly.Load("Lanmerio.Android"));
Console.WriteLine($"Application: {app.GetType().FullName} (package {AndroidHost.PackageName})");
Console.WriteLine($"AppMetrica activated: {YandexMetrica.ActivatedConfig != null}, tracking activities: {YandexMetrica.AutoTrackedApplication == app}");
Console.WriteLine($"Launcher: {AndroidHost.LauncherActivity?.Name}");

AndroidHost.Launch();

// The start screen stays while it loads; it is done when another screen is on top or it shows an error.
var errorShown = false;
var clock = Stopwatch.StartNew();
while (clock.Elapsed < TimeSpan.FromSeconds(60))
{
    var top = AndroidHost.CurrentActivity;
    errorShown = top?.GetType() == AndroidHost.LauncherActivity
        && top.FindViewById<View>(Resource.Id.include_errorLayout)?.Visibility == ViewStates.Visible;
    if (errorShown || top?.GetType() != AndroidHost.LauncherActivity)
        break;
    Thread.Sleep(100);
}

var current = AndroidHost.CurrentActivity;
Console.WriteLine($"Current screen: {current?.GetType().Name ?? "none"} after {clock.Elapsed.TotalSeconds:0.0} s");
var tab = (current as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager.Fragments
    .OfType<Lanmerio.Android.Base.BottomNavigationHostFragment>().FirstOrDefault()?.GetContainer()?.ChildFragmentManager.Fragments.LastOrDefault();
if (tab != null)
    Console.WriteLine($"Tab screen: {tab.GetType().Name}");
Console.WriteLine($"Activity stack (bottom first): {string.Join(" > ", AndroidHost.Activities.Select(a => a.GetType().Name))}");
Console.WriteLine($"Dialogs: {AndroidHost.Dialogs.Count}");
if (errorShown)
{
    Console.WriteLine($"Start screen shows its error: \"{current.FindViewById<TextView>(Resource.Id.text_errorTitle)?.Text}\""
        + $" / \"{current.FindViewById<TextView>(Resource.Id.text_errorMessage)?.Text}\""
        + $", retry button \"{current.FindViewById<Button>(Resource.Id.button_errorRetry)?.Text}\"");
}
Console.WriteLine("Java SDK calls made: " + string.Join(", ", JniRuntimeLog.Calls.GroupBy(c => c.JniType).Select(g => $"{g.Key} ({g.Count()})")));
if (server != null)
{
    Console.WriteLine("Requests served: " + string.Join(", ", server.Requests.Select(r => r.Request)));
    server.Dispose();
}
return 0;
