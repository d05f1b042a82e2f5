/*
 * Loads an embedded resource named after this assembly plus fileName, then deserializes its text
 * with Newtonsoft into T.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace Lanmerio.Common.Extensions
{
    public static class JsonMockExtensions
    {
        public static T GetJsonMockDto<T>(this string fileName)
        {
            var assembly = typeof(JsonMockExtensions).GetTypeInfo().Assembly;

            using (var streamReader = new StreamReader(
                assembly.GetManifestResourceStream($"{assembly.GetName().Name}.{fileName}")))
            {
                return JsonConvert.DeserializeObject<T>(streamReader.ReadToEnd());
            }
        }
    }
}
