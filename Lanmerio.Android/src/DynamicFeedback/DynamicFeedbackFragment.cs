using System.Linq;
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.DynamicFeedback.Controls;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.InfoPages;
using Lanmerio.Common.DynamicFeedback;
using Lanmerio.Common.InfoPages;

namespace Lanmerio.Android.DynamicFeedback
{
    /// <summary>
    /// The feedback form screen, opened with the form kind and the case it was opened for: the
    /// greeting (with the topic picker where topics are offered), the warning, the form's date
    /// fields, the attached photos and the consent with the send button, one under another.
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

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ViewModel.OpenInfoPageCommand.SafeSubscribe(NavigateTo<InfoPageFragment, InfoPageViewModel.Parameter>, this);
            ViewModel.CloseCommand.SafeSubscribe(_ => Close(), this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var form = view.FindViewById<LinearLayout>(Resource.Id.formLayout)!;

            // The fields come with the form's config from the server: the form is built again
            // when they arrive, which may be while it is first built.
            ViewModel.Fields.CollectionChanged += new EBind.DisposableDelegate<System.Collections.Specialized.NotifyCollectionChangedEventHandler>(
                    (s, e) => BuildForm(form),
                    d => ViewModel.Fields.CollectionChanged -= d)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
            BuildForm(form);
        }

        private void BuildForm(LinearLayout form)
        {
            lock (form)
            {
                BuildFormViews(form);
            }
        }

        private void BuildFormViews(LinearLayout form)
        {
            var context = RequireContext();

            form.RemoveAllViews();
            form.AddView(new HeaderView(context, ViewModel, ViewLifecycleOwner));
            form.AddView(new WarningView(context, ViewModel, ViewLifecycleOwner));
            foreach (var field in ViewModel.Fields.ToList())
            {
                form.AddView(new DateField(context, ViewModel, field, ViewLifecycleOwner));
            }

            form.AddView(new FileSelectionField(context, ViewModel, ViewLifecycleOwner));
            form.AddView(new SendButtonView(context, ViewModel, ViewLifecycleOwner));
        }

        /// <summary>
        /// A sent form closes its screen: the feedback activity when it hosts the form alone,
        /// otherwise the form's back-stack entry.
        /// </summary>
        private void Close()
        {
            if (Activity is FeedbackActivity activity)
            {
                activity.Finish();
                return;
            }

            if (IsAdded && !ParentFragmentManager.IsStateSaved)
            {
                ParentFragmentManager.PopBackStack();
            }
        }
    }
}
