/*
 * Wraps display text together with the highlight substrings inserted into it, and rejects null or
 * blank text with an ArgumentException.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Lanmerio.Common.Common
{
    public class AttributedText
    {
        public AttributedText(string text, params string[] highlights)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                throw new ArgumentException(nameof(text));
            }

            highlights ??= Array.Empty<string>();
            // Formatting runs only when there are highlights: "{0} items" with "5" gives "5
            // items", while with no highlights any braces stay literal. A null highlights array
            // becomes empty.
            Text = highlights.Length == 0
                ? text
                : string.Format(text, highlights);
            Highlights = highlights;
        }

        public string Text { get; }
        
        public string[] Highlights { get; }

        public override string ToString() => Text;
    }
}
