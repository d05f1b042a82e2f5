// Stand-in for the shop's servers: what every area's routes share.
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace Lanmerio.Backend
{
    internal static class Routes
    {
        /// <summary>
        /// The host the app meant to reach (the device's network stand-in sends it along).
        /// </summary>
        public static string Host(HttpContext context) =>
            context.Request.Headers.TryGetValue("X-Original-Host", out var host) ? host.ToString() : context.Request.Host.Host;

        /// <summary>
        /// The app's DTOs are Newtonsoft-annotated, so answers are written with Newtonsoft too.
        /// </summary>
        public static IResult Json(object value, int status = 200) =>
            Results.Content(JsonConvert.SerializeObject(value), "application/json", null, status);

        public static async Task<T> Body<T>(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
        }
    }
}
