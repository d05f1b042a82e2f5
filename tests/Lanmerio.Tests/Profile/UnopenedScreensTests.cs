using Android.App;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Profile.ProfileSteps;

namespace Lanmerio.Tests.Profile
{
    /// <summary>
    /// Screens nothing in the app opens: made by the app's fragment factory and put over the profile,
    /// as a screen opens another.
    /// </summary>
    public class UnopenedScreensTests
    {
        [Fact]
        public void SampleScreen_ShowsTheTypedSearchAfterAPause_AndItsMessageOpensAProductCard()
        {
            var profile = OpenProfile();
            try
            {
                var sample = Open(profile, "Sample.SampleFragment");
                var view = sample.RequireView();
                view.FindViewById<EditText>(Resource.Id.input).Text = "молоко";
                Assert.True(TestApp.WaitFor(() => view.FindViewById<TextView>(Resource.Id.output).Text == "Result: молоко"));
                var message = view.FindViewById<TextView>(Resource.Id.homeFragmentMessage);
                Assert.True(TestApp.WaitFor(() => message.Text.StartsWith("NON-UI THREAD TEXT FROM VIEWMODEL")));

                message.PerformClick();

                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "ProductCardFragment"));
            }
            finally
            {
                Leave();
            }
        }

        private static AndroidX.Fragment.App.Fragment Open(AndroidX.Fragment.App.Fragment over, string name)
        {
            var screen = Instantiate(name);
            over.ParentFragmentManager.BeginTransaction().Hide(over).Add(((View)over.RequireView().Parent).Id, screen).AddToBackStack(null).Commit();
            return screen;
        }
    }
}
