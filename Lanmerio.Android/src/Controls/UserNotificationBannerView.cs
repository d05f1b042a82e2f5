/*
 * Inflates its own layout into itself in the context constructors and keeps the title and message
 * views for Bind. The settings button starts the system's notification settings page for this
 * app's package.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Common.Profile.Notifications;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// The banner asking to turn on notifications: its title and text, and a button that opens
    /// the app's notification settings.
    /// </summary>
    public class UserNotificationBannerView : LinearLayoutWidgetBase
    {
        private TextView? _title;
        private TextView? _message;

        public UserNotificationBannerView(Context context) : base(context)
        {
            Initialize(context);
        }

        /// <summary>
        /// This constructor skips Initialize, so the title and message fields stay unset when the
        /// view is created this way.
        /// </summary>
        public UserNotificationBannerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public UserNotificationBannerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        /// <summary>
        /// A null banner leaves the texts as they were; the screen hides the view then.
        /// </summary>
        public void Bind(UserNotificationBannerViewModel? viewModel)
        {
            if (viewModel == null)
            {
                return;
            }

            // These fields are set by Initialize in the context constructors.
            _title!.Text = viewModel.Title;
            _message!.Text = viewModel.Message;
        }

        private void Initialize(Context context)
        {
            // Passing this view as root attaches the inflated layout to it, so the finds below
            // search that layout.
            var view = Inflate(context, Resource.Layout.view_user_notification_banner, this);
            _title = view.FindViewById<TextView>(Resource.Id.notificationBannerTitle);
            _message = view.FindViewById<TextView>(Resource.Id.notificationBannerMessage);
            var settingsButton = view.FindViewById<View>(Resource.Id.notificationBannerButton)!;
            settingsButton.Click += (_, _) => OpenNotificationSettings(context);
        }

        private static void OpenNotificationSettings(Context context)
        {
            // ActionAppNotificationSettings with ExtraAppPackage opens the notification settings
            // of the named package.
            var intent = new Intent(global::Android.Provider.Settings.ActionAppNotificationSettings);
            intent.PutExtra(global::Android.Provider.Settings.ExtraAppPackage, context.PackageName);
            // NewTask allows starting the activity from a context that may not be an activity.
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}
