/*
 * Starts outside activities for the app: the phone dialer with a given number or the support
 * number from the contacts provider, and a mail app for feedback. IsStartForExtraOnboardingsShowed
 * is only stored here.
 */
using Android.Content;
using Lanmerio.Common.Feedback;
using Lanmerio.Common.Navigation;

namespace Lanmerio.Android.Navigation
{
    internal class NavigationService : INavigationService, INavigationContext
    {
        private readonly IFeedbackContactsProvider _contacts;

        public NavigationService(IFeedbackContactsProvider contacts)
        {
            _contacts = contacts;
        }

        public bool IsStartForExtraOnboardingsShowed { get; set; }

        public void CallTo(string phone) =>
            Start(new Intent(Intent.ActionDial, global::Android.Net.Uri.Parse("tel:" + phone)));

        public void CallToLanmerioSupport() => CallTo(_contacts.Phone);

        /// <summary>
        /// The tree names no feedback address, so the mail app opens without a recipient.
        /// </summary>
        public void WriteFeedback() =>
            Start(new Intent(Intent.ActionSendto, global::Android.Net.Uri.Parse("mailto:")));

        private static void Start(Intent intent)
        {
            // The intent is started from the application context rather than an activity, and
            // Android requires NewTask for such a start.
            intent.AddFlags(ActivityFlags.NewTask);
            global::Android.App.Application.Context.StartActivity(intent);
        }
    }
}
