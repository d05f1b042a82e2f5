using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// The online shop API reached through the mobile proxy of each environment (compare
    /// EcomBaseUrlProviderNonProxy). Production has its own host, Dev the dev host, and every other
    /// listed environment the test host. An unlisted environment throws NotSupportedException.
    /// </summary>
    public class EcomBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Networking.Environment env) =>
            env switch
            {
                Networking.Environment.Production => "https://mobile.shop.example/ecom",
                Networking.Environment.Dev => "https://dev.delivery.shop.example/ecom",
                >= Networking.Environment.DevOps and <= Networking.Environment.Stage_15 => "https://test-mobile.delivery.shop.example/ecom",
                _ => throw new System.NotSupportedException()
            };
    }
}
