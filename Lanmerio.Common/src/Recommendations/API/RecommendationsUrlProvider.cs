/*
 * Returns one fixed recommendations API base URL, whatever environment is passed in.
 */
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Recommendations.API
{
    public class RecommendationsUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Networking.Environment env)
        {
            return "https://externalapi.retailrocket.ru/api/3.0";
        }
    }
}
