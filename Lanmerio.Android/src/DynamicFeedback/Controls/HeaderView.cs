/*
 * Shows the feedback form header. The greeting text is kept in sync with the view model, and the
 * categories-and-topics widget is set up and shown only when the form uses topics and categories.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Common.DynamicFeedback;
using EBind;

namespace Lanmerio.Android.DynamicFeedback.Controls
{
    public class HeaderView : LinearLayoutWidgetBase
    {
        public HeaderView(Context context, DynamicFeedbackViewModel dynamicFeedbackViewModel, ILifecycleOwner viewLifecycleOwner) : base(context)
        {
            var view = View.Inflate(context, Resource.Layout.item_dynamic_feedback_header, this);
            var hint = view.FindViewById<TextView>(Resource.Id.Hint);
            var categoriesAndTopicsWidget = view.FindViewById<CategoriesAndTopicsWidget>(Resource.Id.CategoriesAndTopicsWidget);

            // Setup is called only on this branch, so a hidden widget never receives the view
            // model or lifecycle owner.
            if (dynamicFeedbackViewModel.WithTopicAndCategory)
            {
                categoriesAndTopicsWidget.Setup(dynamicFeedbackViewModel, viewLifecycleOwner);
                categoriesAndTopicsWidget.Visibility = ViewStates.Visible;
            }
            else
            {
                categoriesAndTopicsWidget.Visibility = ViewStates.Gone;
            }

            var bindings = new EBinding();
            // The greeting follows GreetingsString through a binding that is released with
            // viewLifecycleOwner.
            bindings.Add(() => hint.Text == dynamicFeedbackViewModel.GreetingsString);
            bindings.AutoDisposeOnDestroy(viewLifecycleOwner);
        }
    }
}
