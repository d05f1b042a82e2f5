/*
 * Gives the AppMetrica API base address for each Networking.Environment; Production, Test and Dev
 * all return the same address.
 */
using System;
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Analytics.YandexAppMetrica
{
    internal class MetricaBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Networking.Environment env)
        {
            switch (env)
            {
                case Networking.Environment.Production:
                    return "https://api.appmetrica.yandex.com";
                case Networking.Environment.Test:
                    return "https://api.appmetrica.yandex.com";
                case Networking.Environment.Dev:
                    return "https://api.appmetrica.yandex.com";
                default:
                    // Reached by any environment value other than the three handled, so a new enum
                    // member needs its own case here.
                    throw new NotImplementedException();
            }
        }
    }
}
