using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Lanmerio.Common.Common;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// A text view showing an AttributedText, its highlights in bold.
    /// </summary>
    public class HighlightedTextView : TextView
    {
        private AttributedText? _attributedText;

        public HighlightedTextView(Context context) : base(context)
        {
        }

        public HighlightedTextView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        protected HighlightedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public AttributedText? AttributedText
        {
            get => _attributedText;
            set
            {
                _attributedText = value;
                if (value == null)
                {
                    Text = null;
                    return;
                }

                var spannable = new SpannableString(value.Text);
                var from = 0;
                foreach (var highlight in value.Highlights)
                {
                    if (string.IsNullOrEmpty(highlight))
                    {
                        continue;
                    }

                    var start = value.Text.IndexOf(highlight, from, StringComparison.Ordinal);
                    if (start < 0)
                    {
                        continue;
                    }

                    spannable.SetSpan(new StyleSpan(TypefaceStyle.Bold), start, start + highlight.Length, SpanTypes.ExclusiveExclusive);
                    from = start + highlight.Length;
                }

                TextFormatted = spannable;
            }
        }
    }
}
