/*
 * Adds a toolbar to the fragment's layout: after inflating, it looks up a toolbar, a title label
 * and two buttons by overridable ids and configures them in SetupToolbar. Any of these views may
 * be absent, so every use is null-guarded. The view references live only between OnCreateView and
 * OnDestroyView, and the default navigation button pops the parent back stack.
 */
using System;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Base;
using Fragment = AndroidX.Fragment.App.Fragment;
using Lanmerio.Android.Common.UiUtils;
using AsyncAwaitBestPractices;

namespace Lanmerio.Android.Base
{
    internal abstract class BaseToolbarFragment<T> : BaseFragment<T>
        where T : ScreenViewModel
    {
        protected BaseToolbarFragment(Func<Fragment, T> newViewModel) : base(newViewModel)
        {
        }

        public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup? container, global::Android.OS.Bundle? savedInstanceState)
        {
            // LayoutId is inflated here directly rather than through the base OnCreateView. The
            // buttons are looked up before SetupToolbar runs, because SetupToolbar reads
            // NavigationButton and RightButton.
            var view = inflater.Inflate(LayoutId, container, attachToRoot: false);

            var toolbarId = GetToolbarId();
            var toolbarTitleId = GetToolbarTitleId();
            var navigationButtonId = GetNavigationButtonId();
            var rightButtonId = GetRightButtonId();
            
            Toolbar = view.FindViewById<Toolbar>(toolbarId);
            ToolbarTitleLabel = view.FindViewById<global::Android.Widget.TextView>(toolbarTitleId);
            NavigationButton = view.FindViewById(navigationButtonId);
            RightButton = view.FindViewById(rightButtonId);

            if (Toolbar is not null)
            {
                SetupToolbar(Toolbar);
            }
            
            return view;
        }

        public override void OnDestroyView()
        {
            // Disposes the wrappers and clears them, so the next OnCreateView binds the new view's
            // widgets; until then ToolbarTitle reads as empty and ignores writes.
            base.OnDestroyView();
            Toolbar?.Dispose();
            Toolbar = null;

            ToolbarTitleLabel?.Dispose();
            ToolbarTitleLabel = null;

            NavigationButton?.Dispose();
            NavigationButton = null;

            RightButton?.Dispose();
            RightButton = null;
        }

        public string? ToolbarTitle
        {
            // Prefers the separate title label over the toolbar's own title, and falls back to an
            // empty string when neither exists.
            get => ToolbarTitleLabel?.Text ?? Toolbar?.Title ?? string.Empty;
            set
            {
                if (ToolbarTitleLabel is not null)
                {
                    ToolbarTitleLabel.Text = value;
                }
                else if (Toolbar is not null)
                {
                    Toolbar.Title = value;
                }
            }
        }

        protected AndroidX.AppCompat.Widget.Toolbar? Toolbar { get; private set; }

        protected global::Android.Widget.TextView? ToolbarTitleLabel { get; private set; }
        
        protected global::Android.Views.View? NavigationButton { get; private set; }

        protected global::Android.Views.View? RightButton { get; private set; }

        protected virtual int GetToolbarId() => Resource.Id.toolbar;
        
        protected virtual int GetToolbarTitleId() => Resource.Id.toolbarTitle;

        /// <summary>
        /// Both buttons stay Gone unless a subclass overrides these to return true.
        /// </summary>
        protected virtual bool HasNavigationButton() => false;

        protected virtual bool HasRightButton() => false;
        
        protected virtual int GetNavigationButtonId() => Resource.Id.backButton;
        
        protected virtual int GetRightButtonId() => Resource.Id.rightButton;
        
        protected virtual void SetupToolbar(Toolbar toolbar)
        {
            toolbar.Elevation = 0f;

            if (NavigationButton is not null)
            {
                NavigationButton.Visibility = HasNavigationButton() ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
                // The click listener is attached even when the button is Gone.
                NavigationButton?.SetOnClickListener(new ViewOnClickListener(_ => OnNavigationButtonClick()));
            }
            if (RightButton is not null)
            {
                RightButton.Visibility = HasRightButton() ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
                RightButton?.SetOnClickListener(new ViewOnClickListener(_ => OnRightButtonClick()));
            }
        }

        protected virtual void OnNavigationButtonClick()
        {
            // Pops the parent manager's back stack, reversing its newest entry, such as one
            // committed by NavigateTo.
            GoBackAsync().SafeFireAndForget();
        }
        
        private async Task GoBackAsync()
        {
            var parentFragmentManager = await this.GetParentFragmentManagerAsync();
            parentFragmentManager.PopBackStack();
        }

        /// <summary>
        /// Does nothing by default; subclasses that show the right button override this.
        /// </summary>
        protected virtual void OnRightButtonClick()
        {
        }
    }
}
