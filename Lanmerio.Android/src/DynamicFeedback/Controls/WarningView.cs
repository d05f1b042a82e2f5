/*
 * Displays a warning text row from the feedback view model inside an inflated layout.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Common.DynamicFeedback;
using EBind;
using Google.Android.Material.TextField;
using Xamarin.Essentials;

namespace Lanmerio.Android.DynamicFeedback.Controls
{
    public class WarningView : ConstraintLayoutWidgetBase
    {
        /// <summary>
        /// Kept only for reading the message in the constructor.
        /// </summary>
        private readonly DynamicFeedbackViewModel _dynamicFeedbackViewModel;

        public WarningView(Context context, DynamicFeedbackViewModel dynamicFeedbackViewModel, ILifecycleOwner viewLifecycleOwner) : base(context)
        {
            _dynamicFeedbackViewModel = dynamicFeedbackViewModel;
            var view = View.Inflate(context, Resource.Layout.item_warning, this);
            var text = view.FindViewById<TextView>(Resource.Id.warningText);
            // The text is copied once at construction with no binding, so a WarningViewMessage
            // changed later does not update this view.
            text.Text = _dynamicFeedbackViewModel.WarningViewMessage;
        }
    }
}
