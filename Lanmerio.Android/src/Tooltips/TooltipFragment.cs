/*
 * Shows a full-screen tooltip dialog that steps through highlighted views on the host activity's
 * screen. OnCreate reads view ids from the fragment arguments, finds the activity's scroll view
 * and an optional root view, maps each tooltip target type to its on-screen view, and blocks
 * touches on the activity window until OnDestroy clears the flag. OnViewCreated binds the view
 * model's texts to both the default layout and the card layout, and calls DrawTooltip and
 * SwitchIcon whenever the target or icon type changes. Skip, the back key and CloseCommand dismiss
 * the dialog, while both next buttons trigger NextCommand.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Tooltips;
using EBind;
using Google.Android.Material.Button;
using Newtonsoft.Json;
using R = Lanmerio.Common.R;

namespace Lanmerio.Android.Tooltips;

internal class TooltipFragment : BaseDialogFragment<TooltipViewModel>, IDialogInterfaceOnKeyListener
{
    public const string ViewsKey = "tooltip_fragment_views_key";
    public const string ScrollKey = "tooltip_fragment_scroll_key";
    public const string TargetKey = "tooltip_fragment_target_key";

    /// <summary>
    /// Maps each target type to the view to highlight, its corner radius, an optional horizontal
    /// margin in dp, and the view scrolled to before drawing. It is filled once in OnCreate and set
    /// to null in OnDestroy, and the posted drawing code checks for that null.
    /// </summary>
    private Dictionary<TooltipTargetType, (View View, float RoundCornerRadius, float? horizontalMarginDp, View ScrollTarget)> _targets;

    private TooltipDrawerView _drawerView;
    private NestedScrollView _scrollView;
    private ConstraintLayout _defaultLayout;
    private ViewGroup _targetView;
    private AppCompatImageView _topHeaderIcon;
    private AppCompatImageView _headerIcon;
    private MaterialButton _nextButton;
    private ViewGroup _headerLayout;
    private AppCompatTextView _description;
    private ViewGroup _cardLayout;
    private TextView _cardTitle;
    private TextView _cardDescription;
    private Button _cardButton;

    protected override int LayoutId => R.Layout.fragment_tooltip;
    public override int Theme => R.Style.StyledTooltipDialogTheme;

    /// <summary>
    /// Twelve dp in pixels, used as the gap above a scrolled target and as the overlap of the card
    /// onto its target. For example, at a density of 3 this is 36 px.
    /// </summary>
    private readonly int Offset = Converter.DpToPx(12f);

    /// <summary>
    /// The view model is built from the navigation parameter that was passed to this fragment.
    /// </summary>
    public TooltipFragment(Func<TooltipViewModel.Parameter, TooltipViewModel> newViewModel) : base(thisFragment => newViewModel(thisFragment.RequireNavParam<TooltipViewModel.Parameter>()))
    {
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        ViewModel.CloseCommand.SafeSubscribe(DismissAndResetScroll, this);

        // Each redraw waits one second, then redraws the current target and icon.
        ViewModel.RedrawCommand
            .Delay(TimeSpan.FromSeconds(1))
            .SafeSubscribe(_ =>
            {
                DrawTooltip(ViewModel.TitleTargetType);
                SwitchIcon(ViewModel.TitleIconType);
            }, this);

        var activity = RequireActivity();

        activity.GetRootView()?.CancelPendingInputEvents();

        var window = ((Activity)activity).Window;
        // deny input to the screen underneath while the tooltip is shown
        window?.AddFlags(WindowManagerFlags.NotTouchable);

        // These lookups run in OnCreate, before the dialog view exists, so they search the
        // activity's views rather than this fragment's own view.
        _scrollView = GetScrollView();
        _targetView = GetTargetView();

        // ScrollView is a fallback since overlay view parametr is nullable
        _targets = GetTargetViews(_targetView ?? _scrollView);

        _scrollView.CancelPendingInputEvents();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // clear the flag when tooltips is closed
        ((Activity)RequireActivity()).Window?.ClearFlags(WindowManagerFlags.NotTouchable);

        _targets.Clear();
        _targets = null;

        _scrollView = null;
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        _defaultLayout = view.RequireView<ConstraintLayout>(R.Id.defaultTooltipLayout);

        var header = view.RequireView<AppCompatTextView>(R.Id.header);
        _description = view.RequireView<AppCompatTextView>(R.Id.description);
        var progress = view.RequireView<AppCompatTextView>(R.Id.progress);
        var skipButton = view.RequireView<MaterialButton>(R.Id.skipButton);

        _nextButton = view.RequireView<MaterialButton>(R.Id.nextButton);

        _headerLayout = view.RequireView<ViewGroup>(R.Id.headerLayout);
        _headerIcon = view.RequireView<AppCompatImageView>(R.Id.icon);
        _topHeaderIcon = view.RequireView<AppCompatImageView>(R.Id.topHeaderIcon);

        _drawerView = view.RequireView<TooltipDrawerView>(R.Id.tooltipDrawerView);

        _cardLayout = view.RequireView<ViewGroup>(R.Id.cardLayout);
        _cardTitle = view.RequireView<TextView>(R.Id.cardTitle);
        _cardDescription = view.RequireView<TextView>(R.Id.cardDescription);
        _cardButton = view.RequireView<Button>(R.Id.cardButton);

        skipButton.Text = ViewModel.SkipText;

        var binding = new EBinding();

        // Title, description and next text go to both layouts, so switching between the default
        // layout and the card needs no rebinding.
        binding.Add(() => header.Text == ViewModel.TitleText);
        binding.Add(() => _cardTitle.Text == ViewModel.TitleText);
        binding.Add(() => _description.Text == ViewModel.DescriptionText);
        binding.Add(() => _cardDescription.Text == ViewModel.DescriptionText);
        binding.Add(() => progress.Text == ViewModel.TooltipNumberText);
        binding.Add(() => _nextButton.Text == ViewModel.NextText);
        binding.Add(() => _cardButton.Text == ViewModel.NextText);
        // The skip button's visibility depends only on whether the current target is something
        // other than OverlayView.
        binding.Add(() => (int)skipButton.Visibility ==
            (int)Converter.BoolToInvisibleVisibility(ViewModel.TitleTargetType != TooltipTargetType.OverlayView));
        binding.Add(() => DrawTooltip(ViewModel.TitleTargetType));
        // DrawTooltip posts its work, but SwitchIcon runs at once. For a card target, the posted
        // code therefore runs later and hides the top icon, overriding SwitchIcon.
        binding.Add(() => SwitchIcon(ViewModel.TitleIconType));

        binding.Add(skipButton, nameof(MaterialButton.Click), ViewModel.CloseCommand.Trigger);
        binding.Add(_nextButton, nameof(Button.Click), ViewModel.NextCommand.Trigger);
        binding.Add(_cardButton, nameof(Button.Click), ViewModel.NextCommand.Trigger);

        binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();

        _drawerView = null;
        _headerIcon = null;
        _topHeaderIcon = null;
    }

    public override Dialog OnCreateDialog(Bundle savedInstanceState)
    {
        var dialog = base.OnCreateDialog(savedInstanceState);
        var window = dialog.Window;

        dialog.SetOnKeyListener(this);

        // Lets the dialog content draw behind the status and navigation bars, and the transparent
        // bar colours keep the overlay continuous under them.
        var flags = SystemUiFlags.LayoutStable | SystemUiFlags.LayoutHideNavigation | SystemUiFlags.LayoutFullscreen;
        window!.DecorView.SystemUiVisibility = (StatusBarVisibility)flags;
        window.SetStatusBarColor(Color.Transparent);

        // The navigation bar colour is only set from API level 26 (O) upward.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        {
            window.SetNavigationBarColor(Color.Transparent);
        }

        return dialog;
    }

    /// <summary>
    /// The ViewsKey argument is JSON mapping a view id to a tuple of target type, corner radius,
    /// optional margin and scroll target id. Newtonsoft reads the tuple from its Item1 to Item4
    /// fields. Every id must resolve under rootView or the method throws. If two entries share a
    /// target type, Dictionary.Add throws.
    /// </summary>
    private Dictionary<TooltipTargetType, (View View, float RoundCornerRadius, float? horizontalMarginDp, View ScrollTarget)> GetTargetViews(ViewGroup rootView)
    {
        var viewsKeyString = Arguments?.GetString(ViewsKey);

        if (string.IsNullOrWhiteSpace(viewsKeyString))
        {
            throw new InvalidOperationException($"No views found with key '{ViewsKey}'");
        }

        var deserialized = JsonConvert.DeserializeObject<Dictionary<int, (TooltipTargetType, float, float?, int)>>(viewsKeyString);

        var targets = new Dictionary<TooltipTargetType, (View View, float RoundCornerRadius, float? horizontalMarginDp, View ScrollTarget)>(deserialized.Count);

        foreach (var (viewId, parameters) in deserialized)
        {
            var actualView = rootView.FindViewById(viewId);

            if (actualView == null)
            {
                throw new InvalidOperationException($"View '{viewId}' is not found!");
            }

            var scrollTarget = rootView.FindViewById(parameters.Item4);

            if (scrollTarget == null)
            {
                throw new InvalidOperationException($"ScrollTarget '{viewId}' is not found!");
            }

            targets.Add(parameters.Item1, (actualView, parameters.Item2, parameters.Item3, scrollTarget));
        }

        return targets;
    }

    private ViewGroup GetTargetView()
    {
        // A missing TargetKey yields -1 and throws below. An explicit 0 means there is no overlay
        // root, so OnCreate falls back to the scroll view.
        var targetKey = Arguments?.GetInt(TargetKey, -1);
        if (targetKey == 0)
        {
            return null;
        }


        if (targetKey == null || targetKey < 0)
        {
            throw new InvalidOperationException("Failed to find target view");

        }

        var actualActivity = RequireActivity();
        return actualActivity.FindViewById<ViewGroup>(targetKey.Value);
    }

    private NestedScrollView GetScrollView()
    {
        // Unlike TargetKey, 0 is not allowed here: the key must be a positive id.
        var scrollKey = Arguments?.GetInt(ScrollKey, -1);
        if (scrollKey == null || scrollKey <= 0)
        {
            throw new InvalidOperationException("Failed to find scroll view");
        }

        var actualActivity = RequireActivity();
        return actualActivity.FindViewById<NestedScrollView>(scrollKey.Value);
    }

    private void DrawTooltip(TooltipTargetType target)
    {
        // The work is posted so that it runs after pending layout, when view positions and sizes
        // can be read.
        View.Post(() =>
        {
            if (_targets == null)
            {
                return;
            }

            var (targetView, roundCornerRadius, horizontalMarginDp, scrollTarget) = _targets[target];

            var targetViewToScrollTopRelative = scrollTarget.GetTopRelativeTo(_scrollView);
            // Scrolls so that the scroll target sits Offset below the top, clamped at 0. For
            // example, with a relative top of 500 and an Offset of 36, scrollY is 464. With a
            // relative top of 20, scrollY is 0.
            var scrollY = Math.Max(0, targetViewToScrollTopRelative - Offset);
            _scrollView.ScrollTo(0, scrollY);

            _drawerView.DrawOverView(targetView, roundCornerRadius, horizontalMarginDp);

            // Only OverlayView90Degrees uses the card. Every other target type shows the header,
            // description and next button instead.
            var isCard = target == TooltipTargetType.OverlayView90Degrees;
            _cardLayout.Visibility = isCard.ToVisibility();
            _topHeaderIcon.Visibility = (!isCard && ViewModel.TitleIconType == TooltipTitleIconType.Offers).ToVisibility();
            _headerLayout.Visibility = (!isCard).ToVisibility();
            _description.Visibility = (!isCard).ToVisibility();
            _nextButton.Visibility = (!isCard).ToVisibility();

            if (isCard
                && _cardLayout.LayoutParameters is ConstraintLayout.LayoutParams lp)
            {
                var libraryCardView = targetView;

                var coordinates = new int[2];
                libraryCardView.GetLocationOnScreen(coordinates);

                // Places the card's top just above the bottom edge of the target, overlapping it
                // by Offset. For example, with a screen y of 400, a height of 200 and an Offset of
                // 36, the top margin is 564.
                lp.TopMargin = coordinates[1] + libraryCardView.Height - Offset;
                _cardLayout.RequestLayout();
            }
        });

        // Repeats the card placement 100 ms later, reading the target's screen location again, for
        // example after the scroll posted above has moved it.
        View.PostDelayed(() =>
        {
            if (_targets == null)
            {
                return;
            }

            var (targetView, _, _, _) = _targets[target];

            if (target == TooltipTargetType.OverlayView90Degrees)
            {
                if (_cardLayout.LayoutParameters is ConstraintLayout.LayoutParams lp)
                {
                    var libraryCardView = targetView;

                    var coordinates = new int[2];
                    libraryCardView.GetLocationOnScreen(coordinates);

                    lp.TopMargin = coordinates[1] + libraryCardView.Height - Offset;
                    _cardLayout.RequestLayout();
                }
            }
        }, 100);
    }

    /// <summary>
    /// Offers uses the large top icon. Category, Delivery and Shopping use the small header icon.
    /// Any other value hides both icons.
    /// </summary>
    private void SwitchIcon(TooltipTitleIconType iconType)
    {
        var icon = iconType switch
        {
            TooltipTitleIconType.Category => ContextCompat.GetDrawable(Context, R.Drawable.ic_tooltip_category),
            TooltipTitleIconType.Delivery => ContextCompat.GetDrawable(Context, R.Drawable.ic_tooltip_delivery),
            TooltipTitleIconType.Shopping => ContextCompat.GetDrawable(Context, R.Drawable.ic_tooltip_shopping),
            TooltipTitleIconType.Offers => ContextCompat.GetDrawable(Context, R.Drawable.ic_tooltip_offers),
            _ => null
        };

        if (icon == null)
        {
            _topHeaderIcon.Visibility = ViewStates.Gone;
            _headerIcon.Visibility = ViewStates.Gone;
        }
        else
        {
            if (iconType == TooltipTitleIconType.Offers)
            {
                _topHeaderIcon.Visibility = ViewStates.Visible;
                _headerIcon.Visibility = ViewStates.Gone;
                _topHeaderIcon.SetImageDrawable(icon);
            }
            else
            {
                _topHeaderIcon.Visibility = ViewStates.Gone;
                _headerIcon.Visibility = ViewStates.Visible;
                _headerIcon.SetImageDrawable(icon);
            }
        }
    }

    /// <summary>
    /// The default parameter lets CloseCommand's Unit values be passed in directly. After
    /// dismissing, the activity's scroll view returns to the top. _scrollView can already be null
    /// here, because OnDestroy clears it.
    /// </summary>
    private void DismissAndResetScroll(Unit _ = default)
    {
        Dismiss();
        _scrollView?.ScrollTo(0, 0);
    }

    /// <summary>
    /// Only the release of Back is handled: it goes through CloseCommand, and returning true stops
    /// the dialog's own back handling. Other keys, and the Back press itself, are left to the
    /// default behaviour.
    /// </summary>
    public bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e)
    {
        if (keyCode == Keycode.Back && e.Action == KeyEventActions.Up)
        {
            ViewModel.CloseCommand.Trigger();
            return true;
        }
        return false;
    }
}
