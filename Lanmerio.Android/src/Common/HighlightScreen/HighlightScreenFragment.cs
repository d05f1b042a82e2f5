/*
 * Shows a full-screen dialog that dims everything except some views of the hosting activity, and
 * places the view model's title and description below a target view. The arguments carry two
 * things: the highlighted view ids as JSON, each with an inset and an optional corner radius, and
 * the target view id as an int. Both sets of ids are looked up in the activity, not in this
 * dialog's layout. The list is read once in OnViewCreated and feeds both the drawer and the touch
 * handler, so what is drawn and what can be tapped always agree. Touches count only on finger-up
 * and become the view model's click or close command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Newtonsoft.Json;

namespace Lanmerio.Android.Common.HighlightScreen
{
    /// <summary>
    /// Dims the screen except for the views HighlightBundleBuilder put in the arguments, with the
    /// view model's title and description. A tap on a highlighted view runs its action (the view
    /// model's key is the view id); a tap anywhere else closes the overlay.
    /// </summary>
    internal class HighlightScreenFragment : BaseDialogFragment<HighlightScreenViewModel>
    {
        /// <summary>
        /// Argument key for the id of the view the texts are placed under; it is read with GetInt.
        /// </summary>
        private const string TargetKey = "highlight_fragment_target_key";
        /// <summary>
        /// Argument key for a JSON object that maps view ids to an inset and an optional corner
        /// radius; it is read with GetString and deserialized in ReadHighlightedViews.
        /// </summary>
        private const string ViewsKey = "highlight_fragment_views_key";

        /// <summary>
        /// The view model is built from the BrokerToken passed as the navigation parameter.
        /// </summary>
        public HighlightScreenFragment(Func<BrokerToken, HighlightScreenViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<BrokerToken>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_highlight_screen;

        public override int Theme => Resource.Style.FullScreenDialog;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var drawerView = view.RequireView<HighlightDrawerView>(Resource.Id.highlightDrawerView);
            var titleTextView = view.RequireView<TextView>(Resource.Id.highlightTitleTextView);
            var descriptionTextView = view.RequireView<TextView>(Resource.Id.highlightDescriptionTextView);

            titleTextView.Text = ViewModel.Title;
            descriptionTextView.Text = ViewModel.Description;

            var highlighted = ReadHighlightedViews();
            drawerView.DrawOverViews(highlighted.Select(v => (v.View, v.Inset, v.Radius)).ToArray());

            // The texts stand beside the target view, when the builder named one.
            var target = RequireActivity().FindViewById(Arguments?.GetInt(TargetKey) ?? 0);
            // GetGlobalVisibleRect returns false when no part of the target is visible on screen;
            // the texts then keep their layout position.
            if (target != null && target.GetGlobalVisibleRect(new global::Android.Graphics.Rect()))
            {
                var rect = target.ScreenVisibleRect();
                // The target's bottom edge becomes the texts' vertical offset: a target ending at
                // y = 600 moves both texts 600 pixels down from where the layout put them.
                titleTextView.TranslationY = rect.Bottom;
                descriptionTextView.TranslationY = rect.Bottom;
            }

            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);

            // The handler is kept in a variable so that exactly this delegate can be removed; the
            // disposable detaches it when the view is destroyed.
            EventHandler<View.TouchEventArgs> onTouch = (_, e) => OnTouch(e, highlighted);
            view.Touch += onTouch;
            System.Reactive.Disposables.Disposable.Create(() => view.Touch -= onTouch)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        private void OnTouch(View.TouchEventArgs e, IReadOnlyList<(int Id, View View, float Inset, float? Radius)> highlighted)
        {
            // Down and move events are ignored, so one tap gives exactly one command.
            if (e.Event.Action != MotionEventActions.Up)
            {
                return;
            }

            var x = (int)e.Event.RawX;
            var y = (int)e.Event.RawY;
            // Raw coordinates are tested against each view's ScreenVisibleRect; when rectangles
            // overlap, the first view in the list wins.
            var tapped = highlighted.FirstOrDefault(v => v.View.ScreenVisibleRect().Contains(x, y));
            // When nothing was hit, FirstOrDefault on a value tuple yields the default tuple,
            // whose View is null.
            if (tapped.View != null)
            {
                // The view id goes to the view model as decimal text, which is the key it was
                // given.
                ViewModel.ViewClickCommand.Trigger(tapped.Id.ToString());
            }
            else
            {
                ViewModel.CloseCommand.Trigger();
            }
        }

        /// <summary>
        /// The views named in the arguments that the activity shows now, with their insets and
        /// corner radii.
        /// </summary>
        private List<(int Id, View View, float Inset, float? Radius)> ReadHighlightedViews()
        {
            var json = Arguments?.GetString(ViewsKey);
            // With no arguments or an empty string the map is empty, so nothing is cut out and any
            // tap closes the overlay.
            var views = string.IsNullOrEmpty(json)
                ? new Dictionary<int, (float Insets, float? CustomRadius)>()
                : JsonConvert.DeserializeObject<Dictionary<int, (float Insets, float? CustomRadius)>>(json)!;

            var activity = RequireActivity();
            // Ids with no view in the activity are dropped, so such an entry is neither drawn nor
            // tappable.
            return views
                .Select(v => (Id: v.Key, View: activity.FindViewById(v.Key), Inset: v.Value.Insets, Radius: v.Value.CustomRadius))
                .Where(v => v.View != null)
                .Select(v => (v.Id, v.View!, v.Inset, v.Radius))
                .ToList();
        }
    }
}
