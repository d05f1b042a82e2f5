/*
 * Shows a product's modification pickers as a vertical list in which each row holds a name, the
 * current value and a nested, wrapping list of selectable values. Bind sets up the outer adapter.
 * For each row, OnBindPicker picks a cell layout and a value binder from the modification's view
 * type and hands them to BindPicker, which wires the nested list, the row texts and the warning
 * colour. Text and image value cells redraw when their Selected property changes; when their
 * select signal fires, they push the choice into the parent modification item and then write it to
 * the picker view model. Every subscription and binding is added to the CompositeDisposable the
 * adapter passes for that cell, and observables are moved to the main thread scheduler before they
 * touch views.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.Modifications;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using EBind;
using Google.Android.Material.Card;
using Google.Flexbox;
using AndroidX.CardView.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Catalog.ProductDetails
{
    public sealed class ModificationsView : LinearLayout
    {
        /// <summary>
        /// Outer list of picker rows, looked up once from the inflated layout.
        /// </summary>
        private readonly RecyclerView _modificationsList;
        
        public ModificationsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflate must run before RequireView, because the list only exists in the inflated
            // layout.
            Inflate(context, Resource.Layout.ModificationsView, this);
            Orientation = Orientation.Vertical;

            _modificationsList = this.RequireView<RecyclerView>(Resource.Id.contentModifications_list);
        }

        /// <summary>
        /// Each call builds a new adapter and layout manager over vm.Modifications, with each
        /// picker row using the characteristics-table row cell layout.
        /// </summary>
        public void Bind(ModificationsViewModel vm)
        {
            var adapter = new ObservableRecyclerAdapter<ModificationPickerViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.ProductCharacteristicsTableRowCell,
                BindViewHolderDelegate = OnBindPicker,
                DataSource = vm.Modifications
            };

            _modificationsList.SetAdapter(adapter);
            _modificationsList.SetLayoutManager(new LinearLayoutManager(Context, (int)Orientation.Vertical, false));
        }

        private void OnBindPicker(CachingViewHolder vh, ModificationPickerViewModel vm, int position, CompositeDisposable disposable)
        {
            // The modification's view type decides both the value cell layout and which value
            // binder runs; the parent picker view model is captured so that value cells can report
            // a selection back to it.
            var valueType = vm.ModificationItem.Modification.ViewType;
            switch (valueType)
            {
                case ModificationValueType.Text:
                    BindPicker(vh, vm, disposable, Resource.Layout.ModificationValueEnumCell, (itemVh, itemVm, _, itemDisposables) => OnBindEnumModification(vm, itemVh, itemVm, itemDisposables));
                    break;
                case ModificationValueType.Image:
                    BindPicker(vh, vm, disposable, Resource.Layout.ModificationValueImageCell, (itemVh, itemVm, _, itemDisposables) => OnBindImageModification(vm, itemVh, itemVm, itemDisposables));
                    break;
                default:
                    // Any view type other than Text or Image stops binding with an exception.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Binds one picker row. The nested values list inside the row cell uses the same id as the
        /// outer list, and each value cell is bound by the delegate that OnBindPicker chose.
        /// </summary>
        private void BindPicker(CachingViewHolder vh, ModificationPickerViewModel vm, CompositeDisposable disposable, int cellLayoutId, Action<CachingViewHolder, ModificationValueViewModel, int, CompositeDisposable> bindViewHolderDelegate)
        {
            var modificationNameTextView = vh.RequireCachedView<TextView>(Resource.Id.cellJustTextAppearance_textView);
            var modificationValueTextView = vh.RequireCachedView<TextView>(Resource.Id.cellModificationImage_textView);
            var modificationsList = vh.RequireCachedView<RecyclerView>(Resource.Id.contentModifications_list);
            // Captures the row's starting colour state list before any binding runs, because the
            // colour binding below restores it later and a recycled row would otherwise hand on an
            // already swapped colour.
            if (modificationValueTextView.Tag == null)
                modificationValueTextView.Tag = modificationValueTextView.TextColors;
            var originalValueColor = modificationValueTextView.Tag.JavaCast<ColorStateList>();

            // Each value the modification item emits as selected is written back through
            // WriteSelected on the main thread.
            vm.ModificationItem.OnSelectedValue
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(val => vm.WriteSelected(vm.ModificationItem, val))
                .AddTo(disposable);

            var adapter = new ObservableRecyclerAdapter<ModificationValueViewModel, CachingViewHolder>
            {
                CellLayoutId = cellLayoutId,
                BindViewHolderDelegate = bindViewHolderDelegate,
                DataSource = vm.ModificationItem.Values
            };

            modificationsList.SetAdapter(adapter);
            // Values flow left to right and wrap onto new lines, packed at the start.
            modificationsList.SetLayoutManager(new FlexboxLayoutManager(Context){ FlexDirection = FlexDirection.Row, JustifyContent = JustifyContent.FlexStart});
            
            // Name and value texts follow the view model through EBind bindings.
            var eBinder = new EBinding();
            eBinder.Add(() => modificationNameTextView.Text == vm.ModificationName);
            eBinder.Add(() => modificationValueTextView.Text == vm.ModificationValue);
            // Swaps to the resource colour while the warning flag is on and keeps the original
            // text colour otherwise.
            eBinder.Add(() => modificationValueTextView.SetTextColor(vm.IsNotSelectedWarningEnabled ? ContextCompat.GetColorStateList(Context, Resource.Color.modificationValueWarning) : originalValueColor));

            // Disposing the cell's disposable also ends these bindings.
            eBinder.AddTo(disposable);
        }

        /// <summary>
        /// Binds one text value chip inside a picker row.
        /// </summary>
        private void OnBindEnumModification(ModificationPickerViewModel parentPickerVm, CachingViewHolder vh, ModificationValueViewModel vm, CompositeDisposable disposables)
        {
            var view = vh.ItemView;
            var valueTextView = vh.RequireCachedView<TextView>(Resource.Id.cellModificationValueText_textView);
            var card = vh.RequireCachedView<MaterialCardView>(Resource.Id.cellModificationValueText_card);

            // The text is set once, not bound, so it does not follow later changes to vm.Text.
            valueTextView.Text = vm.Text;
            
            // The card stroke is red while the value is selected and gray otherwise; Invalidate
            // forces the card to redraw with the new stroke.
            vm.OnPropertyChanges(c => c.Selected)
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(selected =>
                {
                    card.SetStrokeColor(ContextCompat.GetColorStateList(Context, selected ? Resource.Color.redPrimary : Resource.Color.grayPrimary));
                    card.Invalidate();
                }).AddTo(disposables);
            
            // On selection, the modification item is updated first and WriteSelected runs
            // afterwards with the same value.
            vm.OnSelect
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(selected =>
                {
                    parentPickerVm.ModificationItem.OnSelectValue(selected);
                    parentPickerVm.WriteSelected(parentPickerVm.ModificationItem, selected);
                }).AddTo(disposables);

            var eBinder = new EBinding();
            // A click anywhere on the cell runs the value's Tap.
            eBinder.Add(view, nameof(view.Click), vm.Tap);
            
            eBinder.AddTo(disposables);
        }
        
        /// <summary>
        /// Binds one image value tile, mirroring the text chip but marking selection through the
        /// card background.
        /// </summary>
        private void OnBindImageModification(ModificationPickerViewModel parentPickerVm, CachingViewHolder vh, ModificationValueViewModel vm, CompositeDisposable disposable)
        {
            var imageView = vh.RequireCachedView<ImageView>(Resource.Id.cellModificationValueImage_image);
            var card = vh.RequireCachedView<CardView>(Resource.Id.cellModificationValueImage_card);

            // A preview is only loaded when it is non-empty; otherwise the image view is left as
            // it is.
            if (!string.IsNullOrEmpty(vm.Preview))
            {
                imageView.FromUrl(vm.Preview, false);
            }

            vm.OnPropertyChanges(c => c.Selected)
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(selected =>
                {
                    // The background is red when selected and light gray otherwise.
                    card.CardBackgroundColor = ContextCompat.GetColorStateList(Context, selected ? Resource.Color.redPrimary : Resource.Color.grayLight);
                })
                .AddTo(disposable);

            vm.OnSelect
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(selected =>
                {
                    parentPickerVm.ModificationItem.OnSelectValue(selected);
                    parentPickerVm.WriteSelected(parentPickerVm.ModificationItem, selected);
                })
                .AddTo(disposable);

            var eBinder = new EBinding();
            // Only clicks on the image itself, not on the surrounding card, run Tap.
            eBinder.Add(imageView, nameof(imageView.Click), vm.Tap);

            eBinder.AddTo(disposable);
        }
    }
}
