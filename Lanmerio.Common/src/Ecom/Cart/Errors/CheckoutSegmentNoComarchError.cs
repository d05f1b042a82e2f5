using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Ecom.Cart.Errors
{
    /// <summary>
    /// The loyalty system behind points and mechanics is not reachable.
    /// </summary>
    public class CheckoutSegmentNoComarchError : DomainError
    {
    }
}
