/*
 * Base class for dialog screens with a view model: it inflates LayoutId, keeps the view model with
 * Retain, and calls Start when that view model is created. It then calls OnResumed on every start
 * and OnPaused on every stop, none of them awaited.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Base;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// A dialog screen: inflates LayoutId, keeps its view model for the fragment's life, resumes it
    /// on start and pauses it on stop.
    /// </summary>
    internal abstract class BaseDialogFragment<T> : DialogFragment where T : ScreenViewModel
    {
        private readonly Func<Fragment, T> _newViewModel;

        protected BaseDialogFragment(Func<Fragment, T> newViewModel) => _newViewModel = newViewModel;

        /// <summary>
        /// Assigned in OnCreate; it is null before then.
        /// </summary>
        public T ViewModel { get; private set; } = null!;

        protected abstract int LayoutId { get; }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Dispose is handed to Retain as the clean-up for the kept view model.
            ViewModel = this.Retain(nameof(ViewModel), CreateViewModel, viewModel => viewModel.Dispose());
        }

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) =>
            inflater.Inflate(LayoutId, container, false);

        public override void OnStart()
        {
            base.OnStart();
            // Fire-and-forget: the lifecycle call returns without waiting for OnResumed.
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
            // Start runs once for each newly created view model, not on every OnCreate.
            viewModel.Start().SafeFireAndForget();
            return viewModel;
        }
    }
}
