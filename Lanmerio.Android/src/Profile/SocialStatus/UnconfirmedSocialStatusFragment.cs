namespace Lanmerio.Android.Profile.SocialStatus
{
    /// <summary>
    /// The sheet shown while the social status is not confirmed.
    /// </summary>
    internal class UnconfirmedSocialStatusFragment : SocialStatusFragment
    {
        protected override int LayoutId => Resource.Layout.fragment_unconfirmed_social_status;

        protected override void ReportShown() => Lanmerio.Common.Analytics.AppAnalytics.AppMetrica.SocialStatusNotConfirmed();
    }
}
