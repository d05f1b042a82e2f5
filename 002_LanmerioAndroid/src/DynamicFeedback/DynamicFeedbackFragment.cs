using System;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.DynamicFeedback;

namespace Lanmerio.Android.DynamicFeedback
{
    /// <summary>
    /// The feedback form screen, opened with the form kind and the case it was opened for. Its
    /// view model exposes no form content yet, so the screen shows only its toolbar.
    /// </summary>
    internal class DynamicFeedbackFragment : BaseToolbarFragment<DynamicFeedbackViewModel>
    {
        public DynamicFeedbackFragment(Func<DynamicFeedbackViewModel.Parameter, DynamicFeedbackViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<DynamicFeedbackViewModel.Parameter>()))
        {
        }

        /// <summary>
        /// For a screen that opens the form in a fixed state, without a navigation parameter.
        /// </summary>
        protected DynamicFeedbackFragment(Func<AndroidX.Fragment.App.Fragment, DynamicFeedbackViewModel> newViewModel)
            : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.dynamic_feedback_fragment;

        protected override bool HasNavigationButton() => true;
    }
}
