/*
 * Shows a static info block for a field, with a fixed title and the field's Hint as the message.
 * Both are set once with no bindings, so later Hint changes are not reflected.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Common.DynamicFeedback;

namespace Lanmerio.Android.DynamicFeedback.Controls
{
	public class InfoView : LinearLayoutWidgetBase
	{
		public InfoView(Context context, FieldItemViewModel fieldItemViewModel, ILifecycleOwner lifecycleOwner) : base(context)
		{
			var view = View.Inflate(context, Resource.Layout.item_field_info, this);

			var productNameText = view.FindViewById<TextView>(Resource.Id.titleText);
			var inputHintTextView = view.FindViewById<TextView>(Resource.Id.messageText);

			// The title is a hard-coded literal, the same for every field.
			productNameText.Text = "Данные о товаре";
			inputHintTextView.Text = fieldItemViewModel.Hint;
		}
	}
}
