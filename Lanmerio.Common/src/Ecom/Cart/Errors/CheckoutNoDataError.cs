using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Ecom.Cart.Errors
{
    /// <summary>
    /// The checkout server refused to price the cart (e.g. a wrong promo code); Message is the
    /// server's text and Link the conditions page, when given.
    /// </summary>
    public class CheckoutNoDataError : DomainError
    {
        public string Link { get; set; }
    }
}
