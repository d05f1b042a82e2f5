/*
 * Shows the app's log entries in a list, along with buttons to send or export the logs.
 * LogMenuConverter turns each entry's error and description flags into colors and visibility
 * states. A visibility switch follows the view model's State and shows the error view or the
 * content. Each row is filled once in OnBindLog, and its whole text is tinted by whether the entry
 * is an error.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Common.Common;
using Lanmerio.Common.Logs;

namespace Lanmerio.Android.Logs
{
    /// <summary>
    /// Maps the per-entry boolean flags used by OnBindLog to colors and view visibility.
    /// </summary>
    public static class LogMenuConverter
    {
        /// <summary>
        /// The color is looked up from resources through the application context on every call, not
        /// cached.
        /// </summary>
        public static Color ColorFromIsError(bool isErrorEntry)
        {
            return isErrorEntry ? new Color(ContextCompat.GetColor(Application.Context, Resource.Color.text_error_selector)) : new Color(ContextCompat.GetColor(Application.Context, Resource.Color.warning_orangish_16));
        }

        /// <summary>
        /// Error entries get Visible, all others Gone, which removes the view from layout.
        /// </summary>
        public static ViewStates ViewStateFromIsError(bool isErrorEntry)
        {
            return isErrorEntry ? ViewStates.Visible : ViewStates.Gone;
        }

        public static ViewStates ViewStateFromIsDescriptionVisible(bool isDescriptionVisible)
        {
            return isDescriptionVisible ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    [Register("lanmerio.Android.Logs.LogMenuFragment")]
    class LogMenuFragment : BaseToolbarFragment<LogMenuViewModel>
    {
        List<LogItemViewModel> _logItemViewModels = new List<LogItemViewModel>();

        /// <summary>
        /// The factory receives this fragment and returns its view model.
        /// </summary>
        public LogMenuFragment(Func<AndroidX.Fragment.App.Fragment, LogMenuViewModel> viewModel) : base(viewModel) { }
        protected override int LayoutId => Resource.Layout.fragment_log_list_menu;
        protected override bool HasNavigationButton() => true;
        protected override bool HasRightButton() => true;
    
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            this.ToolbarTitle = ViewModel.ScreenTitle;

			var loadingError = view.FindViewById<FrameLayout>(Resource.Id.loading_error);
			var screenContent = view.FindViewById<ConstraintLayout>(Resource.Id.screen_content);
            // The retry button is looked up inside the content layout, not the error view. Its
            // click opens the loyalty card screen rather than reloading.
            var retryButton = screenContent.RequireView<Button>(Resource.Id.retry_button);
			var sendLogsButton = view.FindViewById<Button>(Resource.Id.send_logs_btn);
			var logItemsRecyclerView = view.FindViewById<BottomFadeEdgeRecyclerView>(Resource.Id.logsItemsRecyclerView);

			// Rows come from fragment_log_item for each item of LogItemViewModels and are filled
			// by OnBindLog.
			var logAdapter = new ObservableRecyclerAdapter<LogItemViewModel, CachingViewHolder>
			{
				CellLayoutId = Resource.Layout.fragment_log_item,
				DataSource = ViewModel.LogItemViewModels,
				BindViewHolderDelegate = OnBindLog,
			};
			logItemsRecyclerView.SetAdapter(logAdapter);

			var exportLogButton = view.FindViewById(Resource.Id.copy_log);
			sendLogsButton.Text = ViewModel.SendLogsButtonText;

			// Loading is listed without a view of its own. Error shows loadingError, and
			// NormalWithNoAction shows the content layout.
			var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
			{
				{ VisualState.Loading },
				{ VisualState.Error, loadingError },
				{ VisualState.NormalWithNoAction, screenContent },
			};

			// SendLogsAsync is started without being awaited. SafeFireAndForget keeps an exception
			// in it from going unobserved on the click path.
			var eBinding = new EBind.EBinding
			{ 
				{ () => visibilitySwitch.SwitchState(ViewModel.State) },
				{ sendLogsButton, nameof(sendLogsButton.Click), () => ViewModel.SendLogsAsync().SafeFireAndForget() },
				{ exportLogButton, nameof(exportLogButton.Click), () => ViewModel.ExportLogsClick() },
				{ retryButton, nameof(retryButton.Click), () => Show<LoyaltyCardPdf417PortraitFragment>() },
			};
			// The bindings are released at the view lifecycle's OnDestroy, so a recreated view
			// gets fresh bindings.
			eBinding.AutoDispose(ViewLifecycleOwner, AndroidX.Lifecycle.Lifecycle.Event.OnDestroy);
		}

        /// <summary>
        /// Values are set once per bind; nothing is added to the disposable. The error color is
        /// resolved again for each of the eight text views, and the description divider is visible
        /// only for error entries.
        /// </summary>
        void OnBindLog(CachingViewHolder holder, LogItemViewModel itemViewModel, int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            var logTimeSeparator = holder.FindCachedView<TextView>(Resource.Id.logTimeSeparator);
            var logTime = holder.FindCachedView<TextView>(Resource.Id.logTime);
            logTime.SetText(itemViewModel.LogTime, TextView.BufferType.Normal);
            var logNameSeparator = holder.FindCachedView<TextView>(Resource.Id.logNameSeparator);
            var logName = holder.FindCachedView<TextView>(Resource.Id.logName);
            logName.SetText(itemViewModel.Name, TextView.BufferType.Normal);
            var logTypeSeparator = holder.FindCachedView<TextView>(Resource.Id.logTypeSeparator);
            var logType = holder.FindCachedView<TextView>(Resource.Id.logType);
            logType.SetText(itemViewModel.LogType, TextView.BufferType.Normal);
            var logDescription = holder.FindCachedView<View>(Resource.Id.logDescription);
            var logDescriptionSeparator = holder.FindCachedView<TextView>(Resource.Id.logDescriptionSeparator);
            var logDescriptionText = holder.FindCachedView<TextView>(Resource.Id.logDescriptionText);
            logDescription.Visibility = LogMenuConverter.ViewStateFromIsDescriptionVisible(itemViewModel.IsDescriptionVisible);
            logDescriptionText.SetText(itemViewModel.Description, TextView.BufferType.Normal);
            var logDescriptionDivider = holder.FindCachedView<View>(Resource.Id.logDescriptionDivider);

            logTimeSeparator.SetTextColor(LogMenuConverter.ColorFromIsError(itemViewModel.IsErrorEntry));
            logNameSeparator.SetTextColor(LogMenuConverter.ColorFromIsError(itemViewModel.IsErrorEntry));
            logTime.SetTextColor(LogMenuConverter.ColorFromIsError(itemViewModel.IsErrorEntry));
            logDescriptionSeparator.SetTextColor(LogMenuConverter.ColorFromIsError(itemViewModel.IsErrorEntry));
            logName.SetTextColor(LogMenuConverter.ColorFromIsError(itemViewModel.IsErrorEntry));
            logTypeSeparator.SetTextColor(LogMenuConverter.ColorFromIsError(itemViewModel.IsErrorEntry));
            logType.SetTextColor(LogMenuConverter.ColorFromIsError(itemViewModel.IsErrorEntry));
            logDescriptionText.SetTextColor(LogMenuConverter.ColorFromIsError(itemViewModel.IsErrorEntry));
            logDescriptionDivider.Visibility = LogMenuConverter.ViewStateFromIsError(itemViewModel.IsErrorEntry);
        }
    }
}
