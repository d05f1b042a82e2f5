// Stand-in for Java.Net.URL, URLConnection and HttpURLConnection (Mono.Android): the app's own HTTP
// requests (WebView resources, Lottie downloads). The request goes out through HttpClient when the
// response is first read, to the server replacement when LANMERIO_SERVER is set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Android.Runtime;

namespace Java.Net
{
    [Register("java/net/URL", DoNotGenerateAcw = true)]
    public sealed class URL : Java.Lang.Object
    {
        readonly Uri uri;

        public URL(string spec)
        {
            uri = new Uri(spec);
        }

        public URLConnection OpenConnection() => new HttpURLConnection(this);

        public override string ToString() => uri.ToString();

        internal Uri Uri => uri;
    }

    [Register("java/net/URLConnection", DoNotGenerateAcw = true)]
    public abstract class URLConnection : Java.Lang.Object
    {
        protected URLConnection(URL url)
        {
            URL = url;
        }

        public URL URL { get; }

        public bool DoInput { get; set; } = true;

        public bool DoOutput { get; set; }

        public bool UseCaches { get; set; } = true;

        /// <summary>
        /// ConnectTimeout and ReadTimeout are kept but never applied to the request in this stub,
        /// unlike Android, where they limit connecting and reading in milliseconds.
        /// </summary>
        public int ConnectTimeout { get; set; }

        public int ReadTimeout { get; set; }

        public abstract void SetRequestProperty(string key, string value);

        public abstract IDictionary<string, IList<string>> HeaderFields { get; }

        public abstract Stream InputStream { get; }

        public abstract string ContentEncoding { get; }

        public abstract string ContentType { get; }
    }

    public enum HttpStatus
    {
        Ok = 200,
        NotFound = 404,
        InternalError = 500,
    }

    [Register("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
    public class HttpURLConnection : URLConnection
    {
        static readonly HttpClient client = new HttpClient();
        readonly Dictionary<string, string> requestProperties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        HttpResponseMessage response;
        byte[] body;

        internal HttpURLConnection(URL url) : base(url)
        {
        }

        public string RequestMethod { get; set; } = "GET";

        public override void SetRequestProperty(string key, string value)
        {
            requestProperties[key] = value;
        }

        public void Connect()
        {
            if (response != null)
                return;
            var request = new HttpRequestMessage(new HttpMethod(RequestMethod), URL.Uri);
            foreach (var (key, value) in requestProperties)
                request.Headers.TryAddWithoutValidation(key, value);
            Xamarin.Android.Net.ServerRedirect.Apply(request);
            response = client.Send(request);
            body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
        }

        public HttpStatus ResponseCode
        {
            get
            {
                Connect();
                return (HttpStatus)(int)response.StatusCode;
            }
        }

        public string ResponseMessage
        {
            get
            {
                Connect();
                return response.ReasonPhrase;
            }
        }

        public override IDictionary<string, IList<string>> HeaderFields
        {
            get
            {
                Connect();
                // Holds only the response's named headers; Android's map also has the status line
                // under a null key.
                return response.Headers.Concat(response.Content.Headers)
                    .ToDictionary(h => h.Key, h => (IList<string>)h.Value.ToList());
            }
        }

        public override Stream InputStream
        {
            get
            {
                Connect();
                if (!response.IsSuccessStatusCode)
                    throw new Java.IO.FileNotFoundException(URL.ToString());
                return new MemoryStream(body, false);
            }
        }

        public Stream ErrorStream
        {
            get
            {
                Connect();
                return response.IsSuccessStatusCode ? null : new MemoryStream(body, false);
            }
        }

        public override string ContentEncoding
        {
            get
            {
                Connect();
                return response.Content.Headers.ContentEncoding.FirstOrDefault();
            }
        }

        public override string ContentType
        {
            get
            {
                Connect();
                return response.Content.Headers.ContentType?.ToString();
            }
        }

        public void Disconnect()
        {
            response?.Dispose();
        }
    }
}
