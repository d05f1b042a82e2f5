// Stand-in for Android.Text.Html (Mono.Android): HTML to spanned text. Tags are dropped, <br> and
// block ends become line breaks, entities are decoded, <a href> gives a URLSpan and <b>/<strong> a
// bold StyleSpan over their text.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Text.Style;

namespace Android.Text
{
    [Flags]
    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        OptionUseCssColors = 256,
        ModeCompact = 63,
    }

    public class Html : Java.Lang.Object
    {
        public const int FromHtmlModeLegacy = 0;
        public const int FromHtmlModeCompact = 63;

        static readonly Regex tag = new Regex(@"<(/?)([a-zA-Z0-9]+)([^>]*)>", RegexOptions.Compiled);
        static readonly Regex href = new Regex(@"href\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        /// <summary>
        /// flags is ignored, so every mode gives the same text. Android separates block elements
        /// with blank lines in legacy mode and with single line breaks in compact mode.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var text = new StringBuilder();
            var spans = new List<(Java.Lang.Object What, int Start, int End)>();
            var open = new Stack<(string Name, int Start, string Href)>();
            var position = 0;
            source ??= string.Empty;
            foreach (Match match in tag.Matches(source))
            {
                text.Append(Decode(source.Substring(position, match.Index - position)));
                position = match.Index + match.Length;
                var name = match.Groups[2].Value.ToLowerInvariant();
                var closing = match.Groups[1].Value == "/";
                switch (name)
                {
                    case "br":
                        text.Append('\n');
                        continue;
                    case "p":
                    case "div":
                    case "li":
                    case "h1":
                    case "h2":
                    case "h3":
                        if (text.Length > 0 && text[text.Length - 1] != '\n')
                            text.Append('\n');
                        if (closing && name == "p")
                            text.Append('\n');
                        continue;
                }
                if (!closing)
                {
                    var link = href.Match(match.Groups[3].Value);
                    var url = link.Success ? WebUtility.HtmlDecode(link.Groups[2].Success ? link.Groups[2].Value : link.Groups[3].Success ? link.Groups[3].Value : link.Groups[4].Value) : null;
                    open.Push((name, text.Length, url));
                    continue;
                }
                while (open.Count > 0)
                {
                    var element = open.Pop();
                    if (element.Name != name)
                        continue;
                    // Only a with an href, b/strong and i/em get spans here. Android also styles
                    // other tags, such as u, font and headings, which in this stub leave only
                    // their text.
                    if (name == "a" && element.Href != null)
                        spans.Add((new URLSpan(element.Href), element.Start, text.Length));
                    else if (name == "b" || name == "strong")
                        spans.Add((new StyleSpan(TypefaceStyle.Bold), element.Start, text.Length));
                    else if (name == "i" || name == "em")
                        spans.Add((new StyleSpan(TypefaceStyle.Italic), element.Start, text.Length));
                    break;
                }
            }
            text.Append(Decode(source.Substring(position)));
            var result = new SpannableString(text.ToString().TrimEnd('\n'));
            foreach (var span in spans)
                result.SetSpan(span.What, Math.Min(span.Start, result.Length()), Math.Min(span.End, result.Length()), SpanTypes.ExclusiveExclusive);
            return result;
        }

        static string Decode(string html)
        {
            return WebUtility.HtmlDecode(Regex.Replace(html, @"\s+", " "));
        }
    }
}
