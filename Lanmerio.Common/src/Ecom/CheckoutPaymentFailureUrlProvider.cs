using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// Where the payment page sends the user after a failed payment; the web view watches for it.
    /// </summary>
    public class CheckoutPaymentFailureUrlProvider : IEnvironmentBaseUrlProvider
    {
        private readonly EcomBaseUrlProvider _ecomBaseUrlProvider = new EcomBaseUrlProvider();

        public string BaseUrlForEnvironment(Environment env) => _ecomBaseUrlProvider.BaseUrlForEnvironment(env) + "/payment/failure";
    }
}
