// Stand-in for Google.Android.Material.TextField (Material Components): TextInputLayout, which holds
// its edit text inside an inner frame (so the edit text's parent's parent is the layout), and
// TextInputEditText.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
    [Register("com/google/android/material/textfield/TextInputLayout", DoNotGenerateAcw = true)]
    public class TextInputLayout : LinearLayout
    {
        public const int EndIconCustom = -1;
        public const int EndIconNone = 0;
        public const int EndIconPasswordToggle = 1;
        public const int EndIconClearText = 2;
        public const int EndIconDropdownMenu = 3;

        readonly FrameLayout inputFrame;
        string error;

        public TextInputLayout(Context context) : this(context, null)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            inputFrame = new FrameLayout(context);
            base.AddView(inputFrame);
        }

        public EditText EditText { get; private set; }

        public string Hint { get; set; }

        public string HelperText { get; set; }

        public Java.Lang.ICharSequence HelperTextFormatted { get; set; }

        public bool ErrorEnabled { get; set; }

        /// <summary>
        /// Setting a non-empty error turns the error on, as Material does.
        /// </summary>
        public string Error
        {
            get => error;
            set
            {
                error = value;
                if (!string.IsNullOrEmpty(value))
                    ErrorEnabled = true;
            }
        }

        public int BoxBackgroundColor { get; set; }

        public int EndIconMode { get; set; }

        public Drawable EndIconDrawable { get; set; }

        public bool EndIconVisible { get; set; } = true;

        public View.IOnClickListener EndIconOnClickListener { get; private set; }

        public void SetEndIconOnClickListener(View.IOnClickListener listener)
        {
            EndIconOnClickListener = listener;
        }

        /// <summary>
        /// An edit text added to the layout (in code or by the inflater) goes into the inner frame
        /// and becomes EditText.
        /// </summary>
        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            if (child is EditText editText && EditText == null)
            {
                EditText = editText;
                inputFrame.AddView(editText);
                return;
            }
            base.AddView(child, index, @params);
        }
    }

    [Register("com/google/android/material/textfield/TextInputEditText", DoNotGenerateAcw = true)]
    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
