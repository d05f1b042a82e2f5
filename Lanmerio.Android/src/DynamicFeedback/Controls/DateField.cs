/*
 * Builds one date or date-time input row of a feedback form inside an inflated layout. The
 * constructor stores both view models and the lifecycle owner, then calls Initialize. Initialize
 * picks the layout by field type, masks the edit text, fills the placeholder and hint, and binds
 * the field to the item view model. A separate placeholder view turns grey or transparent
 * depending on whether the field is empty and focused.
 */
using System.Net.Mime;
using Android.Content;
using Android.Graphics;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.DynamicFeedback;
using EBind;
using Google.Android.Material.TextField;
using InputMask;

#nullable enable

namespace Lanmerio.Android.DynamicFeedback.Controls
{
	public class DateField : ConstraintLayoutWidgetBase
	{
		/// <summary>
		/// Key input is limited to these characters: the ten digits plus space, period, comma and
		/// colon.
		/// </summary>
		private const string DigitsList = "0123456789 .,:";

		private readonly FieldItemViewModel _itemViewModel;
		private readonly ILifecycleOwner _viewLifecycleOwner;

		private DynamicFeedbackViewModel _dynamicFeedbackViewModel;

		public DateField(Context context, DynamicFeedbackViewModel dynamicFeedbackViewModel, FieldItemViewModel itemViewModel, ILifecycleOwner viewLifecycleOwner) : base(context)
		{
			_dynamicFeedbackViewModel = dynamicFeedbackViewModel;
			_itemViewModel = itemViewModel;
			_viewLifecycleOwner = viewLifecycleOwner;
			Initialize(context);
		}

		private void Initialize(Context context)
		{
			// DateTime fields get the date-time layout; every other field type falls back to the
			// date layout.
			var layout = _itemViewModel.FieldType == FieldType.DateTime ? Resource.Layout.item_date_time_filed : Resource.Layout.item_date_filed;
			var view = View.Inflate(context, layout, this);

			var textInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.editTextLayout);
			var editTextPlaceholder = view.FindViewById<EditText>(Resource.Id.editTextPlaceholder);
			var editTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.editTextInputLayout);
			var editText = view.FindViewById<EditText>(Resource.Id.editText);

			SetEditTextMask(editText);
			
			editTextPlaceholder.Text = _itemViewModel.FieldType == FieldType.DateTime ? _dynamicFeedbackViewModel.DateTimePlaceholder : _dynamicFeedbackViewModel.DatePlaceholder;
			editTextInputLayout.Hint = _itemViewModel.Hint;
			editTextInputLayout.BoxBackgroundColor = textInputLayout.BoxBackgroundColor;

			var transparentTextColor = new Color(0, 0, 0, 0);
			var textColor = new Color(139, 145, 152, 255);
			// The placeholder starts invisible and only turns grey through the text and focus
			// handlers below.
			editTextPlaceholder.SetTextColor(transparentTextColor);
			
			var bindings = new EBinding();
			bindings.Add(() => editText.Text == _itemViewModel.Text);
			bindings.Add(() => editTextInputLayout.SetError(_itemViewModel.ErrorText, _itemViewModel.Error));
			// After each text change the placeholder shows only while the text is empty, so
			// deleting the last digit turns it grey again.
			bindings.Add(editText, "TextChanged", () => { editTextPlaceholder.SetTextColor(editText.Text?.Length == 0 ? textColor : transparentTextColor); });
			bindings.Add(editText, "FocusChange", () =>
			{
				// Focus only toggles the placeholder for an empty field: gaining focus shows it
				// and losing focus hides it. With text present its colour is left as is.
				if (editText.Text == null || editText.Text?.Length <= 0)
				{
					editTextPlaceholder.SetTextColor(editText.IsFocused ? textColor : transparentTextColor);
				}
			});
			bindings.AutoDisposeOnDestroy(_viewLifecycleOwner);
		}

		private void SetEditTextMask(EditText editText)
		{
			editText.InputType = global::Android.Text.InputTypes.ClassDatetime;
			editText.KeyListener = DigitsKeyListener.GetInstance(DigitsList);

			// The mask pattern comes from the item's Mask, and no value listener is passed.
			MaskedTextChangedListener.Companion.InstallOn(editText, _itemViewModel.Mask, null);
		}
	}
}
