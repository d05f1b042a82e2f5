/*
 * Tries to deserialize a string into T without throwing on JSON errors.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Lanmerio.Common.Common
{
    public static class JsonHelper
    {
        public static bool TryParseJson<T>(this string @this, out T result)
        {
            var success = true;
            // Errors are recorded and marked handled, and unknown properties count as errors. True
            // needs no error and a non-null result, so "null" gives false.
            var settings = new JsonSerializerSettings
            {
                Error = (sender, args) =>
                {
                    success = false;
                    args.ErrorContext.Handled = true;
                },
                MissingMemberHandling = MissingMemberHandling.Error
            };

            result = JsonConvert.DeserializeObject<T>(@this, settings);
            return success && result != null;
        }
    }
}
