// Stand-in for Android.Text's spanned texts (Mono.Android): ISpanned, ISpannable, IEditable,
// SpannableString and SpannableStringBuilder keep their characters and their spans (object, range,
// flags), as TextView and the spans' callers read them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using ICharSequence = Java.Lang.ICharSequence;
using Class = Java.Lang.Class;

namespace Android.Text
{
    [Flags]
    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
        Paragraph = 51,
    }

    [Register("android/text/Spanned", DoNotGenerateAcw = true)]
    public interface ISpanned : ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Class type);

        int GetSpanStart(Java.Lang.Object tag);

        int GetSpanEnd(Java.Lang.Object tag);

        SpanTypes GetSpanFlags(Java.Lang.Object tag);
    }

    [Register("android/text/Spannable", DoNotGenerateAcw = true)]
    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);

        void RemoveSpan(Java.Lang.Object what);
    }

    [Register("android/text/Editable", DoNotGenerateAcw = true)]
    public interface IEditable : ICharSequence
    {
        IEditable Append(string text);

        IEditable Insert(int where, string text);

        IEditable Delete(int st, int en);

        IEditable Replace(int st, int en, string text);

        void Clear();
    }

    /// <summary>
    /// Characters with spans; the base of SpannableString and SpannableStringBuilder.
    /// </summary>
    public abstract class SpannableBase : Java.Lang.Object, ISpannable, IEnumerable<char>
    {
        sealed class Span
        {
            public Java.Lang.Object What;
            public int Start;
            public int End;
            public SpanTypes Flags;
        }

        readonly List<Span> spans = new List<Span>();
        private protected string text;

        private protected SpannableBase(string text)
        {
            this.text = text ?? string.Empty;
        }

        private protected SpannableBase(ICharSequence source) : this(source?.ToString())
        {
            if (source is SpannableBase spanned)
            {
                foreach (var span in spanned.spans)
                    spans.Add(new Span { What = span.What, Start = span.Start, End = span.End, Flags = span.Flags });
            }
        }

        public char CharAt(int index) => text[index];

        public int Length() => text.Length;

        /// <summary>
        /// The result carries none of this text's spans. Android's subSequence keeps the spans that
        /// fall within the range.
        /// </summary>
        public ICharSequence SubSequenceFormatted(int start, int end) => new SpannableString(text.Substring(start, end - start));

        public override string ToString() => text;

        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            // This throws the .NET IndexOutOfRangeException, so code that catches Java's
            // IndexOutOfBoundsException, which Android throws here, won't see it.
            if (start < 0 || end > text.Length || start > end)
                throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
            spans.RemoveAll(s => s.What == what);
            spans.Add(new Span { What = what, Start = start, End = end, Flags = flags });
        }

        public void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => s.What == what);

        /// <summary>
        /// The spans overlapping start..end; a null class gives all of them.
        /// </summary>
        public Java.Lang.Object[] GetSpans(int start, int end, Class type)
        {
            var managed = type?.ManagedType;
            return spans.Where(s => s.Start <= end && s.End >= start && (managed == null || managed.IsInstanceOfType(s.What))).Select(s => s.What).ToArray();
        }

        public T[] GetSpans<T>(int start, int end) where T : Java.Lang.Object
        {
            return spans.Where(s => s.Start <= end && s.End >= start && s.What is T).Select(s => (T)s.What).ToArray();
        }

        public int GetSpanStart(Java.Lang.Object tag) => spans.FirstOrDefault(s => s.What == tag)?.Start ?? -1;

        public int GetSpanEnd(Java.Lang.Object tag) => spans.FirstOrDefault(s => s.What == tag)?.End ?? -1;

        public SpanTypes GetSpanFlags(Java.Lang.Object tag) => spans.FirstOrDefault(s => s.What == tag)?.Flags ?? 0;

        /// <summary>
        /// Span flags are never consulted. Text inserted at a span's start goes before the span,
        /// and text inserted at its end extends it, so every span acts as ExclusiveInclusive.
        /// Android honors each span's flags. Bad offsets fail only inside Substring.
        /// </summary>
        private protected void Edit(int start, int end, string replacement)
        {
            text = text.Substring(0, start) + replacement + text.Substring(end);
            var delta = replacement.Length - (end - start);
            foreach (var span in spans.ToArray())
            {
                if (span.Start >= end)
                    span.Start += delta;
                else if (span.Start > start)
                    span.Start = start;
                if (span.End >= end)
                    span.End += delta;
                else if (span.End > start)
                    span.End = start + replacement.Length;
                if (span.End < span.Start)
                    spans.Remove(span);
            }
        }
    }

    [Register("android/text/SpannableString", DoNotGenerateAcw = true)]
    public class SpannableString : SpannableBase
    {
        public SpannableString(string source) : base(source)
        {
        }

        public SpannableString(ICharSequence source) : base(source)
        {
        }

        public static SpannableString ValueOf(ICharSequence source) => source as SpannableString ?? new SpannableString(source);
    }

    [Register("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
    public class SpannableStringBuilder : SpannableBase, IEditable
    {
        public SpannableStringBuilder() : base(string.Empty)
        {
        }

        public SpannableStringBuilder(string text) : base(text)
        {
        }

        public SpannableStringBuilder(ICharSequence text) : base(text)
        {
        }

        public IEditable Append(string text) => Replace(this.text.Length, this.text.Length, text);

        public SpannableStringBuilder Append(ICharSequence text)
        {
            var start = this.text.Length;
            Edit(start, start, text.ToString());
            if (text is SpannableBase spanned)
            {
                foreach (var span in spanned.GetSpans(0, text.Length(), null))
                    SetSpan(span, start + spanned.GetSpanStart(span), start + spanned.GetSpanEnd(span), spanned.GetSpanFlags(span));
            }
            return this;
        }

        public IEditable Insert(int where, string text) => Replace(where, where, text);

        public IEditable Delete(int st, int en) => Replace(st, en, string.Empty);

        public virtual IEditable Replace(int st, int en, string text)
        {
            Edit(st, en, text);
            return this;
        }

        public void Clear() => Replace(0, text.Length, string.Empty);
    }
}
