/*
 * Shows a bottom sheet where the user picks a product modification value, and hands the choice
 * back through the task from Execute. The view model is built from the navigation parameter.
 * OnCreate subscribes to the view model's answer stream, and each answer completes the task and
 * dismisses the sheet. If the sheet is destroyed before any answer, OnDestroy completes the task
 * with the view model's current selection, which may be null. Each option row is a radio button
 * that shows its item's Selected flag and forwards taps to the item. The item's OnSelect stream
 * feeds the parent view model's OnSelectedValue.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.OS;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products.Modifications;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Google.Android.Material.RadioButton;

namespace Lanmerio.Android.Catalog
{
    partial class ModificationDropDownFragment : BaseBottomSheetDialogFragment<ModificationDropDownViewModel>
    {
        override protected int LayoutId => Resource.Layout.ModificationDropDownFragment;
        public override int Theme => 2131886090;

        /// <summary>
        /// Both OnAnswer and OnDestroy use TrySetResult, so whichever runs first sets the value and
        /// the later call is ignored.
        /// </summary>
        readonly TaskCompletionSource<ProductModificationValue> _tcs = new TaskCompletionSource<ProductModificationValue>();

        public ModificationDropDownFragment(Func<ModificationDropDownViewModel.Parameter, ModificationDropDownViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<ModificationDropDownViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Observed on the main thread because OnAnswer calls Dismiss, which touches the UI;
            // the subscription ends at OnDestroy.
            ViewModel.OnAnswer
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(OnAnswer)
                .AutoDispose(this, Lifecycle.Event.OnDestroy);
        }

        /// <summary>
        /// Every call returns the same task, which completes once per fragment instance.
        /// </summary>
        public Task<ProductModificationValue> Execute()
        {
            return _tcs.Task;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // This is a no-op after OnAnswer has already completed the task; on any other
            // dismissal it reports the current selection or null.
            _tcs.TrySetResult(ViewModel.SelectedValueOrNull);
        }

        private void OnBindOption(CachingViewHolder vh, ModificationValueViewModel vm, int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            // The cell's root view must be a MaterialRadioButton, or this cast throws.
            var element = (MaterialRadioButton)vh.ItemView;
            element.Text = vm.Text;

            // Subscriptions go into the per-binding disposable so they are released together with
            // this row's binding.
            vm.OnSelect
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(ViewModel.OnSelectedValue)
                .AddTo(disposable);

            // The one-way binding makes Checked follow vm.Selected, and a click calls vm.Tap
            // instead of changing the state directly.
            new EBind.EBinding
            {
                EBind.EqualityFlag.OneWay,
                () => element.Checked == vm.Selected,
                { element, nameof(element.Click), () => vm.Tap() }
            }
            .AddTo(disposable);
        }

        private void OnAnswer(ProductModificationValue result)
        {
            // The task is completed before Dismiss, so the TrySetResult in OnDestroy cannot
            // overwrite this answer.
            _tcs.TrySetResult(result);
            Dismiss();
        }
    }
}
