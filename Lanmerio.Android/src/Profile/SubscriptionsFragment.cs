using System;
using AndroidX.Fragment.App;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Profile;

namespace Lanmerio.Android.Profile
{
    /// <summary>
    /// The name the profile and the deeplinks open the subscription list by; the screen is
    /// SubscriptionFragment.
    /// </summary>
    internal class SubscriptionsFragment : SubscriptionFragment
    {
        public SubscriptionsFragment(Func<Fragment, SubscriptionViewModel> newViewModel, IUserContext userContext)
            : base(newViewModel, userContext)
        {
        }
    }
}
