using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// The shop's site that payment pages return to; the app watches for it in the web view to
    /// learn that a payment or a card registration has finished.
    /// </summary>
    public class CheckoutPaymentSuccessUrlProvider : IEnvironmentBaseUrlProvider
    {
        public string BaseUrlForEnvironment(Networking.Environment env) =>
            env switch
            {
                Networking.Environment.Production => "https://shop.example/payment",
                _ => "https://test.shop.example/payment"
            };
    }
}
