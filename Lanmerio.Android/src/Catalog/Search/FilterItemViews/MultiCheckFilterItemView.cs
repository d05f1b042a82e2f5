/*
 * Binds a row for a multi-check filter that shows only the filter's name. Tapping anywhere on the
 * row triggers OpenMulticheckCommand with this row's view model, so the selection itself is left
 * to whatever handles that command. It shares the view_filter_operator layout with the radio row.
 */
using System;
using System.Reactive.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Search.FilterViewModels;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog.Search.FilterItemViews
{
    public sealed class MulticheckFilterItemView : BaseFilterItemView<MultiCheckFilterItemViewModel>
    {
        private TextView _title;

        public MulticheckFilterItemView(Context context) : base(context)
        {
        }

        public MulticheckFilterItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MulticheckFilterItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MulticheckFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public MulticheckFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected override int LayoutId => Resource.Layout.view_filter_operator;

        protected override void Init(Context context, IAttributeSet attrs)
        {
            base.Init(context, attrs);

            _title = View.RequireView<TextView>(Resource.Id.title);
        }
        
        protected override void DoBind()
        {
            // Runs once at bind time through StartWithDefault and again on each Filter change, so
            // the title and the disabled state stay current.
            ViewModel.OnPropertyChanges(vm => vm.Filter)
                .StartWithDefault()
                .Subscribe(_ =>
                {
                    _title.Text = ViewModel.Filter.Name;
                    SetupDisabledState();
                })
                .AddTo(Disposables);
            
            // The click binding is added to Disposables, so it ends together with the rest of the
            // row's bindings.
            new EBinding
                {
                    { View, nameof(View.Click), () => ViewModel.OpenMulticheckCommand.Trigger(ViewModel) },
                }
                .AddTo(Disposables);
        }
    }
}
