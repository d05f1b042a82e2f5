// Stand-in for InputMask (the input-mask-android binding): a listener installed on an edit text that
// rewrites each new text through the mask ("+7 ([000]) [000]-[00]-[00]": text outside brackets is
// fixed; in brackets 0/9 are a required/optional digit, A/a a letter, _/- a letter or digit) and
// tells the value listener whether the mask is filled, the extracted value and the formatted text.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Android.Widget;

namespace InputMask
{
    [Register("com/redmadrobot/inputmask/MaskedTextChangedListener", DoNotGenerateAcw = true)]
    public class MaskedTextChangedListener : Java.Lang.Object
    {
        public static readonly CompanionObject Companion = new CompanionObject();

        readonly List<(char Symbol, bool Slot)> mask;
        readonly EditText field;
        bool applying;

        public MaskedTextChangedListener(string format, EditText field, IValueListener valueListener)
        {
            mask = Parse(format ?? "");
            this.field = field;
            ValueListener = valueListener;
        }

        public bool Autocomplete { get; set; } = true;

        public IValueListener ValueListener { get; set; }

        void OnTextChanged()
        {
            if (applying)
                return;
            var (formatted, extracted, filled) = Apply(field.Text ?? "");
            if (field.Text != formatted)
            {
                applying = true;
                try
                {
                    field.Text = formatted;
                }
                finally
                {
                    applying = false;
                }
            }
            ValueListener?.OnTextChanged(filled, extracted, formatted);
        }

        /// <summary>
        /// Places the text's characters into the mask's slots (skipping those a slot can't take);
        /// fixed characters are written as the slots after them are reached, and consumed when the
        /// text has them. Fixed characters after the last one placed are left off.
        /// </summary>
        internal (string Formatted, string Extracted, bool Filled) Apply(string text)
        {
            var formatted = new StringBuilder();
            var extracted = new StringBuilder();
            int i = 0;
            int placedLength = 0;
            bool filled = true;
            foreach (var (symbol, slot) in mask)
            {
                if (!slot)
                {
                    if (i < text.Length)
                    {
                        formatted.Append(symbol);
                        if (text[i] == symbol)
                            i++;
                    }
                    continue;
                }
                while (i < text.Length && !Fits(symbol, text[i]))
                    i++;
                if (i < text.Length)
                {
                    formatted.Append(text[i]);
                    extracted.Append(text[i]);
                    placedLength = formatted.Length;
                    i++;
                }
                else if (IsRequired(symbol))
                {
                    filled = false;
                }
            }
            formatted.Length = placedLength;
            return (formatted.ToString(), extracted.ToString(), filled);
        }

        static List<(char, bool)> Parse(string format)
        {
            var parsed = new List<(char, bool)>();
            bool inSlots = false;
            foreach (char c in format)
            {
                if (c == '[')
                    inSlots = true;
                else if (c == ']')
                    inSlots = false;
                else
                    parsed.Add((c, inSlots));
            }
            return parsed;
        }

        static bool IsRequired(char symbol)
        {
            return symbol == '0' || symbol == 'A' || symbol == '_';
        }

        static bool Fits(char symbol, char c)
        {
            switch (symbol)
            {
                case '0':
                case '9':
                    return char.IsDigit(c);
                case 'A':
                case 'a':
                    return char.IsLetter(c);
                default:
                    return char.IsLetterOrDigit(c);
            }
        }

        [Register("com/redmadrobot/inputmask/MaskedTextChangedListener$Companion", DoNotGenerateAcw = true)]
        public sealed class CompanionObject : Java.Lang.Object
        {
            internal CompanionObject()
            {
            }

            /// <summary>
            /// Installs a listener on the field: from then on each change of its text goes through
            /// the mask.
            /// </summary>
            public MaskedTextChangedListener InstallOn(EditText editText, string primaryFormat, IValueListener valueListener)
            {
                var listener = new MaskedTextChangedListener(primaryFormat, editText, valueListener);
                editText.TextChanged += (sender, e) => listener.OnTextChanged();
                return listener;
            }
        }

        [Register("com/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener", "", "")]
        public interface IValueListener : IJavaObject
        {
            void OnTextChanged(bool maskFilled, string extractedValue, string formattedValue);
        }
    }

    /// <summary>
    /// A value listener that calls the given delegate.
    /// </summary>
    public class ValueListener : Java.Lang.Object, MaskedTextChangedListener.IValueListener
    {
        readonly Action<bool, string, string> onTextChanged;

        public ValueListener(Action<bool, string, string> onTextChanged)
        {
            this.onTextChanged = onTextChanged;
        }

        public void OnTextChanged(bool maskFilled, string extractedValue, string formattedValue)
        {
            onTextChanged?.Invoke(maskFilled, extractedValue, formattedValue);
        }
    }
}
