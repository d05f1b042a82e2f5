/*
 * A developer settings screen with an environment picker, save and reset-cache buttons and a row
 * that opens the log screen, all driven by DevMenuViewModel. The view model's HaveChanges and
 * CanResetCache flow one way into the two buttons, while the spinner position and
 * SelectedEnvironment stay in step both ways. Save and reset clicks start view model tasks without
 * awaiting them, and each RestartAppCommand relaunches the app task. The restart subscription is
 * made once per fragment in OnCreate, while lookups and bindings are rebuilt for each view and
 * dropped with it.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Common.DeveloperMenu;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using System;
using Lanmerio.Android.Extensions;
using AndroidX.Core.Widget;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Logs;
using AsyncAwaitBestPractices;

namespace Lanmerio.Android.DeveloperMenu;

[Register("lanmerio.Android.DeveloperMenu.DevMenuFragment")]
class DevMenuFragment : BaseToolbarFragment<DevMenuViewModel>
{
    private Button _saveButton;
    private Button _resetCacheButton;
    private Spinner _environmentSpinner;

    protected override int LayoutId => Resource.Layout.fragment_developermenu;

    protected override bool HasNavigationButton() => true;
    
    /// <summary>
    /// The save button's Enabled flag is the only store for this value; the setter also swaps text
    /// style and background, so a disabled button looks inactive.
    /// </summary>
    private bool HaveChanges
    {
        get => _saveButton.Enabled;
        set
        {
            TextViewCompat.SetTextAppearance(_saveButton, value ? Resource.Style.CustomStyle_TextAppearance_Button : Resource.Style.CustomStyle_TextAppearance_Button_Inactive);
            _saveButton.SetBackgroundResource(value ? Resource.Drawable.bg_cta_greed_button : Resource.Drawable.bg_cta_button_inactive);
            _saveButton.Enabled = value;
        }
    }

    /// <summary>
    /// Same pattern as HaveChanges, but with the warning style when enabled.
    /// </summary>
    private bool CanResetCache
    {
        get => _resetCacheButton!.Enabled;
        set
        {
            TextViewCompat.SetTextAppearance(_resetCacheButton, value ? Resource.Style.CustomStyle_TextAppearance_Button_Warning : Resource.Style.CustomStyle_TextAppearance_Button_Inactive);
            _resetCacheButton.SetBackgroundResource(value ? Resource.Drawable.bg_secondary_red_alpha_dot4 : Resource.Drawable.bg_cta_button_inactive);
            _resetCacheButton.Enabled = value;
        }
    }

    public DevMenuFragment(Func<Fragment, DevMenuViewModel> viewModel) : base(viewModel)
    {
    }

    public override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        
        ViewModel.RestartAppCommand
            .SafeSubscribe(_ => Restart(), this);
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        ToolbarTitle = ViewModel.ScreenTitle;
        // Lookups use the View set up by the base class, so they must come after
        // base.OnViewCreated.
        _environmentSpinner = View.FindViewById<AppCompatSpinner>(Resource.Id.environment_selector);
        _saveButton = View.FindViewById<Button>(Resource.Id.save_button);

        var openLogs = View.FindViewById<ConstraintLayout>(Resource.Id.open_logs);
        // Both rows use the same inner id, so each button is searched inside its own row container
        // rather than in the whole view.
        var openLogsButton = openLogs.FindViewById<Button>(Resource.Id.button);
        var resetCache = View.FindViewById<ConstraintLayout>(Resource.Id.reset_cache);
        _resetCacheButton = resetCache.FindViewById<Button>(Resource.Id.button)!;

        _saveButton.Text = ViewModel.SaveButtonText;
        openLogsButton.Text = ViewModel.OpenLogsButtonText;
        _resetCacheButton.Text = ViewModel.ResetCacheButtonText;

        var adapter = new ArrayAdapter<string>(RequireContext(), Resource.Layout.spiner_bold_28nm, ViewModel.EnvironmentVariants);
        _environmentSpinner.Adapter = adapter;
        // The adapter must be set before SetSelection; CurrentEnvironment gives the first
        // selection before the two-way binding starts tracking SelectedEnvironment.
        _environmentSpinner.SetSelection(ViewModel.CurrentEnvironment);
        // The bindings are disposed on the view lifecycle's OnDestroy, so a recreated view does
        // not keep handlers from the old one.
        new EBind.EBinding
            {
                EBind.EqualityFlag.OneWay,
                () => HaveChanges == ViewModel.HaveChanges,
                () => CanResetCache == ViewModel.CanResetCache,
                EBind.EqualityFlag.TwoWay,
                () => _environmentSpinner.SelectedItemPosition == ViewModel.SelectedEnvironment,
                { openLogsButton, "Click", OpenLogs },
                { _saveButton, "Click", () => SaveChanges() },
                { _resetCacheButton, "Click", () => ResetCache() },
            }.AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);
    }

    /// <summary>
    /// The back stack entry lets the back button close the log screen and return here.
    /// </summary>
    private void OpenLogs() =>
        ParentFragmentManager.BeginTransaction()
            .Add<LogMenuFragment>(this)
            .AddToBackStack(null)
            .Commit();

    private void Restart()
    {
        var context = RequireContext();
        var intent = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
        // NewTask with ClearTask finishes every activity in the current task and starts the app
        // again from its launch activity.
        intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
        context.StartActivity(intent);
    }

    /// <summary>
    /// The task is not awaited; the click handler returns at once and errors go to the library's
    /// fire-and-forget handling.
    /// </summary>
    private void SaveChanges() =>
        ViewModel.SaveChanges()
            .SafeFireAndForget();

    private void ResetCache() =>
        ViewModel.ResetCache()
            .SafeFireAndForget();
}
