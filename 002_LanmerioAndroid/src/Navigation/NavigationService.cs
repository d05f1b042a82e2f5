using Android.Content;
using Lanmerio.Common.Navigation;

namespace Lanmerio.Android.Navigation
{
    internal class NavigationService : INavigationService, INavigationContext
    {
        private const string SupportPhone = "88002000000";
        private const string FeedbackEmail = "support@retail.example";

        public bool IsStartForExtraOnboardingsShowed { get; set; }

        public void CallTo(string phone) =>
            Start(new Intent(Intent.ActionDial, global::Android.Net.Uri.Parse("tel:" + phone)));

        public void CallToLanmerioSupport() => CallTo(SupportPhone);

        public void WriteFeedback() =>
            Start(new Intent(Intent.ActionSendto, global::Android.Net.Uri.Parse("mailto:" + FeedbackEmail)));

        private static void Start(Intent intent)
        {
            intent.AddFlags(ActivityFlags.NewTask);
            global::Android.App.Application.Context.StartActivity(intent);
        }
    }
}
