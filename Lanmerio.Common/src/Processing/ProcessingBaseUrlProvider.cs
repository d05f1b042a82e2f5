/*
 * Maps each networking environment value to the base address of the payment processing API, for
 * use by HTTP clients that need a base URL. Production gets its own host. DevOps, Dev, Test and
 * every Stage value from 1 to 15 share the test host, and any other value throws
 * NotSupportedException.
 */
using System;
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Processing
{
    public class ProcessingBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Networking.Environment env)
        {
            // A new environment value falls through to default and throws until it is given a case
            // here, so adding one to the enum needs a matching case.
            switch (env)
            {
                case Networking.Environment.Production: return "https://pay.retail.example:443/api";
                case Networking.Environment.DevOps: return "https://pay.test.retail.example:443/api";
                case Networking.Environment.Dev:
                case Networking.Environment.Test: 
                case Networking.Environment.Stage_1: 
                case Networking.Environment.Stage_2: 
                case Networking.Environment.Stage_3: 
                case Networking.Environment.Stage_4: 
                case Networking.Environment.Stage_5: 
                case Networking.Environment.Stage_6: 
                case Networking.Environment.Stage_7: 
                case Networking.Environment.Stage_8: 
                case Networking.Environment.Stage_9: 
                case Networking.Environment.Stage_10: 
                case Networking.Environment.Stage_11: 
                case Networking.Environment.Stage_12: 
                case Networking.Environment.Stage_13: 
                case Networking.Environment.Stage_14: 
                case Networking.Environment.Stage_15: 
                    return "https://pay.test.retail.example:443/api";
                default: throw new NotSupportedException();
            } 
        }
    }
}
