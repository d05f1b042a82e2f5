using Android.Views;
using Android.Widget;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// The states of a list screen: its content, the loading view, the empty text and the error view
    /// with its message and retry button (ids loadingView, emptyText, errorView, error_message,
    /// retry_button); one of them shows for the view model's VisualState.
    /// </summary>
    internal sealed class ListStateViews
    {
        private readonly VisibilitySwitch.VisibilitySwitch<VisualState> _switch;

        public ListStateViews(View view, View content, VisualState state)
        {
            EmptyText = view.RequireView<TextView>(Resource.Id.emptyText);
            ErrorMessage = view.FindViewById<TextView>(Resource.Id.error_message);
            RetryButton = view.RequireView<Button>(Resource.Id.retry_button);
            _switch = new VisibilitySwitch.VisibilitySwitch<VisualState>(state)
            {
                { VisualState.Default, content },
                { VisualState.InProgress, view.RequireView(Resource.Id.loadingView) },
                { VisualState.Empty, EmptyText },
                { VisualState.Error, view.RequireView(Resource.Id.errorView) }
            };
        }

        public TextView EmptyText { get; }

        /// <summary>
        /// Null in a layout whose error view has no message.
        /// </summary>
        public TextView? ErrorMessage { get; }

        public Button RetryButton { get; }

        public void Show(VisualState state) => _switch.SwitchState(state);
    }
}
