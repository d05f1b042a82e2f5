using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Ecom.Cart.Errors
{
    /// <summary>
    /// The delivery address is outside the chosen store's area.
    /// </summary>
    public class IncorrectAddressError : DomainError
    {
    }
}
