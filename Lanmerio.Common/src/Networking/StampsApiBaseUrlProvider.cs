/*
 * Maps each supported environment to the base address of the content API. Production, Test and Dev
 * each get their own host with an ecom/content path. Stage_1 through Stage_14 follow a single
 * numbered pattern on a shared staging domain with a v1/content path. Any other Environment value
 * throws NotSupportedException instead of falling back to a default.
 */
namespace Lanmerio.Common.Networking
{
    public class StampsApiBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Environment env)
        {
            // Stage numbers match the host numbers one to one, so Stage_5 yields the host numbered
            // 5; a new stage needs its own case here.
            switch (env)
            {
                case Environment.Production:
                    return "https://mobile.retailer.example/ecom/content";
                case Environment.Test:
                    return "https://test-mobile.delivery.retailer.example/ecom/content";
                case Environment.Dev:
                    return "https://epromo.delivery.retailer.example/ecom/content";
                case Environment.Stage_1:
                    return "https://api-stage-1.app-feature.agency.example/v1/content";
                case Environment.Stage_2:
                    return "https://api-stage-2.app-feature.agency.example/v1/content";
                case Environment.Stage_3:
                    return "https://api-stage-3.app-feature.agency.example/v1/content";
                case Environment.Stage_4:
                    return "https://api-stage-4.app-feature.agency.example/v1/content";
                case Environment.Stage_5:
                    return "https://api-stage-5.app-feature.agency.example/v1/content";
                case Environment.Stage_6:
                    return "https://api-stage-6.app-feature.agency.example/v1/content";
                case Environment.Stage_7:
                    return "https://api-stage-7.app-feature.agency.example/v1/content";
                case Environment.Stage_8:
                    return "https://api-stage-8.app-feature.agency.example/v1/content";
                case Environment.Stage_9:
                    return "https://api-stage-9.app-feature.agency.example/v1/content";
                case Environment.Stage_10:
                    return "https://api-stage-10.app-feature.agency.example/v1/content";
                case Environment.Stage_11:
                    return "https://api-stage-11.app-feature.agency.example/v1/content";
                case Environment.Stage_12:
                    return "https://api-stage-12.app-feature.agency.example/v1/content";
                case Environment.Stage_13:
                    return "https://api-stage-13.app-feature.agency.example/v1/content";
                case Environment.Stage_14:
                    return "https://api-stage-14.app-feature.agency.example/v1/content";
                // Throwing instead of returning a default makes an unmapped environment fail at
                // this call rather than quietly send requests to another environment's server.
                default:
                    throw new System.NotSupportedException();
            }
        }
    }
}
