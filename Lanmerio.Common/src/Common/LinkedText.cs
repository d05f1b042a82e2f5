/*
 * Holds display text with clickable parts. The highlights are substituted into a format string,
 * and each highlight pairs with the action at the same index.
 */
using System;

namespace Lanmerio.Common.Common
{
    public class LinkedText
    {
        public LinkedText(string text, string linkedText, Action link)
            : this(text, new[] { linkedText }, new[] { link })
        {
        }

        /// <summary>
        /// Null arrays count as empty and the two lengths must match. For example, ("Read {0}",
        /// ["terms"], a) gives "Read terms". A placeholder beyond the highlights throws
        /// FormatException.
        /// </summary>
        public LinkedText(string text, string[] highlights, params Action[] actions)
        {
            if (highlights == null)
                highlights = Array.Empty<string>();
            if (actions == null)
                actions = Array.Empty<Action>();

            if (highlights.Length != actions.Length)
                throw new ArgumentException("Unequal number of links and actions");

            Text = string.Format(text, highlights);
            Highlights = highlights;
            Actions = actions;
        }

        public string Text { get; }
        public string[] Highlights { get; }

        public Action[] Actions { get; }

        public override string ToString()
        {
            return Text;
        }
    }
}
