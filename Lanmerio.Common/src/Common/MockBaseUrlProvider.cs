/*
 * Maps each supported deployment environment value to one fixed base API address, the same for all
 * of them.
 */
using Lanmerio.Common.Networking;
using System;

namespace Lanmerio.Common.Common
{
    public class MockBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        /// <summary>
        /// Production, DevOps, Test, Dev and Stage_1 through Stage_15 all return the identical
        /// string. Switching between these environments therefore changes nothing in requests built
        /// from this base URL.
        /// </summary>
        public string BaseUrlForEnvironment(Networking.Environment env)
        {
            switch (env)
            {
                // The nineteen cases share one return value. Listing them separately means only
                // these values are accepted, and any value not listed reaches default.
                case Networking.Environment.Production:
                    return "https://mock-server.example/api";
                case Networking.Environment.DevOps:
                    return "https://mock-server.example/api";
                case Networking.Environment.Test:
                    return "https://mock-server.example/api";
                case Networking.Environment.Dev:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_1:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_2:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_3:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_4:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_5:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_6:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_7:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_8:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_9:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_10:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_11:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_12:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_13:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_14:
                    return "https://mock-server.example/api";
                case Networking.Environment.Stage_15:
                    return "https://mock-server.example/api";
                // An Environment value without a case throws NotSupportedException. A new enum
                // member therefore needs its own case before it can be used with this provider.
                default:
                    throw new NotSupportedException();
            } 
        }
    }
}
