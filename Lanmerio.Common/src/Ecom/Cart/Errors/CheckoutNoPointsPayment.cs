using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Ecom.Cart.Errors
{
    /// <summary>
    /// The server refused to take the order's payment in points.
    /// </summary>
    public class CheckoutNoPointsPayment : DomainError
    {
    }
}
