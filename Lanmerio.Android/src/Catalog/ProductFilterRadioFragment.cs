/*
 * Single-choice filter dialog on a transparent theme; it shares the multiple-choice dialog's
 * layout but uses its own row layout. Its navigation parameter is pushed into the data broker, and
 * the returned token builds the view model. Each row shows the option's title and count, a tap
 * triggers the toggle command, and a row's checkbox is checked when the selected code equals the
 * row option's code. Close, reset and apply go to the view model's commands, and the dialog
 * dismisses itself when the close command fires.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The single-choice picker of a catalogue filter, on the search filters' dialog layout: a tap
    /// picks an option, Apply hands it to the filter, closing hands back nothing.
    /// </summary>
    internal class ProductFilterRadioFragment : BaseDialogFragment<ProductRadioFilterViewModel>
    {
        public ProductFilterRadioFragment(Func<BrokerToken, ProductRadioFilterViewModel> newViewModel, IDataBroker dataBroker)
            : base(f => newViewModel(dataBroker.Push(f.RequireNavParam<ProductRadioFilterViewModel.Parameter>())))
        {
        }

        public override int Theme => Resource.Style.TransparentDialogTheme;

        protected override int LayoutId => Resource.Layout.SearchFilterMulticheckDialog;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            view.RequireView<TextView>(Resource.Id.titleText).Text = ViewModel.Title;
            var resetText = view.RequireView<TextView>(Resource.Id.resetText);
            var applyButton = view.RequireView<Button>(Resource.Id.applyButton);
            var closeButton = view.RequireView<ImageView>(Resource.Id.closeImage);
            resetText.Text = ViewModel.ResetText;
            applyButton.Text = ViewModel.ApplyText;

            view.RequireView<RecyclerView>(Resource.Id.resultLst).SetAdapter(new ObservableRecyclerAdapter<ProductRadioFilterViewModel.RadioItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.SearchFilterRadioCell,
                DataSource = ViewModel.Options,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                {
                    var checkbox = holder.RequireCachedView<CheckBox>(Resource.Id.cb_selected);
                    checkbox.Text = item.Title;
                    // Count is already text here and is shown as given.
                    holder.RequireCachedView<TextView>(Resource.Id.count).Text = item.Count;
                    // Every row listens to SelectedItemCode, so selecting one option also unchecks
                    // the row checked before. The subscription ends when the row is rebound or
                    // recycled.
                    ViewModel.OnPropertyChanges(x => x.SelectedItemCode)
                        .StartWithDefault()
                        .Subscribe(_ => checkbox.Checked = ViewModel.SelectedItemCode == item.Option.Code)
                        .AddTo(disposable);
                },
                ClickCallback = (holder, item, position) => ViewModel.ToggleOptionCommand.Trigger(item)
            });

            new EBinding
            {
                { closeButton, nameof(View.Click), ViewModel.CloseCommand.Trigger },
                { resetText, nameof(View.Click), ViewModel.ClearOptionCommand.Trigger },
                { applyButton, nameof(View.Click), ViewModel.ApplyCommand.Trigger }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Only the close command dismisses; apply and reset leave the dialog open unless the
            // view model also fires close.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }
    }
}
