// Stand-in for Android.Net.Uri (Mono.Android): a parsed URI reference, as intents carry their data.
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);

        public abstract string Scheme { get; }

        public abstract string Host { get; }

        public abstract string Path { get; }

        public abstract string Query { get; }

        public IList<string> PathSegments => (Path ?? "").Split('/').Where(s => s.Length > 0).ToList();

        public string LastPathSegment => PathSegments.LastOrDefault();

        public string GetQueryParameter(string key)
        {
            foreach (var pair in (Query ?? "").Split('&'))
            {
                int equals = pair.IndexOf('=');
                var name = equals < 0 ? pair : pair.Substring(0, equals);
                if (System.Uri.UnescapeDataString(name) == key)
                    return equals < 0 ? "" : System.Uri.UnescapeDataString(pair.Substring(equals + 1).Replace('+', ' '));
            }
            return null;
        }

        public override bool Equals(object obj) => obj is Uri other && other.ToString() == ToString();

        public override int GetHashCode() => ToString().GetHashCode();

        sealed class StringUri : Uri
        {
            readonly string text;
            readonly System.Uri parsed;

            public StringUri(string text)
            {
                this.text = text;
                System.Uri.TryCreate(text, System.UriKind.Absolute, out parsed);
            }

            public override string Scheme => parsed?.Scheme ?? (text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null);

            public override string Host => parsed?.Host;

            /// <summary>
            /// For absolute URIs this is System.Uri's still-escaped AbsolutePath, whereas Android's
            /// Path is decoded. A relative reference such as "a/b?x=1" fails to parse, so Path is
            /// the whole text, while Query and Host are null.
            /// </summary>
            public override string Path => parsed?.AbsolutePath ?? text;

            public override string Query => parsed == null || parsed.Query.Length == 0 ? null : parsed.Query.Substring(1);

            public override string ToString() => text;
        }
    }
}
