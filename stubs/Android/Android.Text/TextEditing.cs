// Stand-in for Android.Text's editing types (Mono.Android): text watchers and their event args, input
// filters (applied by TextView when its text is set), input types, TextPaint.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using ICharSequence = Java.Lang.ICharSequence;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        TextFlagCapSentences = 16384,
        TextFlagMultiLine = 131072,
        TextFlagNoSuggestions = 524288,
        NumberFlagDecimal = 8192,
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }

    [Register("android/text/TextWatcher", DoNotGenerateAcw = true)]
    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);

        void BeforeTextChanged(ICharSequence s, int start, int count, int after);

        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    [Register("android/text/InputFilter", DoNotGenerateAcw = true)]
    public interface IInputFilter : IJavaObject
    {
        /// <summary>
        /// The replacement for source[start..end] going into dest[dstart..dend], or null to keep it.
        /// </summary>
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    [Register("android/text/InputFilter$LengthFilter", DoNotGenerateAcw = true)]
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        public int Max { get; }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0)
                return new SpannableString(string.Empty);
            if (keep >= end - start)
                return null;
            // Android also backs off one character so a surrogate pair is not split, and gives
            // empty text if nothing is left. This stub cuts at keep as it is.
            return source.SubSequenceFormatted(start, start + keep);
        }
    }

    [Register("android/text/InputFilter$AllCaps", DoNotGenerateAcw = true)]
    public class InputFilterAllCaps : Java.Lang.Object, IInputFilter
    {
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var part = source.ToString().Substring(start, end - start);
            var upper = part.ToUpperInvariant();
            // The upper-cased copy carries no spans from source. Android copies the source's spans
            // onto it when source is spanned.
            return upper == part ? null : new SpannableString(upper);
        }
    }

    [Register("android/text/TextPaint", DoNotGenerateAcw = true)]
    public class TextPaint : Paint
    {
        public Color LinkColor { get; set; }

        public bool UnderlineText
        {
            get => (Flags & PaintFlags.UnderlineText) != 0;
            set => Flags = value ? Flags | PaintFlags.UnderlineText : Flags & ~PaintFlags.UnderlineText;
        }
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);

        public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;

        [Register("android/text/TextUtils$TruncateAt", DoNotGenerateAcw = true)]
        public sealed class TruncateAt : Java.Lang.Object
        {
            public static TruncateAt End { get; } = new TruncateAt();

            public static TruncateAt Start { get; } = new TruncateAt();

            public static TruncateAt Middle { get; } = new TruncateAt();

            public static TruncateAt Marquee { get; } = new TruncateAt();
        }
    }
}
