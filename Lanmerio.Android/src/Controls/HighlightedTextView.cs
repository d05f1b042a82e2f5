/*
 * A TextView that renders AttributedText by bolding each highlight at its first occurrence after
 * the previous one, and that can fade itself in and out on a timer. _showCount acts as a
 * generation number: every show and every immediate dismiss bumps it. A pending fade-out runs only
 * if no later call has bumped it since.
 */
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
        /// <summary>
        /// Bumped by ShowFor and DismissImmediate; pending fade-outs compare their captured value
        /// against it.
        /// </summary>
        private int _showCount;

        public HighlightedTextView(Context context) : base(context)
        {
        }

        public HighlightedTextView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        protected HighlightedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Fades the text in over fadeDurationMs after delayMs and hides it again once duration has
        /// passed; a newer call restarts the timer.
        /// </summary>
        public void ShowFor(TimeSpan duration, long fadeDurationMs, long delayMs)
        {
            // This call's generation, captured by the delayed callback.
            var showing = ++_showCount;
            Visibility = global::Android.Views.ViewStates.Visible;
            Animate().Alpha(1f).SetDuration(fadeDurationMs).SetStartDelay(delayMs).Start();
            PostDelayed(() =>
            {
                // Example: ShowFor for 3 s with no delay at t=0 takes generation 1, and a second
                // call at t=1 s takes 2. At t=3 s the first callback sees 1 ≠ 2 and does nothing;
                // the second call fades out at t=4 s.
                if (showing == _showCount)
                {
                    Animate().Alpha(0f).SetDuration(fadeDurationMs).WithEndAction(DismissImmediate).Start();
                }
            }, delayMs + (long)duration.TotalMilliseconds);
        }

        /// <summary>
        /// Hides the text at once, without fading.
        /// </summary>
        public void DismissImmediate()
        {
            // Bumping the generation makes any pending ShowFor callback skip its fade-out.
            _showCount++;
            Alpha = 0f;
            Visibility = global::Android.Views.ViewStates.Gone;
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
                // Search start: each highlight is looked for after the end of the previous match,
                // so highlights are expected in text order. For 'a b a' with ['b', 'a'], the 'a'
                // that gets bolded is the last one.
                var from = 0;
                foreach (var highlight in value.Highlights)
                {
                    // Empty highlights are skipped, because IndexOf would match them at from and
                    // give a zero-length span.
                    if (string.IsNullOrEmpty(highlight))
                    {
                        continue;
                    }

                    var start = value.Text.IndexOf(highlight, from, StringComparison.Ordinal);
                    // A highlight not found after from is skipped and from stays where it was, so
                    // later highlights are still searched from the same point.
                    if (start < 0)
                    {
                        continue;
                    }

                    // ExclusiveExclusive keeps text inserted at either edge of the span out of the
                    // bold.
                    spannable.SetSpan(new StyleSpan(TypefaceStyle.Bold), start, start + highlight.Length, SpanTypes.ExclusiveExclusive);
                    from = start + highlight.Length;
                }

                TextFormatted = spannable;
            }
        }
    }
}
