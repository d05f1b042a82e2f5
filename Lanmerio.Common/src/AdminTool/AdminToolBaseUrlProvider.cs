/*
 * Maps each networking Environment to the admin-tool API base URL. Production and Dev each get
 * their own address, DevOps, Test and every Stage value share one test address, and any other
 * value throws NotSupportedException.
 */
using System;
using Lanmerio.Common.Networking;
using Environment = Lanmerio.Common.Networking.Environment;

namespace Lanmerio.Common.AdminTool
{
    class AdminToolBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Environment env)
        {
            switch (env)
            {
                case Environment.Production:
                    return "https://mobile.shop.example/v2/api";
                case Environment.DevOps:
                case Environment.Test:
                    return "https://test-mobile.shop.example/api";
                case Environment.Dev:
                    return "https://epromo.shop.example/api";
                case Environment.Stage_1:
                case Environment.Stage_2:
                case Environment.Stage_3:
                case Environment.Stage_4:
                case Environment.Stage_5:
                case Environment.Stage_6:
                case Environment.Stage_7:
                case Environment.Stage_8:
                case Environment.Stage_9:
                case Environment.Stage_10:
                case Environment.Stage_11:
                case Environment.Stage_12:
                case Environment.Stage_13:
                case Environment.Stage_14:
                case Environment.Stage_15:
                    return "https://test-mobile.shop.example/api";
                // Any enum value not listed above, including ones added later, throws rather than
                // falling back to some default URL.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
