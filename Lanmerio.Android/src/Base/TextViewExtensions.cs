/*
 * Extension helpers that style parts of a TextView's text with spans, make text fragments or HTML
 * links clickable, and control focus, the soft keyboard, length and scrolling. The link helpers
 * replace the view's text with a spannable copy and set LinkMovementMethod so clicks on spans
 * reach their handlers. Substring matching finds only the first occurrence of each fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.Content;
using Android.Text.Style;
using AndroidX.Core.Text;
using Lanmerio.Android.Common;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Xamarin.Essentials;

namespace Lanmerio.Android.Base
{
    public static class TextViewExtensions
    {
        public static void AddLinkedText(this TextView textView, LinkedText linkedText)
        {
			// Resolves to the overload below with no highlight colour, so links take the view's
			// current text colour.
			AddLinkedText(textView, linkedText, null);
        }
        
        public static void AddLinkedText(this TextView textView, LinkedText linkedText, Color? highlightColor = null, bool underlineLinks = true)
        {
            if(linkedText is null) return;
            
            // Highlights and actions are paired by index; extra items on the longer list are
            // dropped, and a repeated highlight string makes ToDictionary throw.
            var linksAndActions = linkedText.Highlights.Zip(linkedText.Actions, (s, a) => new { s, a })
                .ToDictionary(item => item.s, item => item.a);

            textView.Text = linkedText.Text;
            // A transparent highlight stops a tapped link from showing a coloured background.
            textView.SetHighlightColor(Color.Transparent);
            textView.AddClickableSpans(linksAndActions, highlightColor, underlineLinks);
        }

        /// <summary>
        /// The colour argument is a resource id resolved through the view's context. Example: text
        /// "Hello world" and coloredText "world" colour characters 6 to 11, end exclusive.
        /// </summary>
        public static void ChangeColorOfPartTextView(this TextView textView, String text, String coloredText, int color)
        {
            var spannable = new SpannableString(text);
            var colorSpan = new ForegroundColorSpan(new Color(ContextCompat.GetColor(textView.Context, color)));

            var loc = text.IndexOf(coloredText, StringComparison.Ordinal) + coloredText.Length;
            spannable.SetSpan(colorSpan, text.IndexOf(coloredText, StringComparison.Ordinal), loc, SpanTypes.ExclusiveExclusive);
            textView.TextFormatted = spannable;
        }
        
        /// <summary>
        /// The caller gives the range directly: start inclusive, end exclusive.
        /// </summary>
        public static void ChangeColorOfPartTextView(this TextView textView, String text, int start, int end, int color)
        {
            var spannable = new SpannableString(text);
            var colorSpan = new ForegroundColorSpan(new Color(ContextCompat.GetColor(textView.Context, color)));

            spannable.SetSpan(colorSpan, start, end, SpanTypes.ExclusiveExclusive);
            textView.TextFormatted = spannable;
        }

        /// <summary>
        /// Wraps each plain action so it ignores the clicked view, then colours the links with
        /// highlightColor, or the current text colour when none is given.
        /// </summary>
        private static void AddClickableSpans(this TextView textView, Dictionary<string, Action> linksAndActions, Color? highlightColor = null, bool underlineLinks = true)
        {
            var linksAndClickAction = new Dictionary<string, Action<View>>();
            foreach (var item in linksAndActions)
            {
                linksAndClickAction.Add(item.Key, v =>
                {
                    item.Value();
                });
            }

            var color = highlightColor ?? new Color(textView.CurrentTextColor);
            textView.AddClickableSpans(linksAndClickAction, underlineLinks);
            textView.SetLinkTextColor(color);
        }

        private static void AddClickableSpans(this TextView textView, Dictionary<string, Action<View>> linksAndActions, bool underlineLinks)
        {
            // Spans are laid on the text already set on the view, so the text must be assigned
            // before this is called.
            var fullText = textView.Text;
            if (string.IsNullOrEmpty(fullText))
                return;

            var spannableString = new SpannableString(fullText);

            foreach (var keyActionPair in linksAndActions)
            {
                var clickableSpan = new CustomClickableSpan(keyActionPair.Value) 
                {
                    Underline = underlineLinks
                };
                // Ordinal IndexOf: only the first exact, case-sensitive match of each key gets a
                // span.
                var loc = fullText.IndexOf(keyActionPair.Key, StringComparison.Ordinal) + keyActionPair.Key.Length;
                
                spannableString.SetSpan(clickableSpan, fullText.IndexOf(keyActionPair.Key, StringComparison.Ordinal), loc, SpanTypes.ExclusiveExclusive);
            }

            textView.TextFormatted = spannableString;
            // Without LinkMovementMethod, ClickableSpans do not get touch events.
            textView.MovementMethod = global::Android.Text.Method.LinkMovementMethod.Instance;
        }
        
        public static void SetColorSpan(this TextView textView, Context context, string fullText, string hightlightedText, int highlightColorResId)
        {
            // Case-insensitive search. When the fragment is absent, the full text is set without
            // styling.
            var start = fullText.IndexOf(hightlightedText, StringComparison.OrdinalIgnoreCase);
            if (start >= 0)
            {
                var spannableText = new SpannableString(fullText);
                spannableText.SetSpan(new ForegroundColorSpan(Android.Helpers.ColorHelper.FromId(context, highlightColorResId)), start, start + hightlightedText.Length, SpanTypes.ExclusiveExclusive);
                textView.SetText(spannableText, TextView.BufferType.Normal);
            }
            else
            {
                textView.Text = fullText;
            }
        }
        
        /// <summary>
        /// Same matching and fallback as SetColorSpan, but the first match is made bold.
        /// </summary>
        public static void SetBoldSpan(this TextView textView, Context context, string fullText, string hightlightedText)
        {
            var start = fullText.IndexOf(hightlightedText, StringComparison.OrdinalIgnoreCase);
            if (start >= 0)
            {
                var spannableText = new SpannableString(fullText);
                spannableText.SetSpan(new StyleSpan(TypefaceStyle.Bold), start, start + hightlightedText.Length, SpanTypes.ExclusiveExclusive);
                textView.SetText(spannableText, TextView.BufferType.Normal);
            }
            else
            {
                textView.Text = fullText;
            }
        }
        
        public static void ForceFocusKeyboard(this TextView textView)
        {
            // Focus is requested before the keyboard is shown, so the input goes to this view;
            // without a context the keyboard step is skipped.
            textView.RequestFocus();
            
            if (textView.Context == null) return;
            var inputMethodManager = (InputMethodManager) textView.Context.GetSystemService(Context.InputMethodService);
            inputMethodManager.ShowSoftInput(textView, ShowFlags.Forced);
        }
        
        public static void ForceUnfocusKeyboard(this TextView textView)
        {
            textView.ClearFocus();

            if (textView.Context == null) return;
            var inputMethodManager = (InputMethodManager) textView.Context.GetSystemService(Context.InputMethodService);
            // Uses the view's window token, so it hides the keyboard for the window this view is
            // attached to.
            inputMethodManager.HideSoftInputFromWindow(textView.WindowToken, HideSoftInputFlags.None);
        }
        
        public static void SetMaxLength(this TextView textView, int maxLength)
        {
            // Replaces every existing input filter with a single length filter.
            textView.SetFilters(new IInputFilter[] {new InputFilterLengthFilter(maxLength)});
        }

        /// <summary>
        /// Turns HTML into spans and swaps each URLSpan for a ClickableActionSpan over the same
        /// range and flags. Clicks then call onLinkClick with the link's URL instead of opening it.
        /// The returned disposables belong to the caller, who must dispose them once the text is no
        /// longer shown.
        /// </summary>
        public static ICollection<IDisposable> SetLinkedHtml(this TextView textView, string html, Action<string> onLinkClick)
        {
            var spanned = HtmlCompat.FromHtml(html, HtmlCompat.FromHtmlOptionUseCssColors);
            // A mutable copy is needed so URL spans can be removed and replaced.
            var builder = new SpannableStringBuilder(spanned);
            
            var disposables = new List<IDisposable>();

            var urls = builder.GetSpans(0, spanned.Length(), Java.Lang.Class.FromType(typeof(URLSpan)));

            foreach (var urlObj in urls)
            {
                if (urlObj is URLSpan span)
                {
                    var start = builder.GetSpanStart(span);
                    var end = builder.GetSpanEnd(span);
                    var flags = builder.GetSpanFlags(span);
                    
                    var clickableActionSpan = new ClickableActionSpan(() => onLinkClick(span.URL)).AddTo(disposables); 
                    
                    // The new span is set before the old one is removed, using the start, end and
                    // flags read while the old span still existed.
                    builder.SetSpan(clickableActionSpan, start, end, flags);
                    builder.RemoveSpan(span);
                }
            }

            textView.SetText(builder, TextView.BufferType.Spannable);
            textView.MovementMethod = global::Android.Text.Method.LinkMovementMethod.Instance;

            return disposables;
        }

        public static void AddScrollBehaviour(this TextView textView, bool lockParent = true)
        {
            if (lockParent)
            {
                // Only when lockParent is set are touches routed through BlockingTouchInterceptor.
                textView.SetOnTouchListener(new BlockingTouchInterceptor());
            }
            // LinkMovementMethod also scrolls the text and keeps links clickable.
            textView.MovementMethod = global::Android.Text.Method.LinkMovementMethod.Instance;
        }
    }
}
