/*
 * Supplies one fixed partner API base URL, returning it for every environment and ignoring the
 * argument.
 */
using Lanmerio.Common.Networking;
using Environment = Lanmerio.Common.Networking.Environment;

namespace Lanmerio.Common.Recommendations.API
{
    public class ProductPostUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Environment env)
        {
            return "https://cdn.retailrocket.ru/api/1.0/partner";
        }
    }
}
