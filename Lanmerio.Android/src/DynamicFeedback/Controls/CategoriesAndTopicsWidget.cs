/*
 * Setup inflates the widget's layout into it and fills a RecyclerView from the view model's
 * Categories, one row per category with its name and a selection mark. A tap sets
 * SelectedCategory. A binding that reads SelectedCategory then redraws every row, so the mark
 * moves to the new choice. Each call to Setup inflates another copy of the layout into the widget.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.DynamicFeedback;
using Lanmerio.Common.Feedback.DTO;
using EBind;

namespace Lanmerio.Android.DynamicFeedback.Controls
{
    /// <summary>
    /// The topic picker of the feedback form: the server's categories as a list, the chosen one
    /// marked; a tap chooses the topic on the view model.
    /// </summary>
    public class CategoriesAndTopicsWidget : LinearLayoutWidgetBase
    {
        public CategoriesAndTopicsWidget(Context context) : base(context)
        {
        }

        public CategoriesAndTopicsWidget(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CategoriesAndTopicsWidget(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void Setup(DynamicFeedbackViewModel viewModel, ILifecycleOwner viewLifecycleOwner)
        {
            var view = View.Inflate(Context, Resource.Layout.widget_categories_and_topics, this);
            var title = view.FindViewById<TextView>(Resource.Id.categoriesTitle)!;
            var categoriesView = view.FindViewById<RecyclerView>(Resource.Id.categoriesRecyclerView)!;

            title.Text = viewModel.CategoriesTitle;

            // All rows use one layout, and DataSource is the view model's collection itself.
            var adapter = new ObservableRecyclerAdapter<FeedbackCategory, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_feedback_category,
                DataSource = viewModel.Categories,
                BindViewHolderDelegate = (holder, category, position, disposable) =>
                {
                    holder.FindCachedView<TextView>(Resource.Id.categoryName)!.Text = category.Name;
                    // Categories are compared by Id, so a separate instance with the same Id still
                    // shows as chosen; with nothing chosen, no mark shows.
                    holder.FindCachedView(Resource.Id.categorySelected)!.Visibility =
                        (viewModel.SelectedCategory?.Id == category.Id).ToVisibility();
                },
                ClickCallback = (holder, category, position) => viewModel.SelectedCategory = category
            };
            categoriesView.SetAdapter(adapter);

            var bindings = new EBinding();
            // The marks are redrawn whenever the chosen topic changes.
            bindings.Add(() => OnSelectionChanged(adapter, viewModel.SelectedCategory));
            // The binding is disposed with the given owner's view.
            bindings.AutoDisposeOnDestroy(viewLifecycleOwner);
        }

        /// <summary>
        /// The selected argument is not used in the body; passing it makes the binding expression
        /// read SelectedCategory, which ties the refresh to that property. NotifyDataSetChanged
        /// rebinds all rows, which clears the old mark and sets the new one.
        /// </summary>
        private static void OnSelectionChanged(RecyclerView.Adapter adapter, FeedbackCategory? selected) =>
            adapter.NotifyDataSetChanged();
    }
}
