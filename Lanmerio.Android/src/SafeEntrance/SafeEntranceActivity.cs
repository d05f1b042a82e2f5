using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Lanmerio.Android.Base;
using Lanmerio.Common.SafeEntrance.ViewModels;

namespace Lanmerio.Android.SafeEntrance
{
    /// <summary>
    /// Hosts the safe entrance pages: the offer to turn it on, or the PIN asked on start. When its
    /// page is done (Handle), a page opened from the start screen goes on to the main screen; one
    /// opened over it just closes.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    internal class SafeEntranceActivity : BaseActivity, ISafeEntranceFlowHandler
    {
        private const string PageKey = "SafeEntrancePage";
        private const string OpenMainKey = "SafeEntranceOpenMain";

        public static Intent GetIntent(Context context, SafeEntranceParameter page, bool openMain)
        {
            var intent = new Intent(context, typeof(SafeEntranceActivity));
            intent.PutExtra(PageKey, (int)page);
            intent.PutExtra(OpenMainKey, openMain);
            return intent;
        }

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            SetLayoutId(Resource.Layout.activity_safe_entrance);
            base.OnCreate(savedInstanceState);

            // On restore the fragment manager brings the page back itself.
            if (savedInstanceState != null)
                return;

            switch ((SafeEntranceParameter)(Intent.Extras?.GetInt(PageKey) ?? 0))
            {
                case SafeEntranceParameter.SafeEntrancePrompt:
                    SupportFragmentManager.Replace<SafeEntranceAskForDeviceSecurityFragment>(Resource.Id.container).Commit();
                    break;
                case SafeEntranceParameter.EnterPinCodePage:
                    SupportFragmentManager.Replace<SafeEntrancePinFragment>(Resource.Id.container,
                        new SafeEntrancePinViewModel.Parameter(isSetting: false).ToNavBundle()).Commit();
                    break;
                default:
                    Handle();
                    break;
            }
        }

        public void Handle()
        {
            if (Intent.Extras?.GetBoolean(OpenMainKey) == true)
            {
                var intent = new Intent(this, typeof(MainActivity));
                intent.AddFlags(ActivityFlags.ClearTop);
                intent.AddFlags(ActivityFlags.NewTask);
                StartActivity(intent);
            }

            Finish();
        }
    }
}
