/*
 * Picks the base URL of the ecom API for a given environment, for code that depends on
 * IEnvironmentBaseUrlProvider. Production gets its own host, while DevOps, Test, Dev and Stage_1
 * through Stage_15 all share one pre-production host. Any other value throws
 * NotSupportedException.
 */
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Ecom
{
    public class EcomBaseUrlProviderNonProxy : IEnvironmentBaseUrlProvider
    {
        /// <summary>
        /// For example, Stage_7 returns the pre-production URL. An enum member with no arm here, or
        /// an int cast to Environment outside the listed members, falls to the discard arm and
        /// throws. A new environment therefore needs its own arm.
        /// </summary>
        public string BaseUrlForEnvironment(Networking.Environment env) =>
            env switch
            {
                Networking.Environment.Production => "https://api.shop.example/v1",
                Networking.Environment.DevOps     => "https://pprod-front.shop.example/v1",
                Networking.Environment.Test       => "https://pprod-front.shop.example/v1",
                Networking.Environment.Dev        => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_1    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_2    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_3    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_4    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_5    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_6    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_7    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_8    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_9    => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_10   => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_11   => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_12   => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_13   => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_14   => "https://pprod-front.shop.example/v1",
                Networking.Environment.Stage_15   => "https://pprod-front.shop.example/v1",
                _                                 => throw new System.NotSupportedException()
            };
    }
}
