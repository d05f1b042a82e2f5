/*
 * Maps each deployment environment to the base address of the payment host for cashback requests,
 * used by the HTTP client built for the cashback API. Production gets its own host. DevOps, Dev,
 * Test and Stage_1 through Stage_15 all share one test host, and both hosts use port 8443. Any
 * environment value without an arm here throws NotSupportedException, so a new enum member needs
 * its own case before cashback calls can run in that environment.
 */
using System;
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Cashback{
    
    public  class CashbackBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        /// <summary>
        /// Example: Stage_7 matches its arm and returns the shared test host, while an integer cast
        /// to the enum that matches no listed member reaches the discard arm and throws.
        /// </summary>
        public string BaseUrlForEnvironment(global::Lanmerio.Common.Networking.Environment env) => env switch
        {
            Lanmerio.Common.Networking.Environment.Production => "https://pay.shop.example:8443",
            Lanmerio.Common.Networking.Environment.DevOps => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Dev => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Test => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_1 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_2 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_3 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_4 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_5 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_6 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_7 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_8 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_9 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_10 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_11 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_12 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_13 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_14 => "https://pay.test.shop.example:8443",
            Lanmerio.Common.Networking.Environment.Stage_15 => "https://pay.test.shop.example:8443",
            _ => throw new NotSupportedException(),
        };
    }
}
