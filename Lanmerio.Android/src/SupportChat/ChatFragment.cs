using System;
using Lanmerio.Android.DynamicFeedback;
using Lanmerio.Common.DynamicFeedback;

namespace Lanmerio.Android.SupportChat
{
    /// <summary>
    /// The support chat of the profile: the feedback form opened in its chat state, as the
    /// feedback activity opens it when no other case is given.
    /// </summary>
    internal class ChatFragment : DynamicFeedbackFragment
    {
        public ChatFragment(Func<DynamicFeedbackViewModel.Parameter, DynamicFeedbackViewModel> newViewModel)
            : base((AndroidX.Fragment.App.Fragment _) => newViewModel(new DynamicFeedbackViewModel.Parameter(FeedbackState.Chat)))
        {
        }
    }
}
