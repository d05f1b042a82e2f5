/*
 * A frame holding a numeric EditText that accepts at most PinLength characters. Each time the text
 * length reaches exactly PinLength, the text is reported to ResultListener. Reset clears the
 * field, so the next complete entry is reported again.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Lanmerio.Android.Controls.PinEntryView
{
    /// <summary>
    /// A field for a numeric code of PinLength digits; once the code is complete it goes to the
    /// ResultListener.
    /// </summary>
    internal class PinEntryView : FrameLayout
    {
        public PinEntryView(Context context) : base(context) => Init(context);

        public PinEntryView(Context context, IAttributeSet? attrs) : base(context, attrs) => Init(context);

        protected PinEntryView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public EditText InputField { get; private set; } = null!;

        public IOnPinEnteringResultListener? ResultListener { get; set; }

        /// <summary>
        /// The filter reads this only once, in Init; the completion check and Placeholder read it
        /// every time.
        /// </summary>
        public int PinLength { get; set; } = 4;

        public string? Placeholder
        {
            get => InputField.Hint;
            // The hint repeats the value's first character PinLength times, so '•' with PinLength
            // 4 gives '••••'; null or empty is passed through unchanged.
            set => InputField.Hint = string.IsNullOrEmpty(value) ? value : new string(value[0], PinLength);
        }

        public void Reset() => InputField.Text = string.Empty;

        private void Init(Context context)
        {
            InputField = new EditText(context)
            {
                InputType = InputTypes.ClassNumber,
                Gravity = GravityFlags.Center,
            };
            // The length filter takes PinLength as it stands during construction, which is always
            // the default of 4 at that point.
            InputField.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(PinLength) });
            InputField.TextChanged += (sender, args) =>
            {
                var text = args.Text?.ToString() ?? string.Empty;
                // This fires again whenever the text returns to full length, for example after
                // deleting a digit and typing it again.
                if (text.Length == PinLength)
                {
                    ResultListener?.OnResult(text);
                }
            };
            // Taps on the inner field are forwarded as clicks of this view, so click listeners set
            // on the PinEntryView receive them.
            InputField.Click += (sender, args) => CallOnClick();
            AddView(InputField, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
        }
    }
}
