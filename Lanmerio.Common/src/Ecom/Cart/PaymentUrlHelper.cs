/*
 * Builds the payment return and failure addresses for the current environment. It packs them,
 * together with a payment address and order ids, into the checkout web view's parameter.
 */
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Networking;
using Lanmerio.Common.Profile.UserCards;

namespace Lanmerio.Common.Ecom.Cart
{
    /// <summary>
    /// The return and failure addresses sent with an order, and the web view parameter that
    /// watches for them.
    /// </summary>
    public class PaymentUrlHelper
    {
        private readonly CheckoutPaymentSuccessUrlProvider _successUrlProvider;
        private readonly CheckoutPaymentFailureUrlProvider _failureUrlProvider;
        private readonly IEnvironmentManager _environmentManager;

        public PaymentUrlHelper(CheckoutPaymentSuccessUrlProvider successUrlProvider,
                                CheckoutPaymentFailureUrlProvider failureUrlProvider,
                                IEnvironmentManager environmentManager)
        {
            _successUrlProvider = successUrlProvider;
            _failureUrlProvider = failureUrlProvider;
            _environmentManager = environmentManager;
        }

        /// <summary>
        /// Read on each access, so an environment switch takes effect without a new helper.
        /// </summary>
        public string ReturnUrl => _successUrlProvider.BaseUrlForEnvironment(_environmentManager.CurrentEnvironment);

        public string FailureUrl => _failureUrlProvider.BaseUrlForEnvironment(_environmentManager.CurrentEnvironment);

        /// <summary>
        /// ReturnUrl and FailureUrl are resolved at the moment the parameter is built.
        /// </summary>
        public CheckoutWebViewModel.Parameter GetParameter(string paymentUrl, string[] orderIds) =>
            new CheckoutWebViewModel.Parameter(paymentUrl, ReturnUrl, FailureUrl, orderIds);
    }
}
