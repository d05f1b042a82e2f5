/*
 * Multiple-choice filter dialog on a transparent theme. Its navigation parameter is pushed into
 * the data broker, and the returned token builds the view model. The view shows the title, reset
 * and apply texts and a recycler of options with name and count; a row tap toggles the option, and
 * each checkbox is refreshed whenever Options changes. Close, reset and apply go to the view
 * model's commands, and the dialog dismisses itself when the close command fires.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The multiple-choice picker of a catalogue filter, on the search filters' dialog layout: a tap
    /// checks or unchecks an option, Apply hands the checked ones to the filter.
    /// </summary>
    internal class ProductFilterMulticheckFragment : BaseDialogFragment<ProductMultiCheckFilterViewModel>
    {
        public ProductFilterMulticheckFragment(Func<BrokerToken, ProductMultiCheckFilterViewModel> newViewModel, IDataBroker dataBroker)
            : base(f => newViewModel(dataBroker.Push(f.RequireNavParam<ProductMultiCheckFilterViewModel.Parameter>())))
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

            view.RequireView<RecyclerView>(Resource.Id.resultLst).SetAdapter(new ObservableRecyclerAdapter<ProductFilterMultiItem, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.SearchFilterMulticeckCell,
                DataSource = ViewModel.Options,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                {
                    var checkbox = holder.RequireCachedView<CheckBox>(Resource.Id.cb_selected);
                    checkbox.Text = item.Name;
                    holder.RequireCachedView<TextView>(Resource.Id.count).Text = item.Counter.ToString();
                    // On each Options change, plus the start value that StartWithDefault adds, the
                    // row re-reads IsSelected for its item. The subscription sits in the row
                    // disposable, so it ends when the row is rebound or recycled.
                    ViewModel.OnPropertyChanges(x => x.Options)
                        .StartWithDefault()
                        .Subscribe(_ => checkbox.Checked = ViewModel.IsSelected(item))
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

            // Apply and reset don't dismiss here; only the close command does.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }
    }
}
