/*
 * Gives the tracking API one fixed base URL, returned the same for every environment value passed
 * in.
 */
using Lanmerio.Common.Networking;
using Environment = Lanmerio.Common.Networking.Environment;

namespace Lanmerio.Common.Recommendations.API
{
    public class TrackingUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Environment env)
        {
            return "https://apptracking.retailrocket.ru/1.0";
        }
    }
}
