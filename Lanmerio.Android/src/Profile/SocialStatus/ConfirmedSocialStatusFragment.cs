namespace Lanmerio.Android.Profile.SocialStatus
{
    /// <summary>
    /// The sheet shown for a confirmed social status.
    /// </summary>
    internal class ConfirmedSocialStatusFragment : SocialStatusFragment
    {
        protected override int LayoutId => Resource.Layout.fragment_confirmed_social_status;

        protected override void ReportShown() => Lanmerio.Common.Analytics.AppAnalytics.AppMetrica.SocialStatusConfirmed();
    }
}
