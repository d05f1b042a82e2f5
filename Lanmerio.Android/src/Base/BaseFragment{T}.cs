/*
 * Binds each screen fragment to a ScreenViewModel and turns fragment lifecycle and hide/show
 * changes into the view model's OnResumed and OnPaused calls. The view model is built in OnCreate
 * from the constructor-supplied factory through the Retain extension, and its Start is launched
 * without awaiting. Resume and show also set the bottom navigation bar's visibility from the view
 * model, and resume and pause switch the window's soft-input mode when a subclass opts in.
 * IsVisibleInCurrentTab decides whether this fragment may touch the shared tab bar.
 */
using System;
using System.Linq;
using Android.Views;
using AndroidX.Lifecycle;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Base;
using Lanmerio.Common.Navigation;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Lanmerio.Android.Base
{
    internal abstract class BaseFragment<T> : BaseFragment, INavigator, IOnNavigateFrom 
        where T : ScreenViewModel
    {
        private readonly Func<Fragment, T> _newViewModel;

        protected BaseFragment(Func<Fragment, T> newViewModel) => _newViewModel = newViewModel;
        
        /// <summary>
        /// Null until OnCreate assigns it; OnNavigateFrom guards against that.
        /// </summary>
        public T ViewModel { get; private set; } = null!;

        protected virtual bool NeedToAdjustScreenToKeyboardMoves => false;

        public override void OnCreate(global::Android.OS.Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // Retain gets a key, CreateViewModel as the factory and Dispose as the cleanup
            // callback.
            ViewModel = this.Retain(nameof(ViewModel), CreateViewModel, viewModel => viewModel.Dispose())!;
        }
        
        public override void OnStart()
        {
            base.OnStart();
            
            // Hidden fragments skip this; OnHiddenChanged resumes them when they are shown, so a
            // hidden fragment is not resumed twice.
            if (!IsHidden)
            {
                ViewModel.OnResumed().SafeFireAndForget();
            }
        }
        
        public override void OnStop()
        {
            base.OnStop();
                
            if (!IsHidden)
            {
                ViewModel.OnPaused().SafeFireAndForget();
            }
        }
        
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            Console.WriteLine($"-_- {GetType().Name} onHiddenChanged {hidden}");
            // Ignored below Started, since OnStart and OnStop cover fragments that are not
            // running; e.g. when NavigateTo hides this started fragment, hidden is true and the
            // view model is paused.
            if (Lifecycle.CurrentState.IsAtLeast(Lifecycle.State.Started))
            {
                if (hidden)
                {
                    ViewModel.OnPaused().SafeFireAndForget();
                }
                else
                {
                    UpdateTabBarVisibility();
                    ViewModel.OnResumed().SafeFireAndForget();
                }
            }
        }
        
        public virtual NavigationPossibilityType OnNavigateFrom()
        {
            // Before OnCreate ViewModel is null, and navigation away is then reported as
            // NotPossible.
            return ViewModel?.OnNavigateFrom() ?? NavigationPossibilityType.NotPossible;
        }

        public override void OnResume()
        {
            base.OnResume();
            UpdateTabBarVisibility();
            AdjustScreenToKeyboardMovesIfNeeded(enable: true);
        }

        public override void OnPause()
        {
            base.OnPause();
            AdjustScreenToKeyboardMovesIfNeeded(enable: false);
        }

        /// <summary>
        /// Returns false for a blank url or when parsing or starting the view intent throws, for
        /// example when no app handles it; true means no exception occurred.
        /// </summary>
        protected bool LaunchSystemBrowser(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return false;

            try
            {
                var uri = global::Android.Net.Uri.Parse(url);
                var intent = new global::Android.Content.Intent(global::Android.Content.Intent.ActionView, uri);
                Xamarin.Essentials.Platform.CurrentActivity?.StartActivity(intent);
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The soft-input mode belongs to the activity window, so resume sets AdjustPan and pause
        /// sets AdjustResize for whichever screen comes next.
        /// </summary>
        private void AdjustScreenToKeyboardMovesIfNeeded(bool enable)
        {
            if (!NeedToAdjustScreenToKeyboardMoves)
                return;

            var activity = RequireActivity();
            activity.Window?.SetSoftInputMode(
                enable
                    ? SoftInput.AdjustPan
                    : SoftInput.AdjustResize
            );
        }

        private void UpdateTabBarVisibility()
        {
            // Only the fragment on top of the current tab may change the shared bar, so covered
            // screens leave it alone.
            if (!IsVisibleInCurrentTab())
            {
                return;
            }
            
            var bottomNavigationView = Activity?.FindViewById<Google.Android.Material.BottomNavigation.BottomNavigationView>(
                Resource.Id.bottomNavigation
                );
            if (bottomNavigationView != null)
            {
                Console.WriteLine($"-_- {GetType().Name} setVisible: {ViewModel.TabBarVisible}");
                bottomNavigationView!.Visibility = ViewModel.TabBarVisible.BoolToVisible();
            }
        }
        
        /// <summary>
        /// True only when this fragment sits under a BottomNavigationHostFragment, lies inside its
        /// container, and is the last fragment in the container's child manager. Example: with
        /// children [List, Details], Details gets true and List false; a dialog added to that
        /// manager after Details makes Details false too.
        /// </summary>
        protected bool IsVisibleInCurrentTab()
        {
            var fragment = (Fragment)this;
            
            // Ищем вверх по иерархии BottomNavigationHostFragment
            while (fragment != null && !(fragment is BottomNavigationHostFragment))
            {
                fragment = fragment.ParentFragment;
            }

            if (fragment == null)
                return false;

            var navFragment = (BottomNavigationHostFragment)fragment;
            
            // Получаем ContainerFragment и его ChildFragmentManager
            ContainerFragment? containerFragment = navFragment.GetContainer();
            // Проверка, что текущий фрагмент находится внутри контейнера
            bool isTopFragment = false;
            fragment = this;
            // Walks every ancestor, starting with this fragment; reaching the container at any
            // level counts.
            while (fragment != null)
            {
                if (fragment == containerFragment)
                {
                    isTopFragment = true;
                }

                fragment = fragment.ParentFragment;
            }

            // The last entry in the child manager's list is taken as the top one; this must be
            // that entry itself, so a fragment nested one level deeper never qualifies.
            Fragment? topFragment = containerFragment?.ChildFragmentManager?.Fragments?.LastOrDefault();
            var noDialogsOnTop = false;
            if (topFragment != null && topFragment == this)
            {
                noDialogsOnTop = true;
            }

            return isTopFragment && noDialogsOnTop;
        }

        private T CreateViewModel()
        {
            var viewModel = _newViewModel(this);
            // Start is not awaited, so ViewModel is usable while the view model is still starting.
            viewModel.Start().SafeFireAndForget(); 

            return viewModel;
        }
    }
}
