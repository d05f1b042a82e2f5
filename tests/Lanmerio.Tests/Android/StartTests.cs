using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Android
{
    public class StartTests
    {
        [Fact]
        public void Start_WithTheServerUnreachable_StaysOnTheStartScreenWithTheConnectionErrorAndRetry()
        {
            _ = TestApp.Container;
            TestApp.Network.Respond = _ => throw new HttpRequestException("unreachable",
                new WebException("unreachable", WebExceptionStatus.NameResolutionFailure));

            var start = AndroidHost.Launch();
            var errorLayout = start.FindViewById<View>(Resource.Id.include_errorLayout);
            var clock = Stopwatch.StartNew();
            while (errorLayout.Visibility != ViewStates.Visible && clock.Elapsed < TimeSpan.FromSeconds(10))
                Thread.Sleep(20);

            Assert.Same(start, AndroidHost.CurrentActivity);
            Assert.Equal(AndroidHost.LauncherActivity, start.GetType());
            Assert.Equal(ViewStates.Visible, errorLayout.Visibility);
            Assert.Equal(ViewStates.Gone, start.FindViewById<View>(Resource.Id.include_qrCodeSplashLayout).Visibility);
            Assert.Equal("Нет подключения.", start.FindViewById<TextView>(Resource.Id.text_errorTitle).Text);
            Assert.Equal("Повторить", start.FindViewById<Button>(Resource.Id.button_errorRetry).Text);
        }
    }
}
