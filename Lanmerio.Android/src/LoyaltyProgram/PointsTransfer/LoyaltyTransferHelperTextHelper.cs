/*
 * Builds styled text that makes listed substrings of an AttributedText bold wherever they occur.
 * On API levels above 27, every non-overlapping occurrence of each highlight gets a bold typeface
 * span. Blank input gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Android.LoyaltyProgram.PointsTransfer
{
    public static class LoyaltyTransferHelperTextHelper
    {
        /// <summary>
        /// Returns an empty SpannableString when the attributed text or inputText is null, empty or
        /// whitespace.
        /// </summary>
        public static Java.Lang.ICharSequence GetFormattedTextWithHighlight(AttributedText attributedText, string inputText)
        {
            if (string.IsNullOrWhiteSpace(attributedText?.Text) || string.IsNullOrWhiteSpace(inputText))
            {
                return new SpannableString(string.Empty);
            }

            var italicText = new SpannableStringBuilder(attributedText.Text);

            // For the text "Send 100 points" and the highlight "100", the only index is 5, so the
            // bold span covers 5 to 8.
            if (Build.VERSION.SdkInt > BuildVersionCodes.OMr1)
            {
                foreach (string partOfInputString in attributedText.Highlights)
                {
                    var indexes = AllIndexesOf(attributedText.Text, partOfInputString);
                    int partOfInputStringLength = partOfInputString.Length;

                    foreach (int index in indexes)
                    {
                        italicText.SetSpan(new TypefaceSpan(Typeface.DefaultBold), index, index + partOfInputStringLength, SpanTypes.ExclusiveExclusive);
                    }
                }
            }
            else
            {
                italicText.SetSpan(new SpannableString(attributedText.Text), 0, attributedText.Text.Length - 1, SpanTypes.ExclusiveExclusive);
            }

            return SpannableString.ValueOf(italicText);
        }

        /// <summary>
        /// The search is ordinal, and after each match it continues past the match, so "aaaa" with
        /// "aa" gives 0 and 2, not 0, 1 and 2. An empty value returns nothing, because IndexOf
        /// would keep matching at the same index and the loop would never advance.
        /// </summary>
        static int[] AllIndexesOf(string str, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new int[] { };
            }

            var indexes = new List<int>();
            int index = 0;

            while (true)
            {
                index = str.IndexOf(value, index, StringComparison.Ordinal);

                if (index == -1)
                    break;

                indexes.Add(index);
                index += value.Length;
            }

            return indexes.ToArray();
        }
    }
}
