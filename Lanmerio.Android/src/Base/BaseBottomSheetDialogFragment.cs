/*
 * Base classes for bottom-sheet screens. The non-generic class inflates LayoutId and registers
 * itself as the dialog's show listener, so that OnShow can open a FullScreen sheet fully expanded.
 * The generic class adds a view model: it is kept across recreation with Retain and started once
 * when created, then resumed in OnStart and paused in OnStop without being awaited.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AsyncAwaitBestPractices;
using Google.Android.Material.BottomSheet;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Base;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// A bottom sheet that inflates LayoutId; a FullScreen sheet opens expanded and does not stop
    /// half way.
    /// </summary>
    public abstract class BaseBottomSheetDialogFragment : BottomSheetDialogFragment, IDialogInterfaceOnShowListener
    {
        /// <summary>
        /// The layout resource that OnCreateView inflates.
        /// </summary>
        protected abstract int LayoutId { get; }

        /// <summary>
        /// When true, OnShow opens the sheet expanded and skips the collapsed state.
        /// </summary>
        protected virtual bool FullScreen => false;

        /// <summary>
        /// The sheet's behavior, once the dialog exists.
        /// </summary>
        protected BottomSheetBehavior? Behavior => (Dialog as BottomSheetDialog)?.Behavior;

        /// <summary>
        /// attachToRoot is false because the fragment itself adds the returned view to its
        /// container.
        /// </summary>
        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) =>
            inflater.Inflate(LayoutId, container, false);

        public override Dialog OnCreateDialog(Bundle? savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // Registering here, where the dialog is created, is what makes OnShow run at all; a
            // subclass that overrides OnShow without calling base loses the full-screen expansion.
            dialog.SetOnShowListener(this);
            return dialog;
        }

        public virtual void OnShow(IDialogInterface? dialog)
        {
            if (FullScreen && dialog is BottomSheetDialog bottomSheetDialog)
            {
                // With SkipCollapsed set, dragging the sheet down hides it instead of stopping it
                // at the collapsed height.
                bottomSheetDialog.Behavior.SkipCollapsed = true;
                bottomSheetDialog.Behavior.State = BottomSheetBehavior.StateExpanded;
            }
        }
    }

    /// <summary>
    /// A bottom sheet screen with a view model kept for the fragment's life, resumed on start and
    /// paused on stop.
    /// </summary>
    internal abstract class BaseBottomSheetDialogFragment<T> : BaseBottomSheetDialogFragment where T : ScreenViewModel
    {
        /// <summary>
        /// Factory that receives this fragment, so it can read navigation arguments from it.
        /// </summary>
        private readonly Func<Fragment, T> _newViewModel;

        protected BaseBottomSheetDialogFragment(Func<Fragment, T> newViewModel) => _newViewModel = newViewModel;

        /// <summary>
        /// Stays null until OnCreate assigns it, so the view model must not be touched before
        /// base.OnCreate in subclasses.
        /// </summary>
        public T ViewModel { get; private set; } = null!;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The key, the factory and a Dispose callback are handed to Retain. Start is called
            // inside the factory, so it runs only when a new view model is built, while OnResumed
            // and OnPaused follow every start and stop.
            ViewModel = this.Retain(nameof(ViewModel), CreateViewModel, viewModel => viewModel.Dispose());
        }

        public override void OnStart()
        {
            base.OnStart();
            // SafeFireAndForget does not await the call, so OnStart returns before OnResumed
            // finishes.
            ViewModel.OnResumed().SafeFireAndForget();
        }

        public override void OnStop()
        {
            base.OnStop();
            ViewModel.OnPaused().SafeFireAndForget();
        }

        private T CreateViewModel()
        {
            var viewModel = _newViewModel(this);
            viewModel.Start().SafeFireAndForget();
            return viewModel;
        }
    }
}
