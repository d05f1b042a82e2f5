using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    /// <summary>
    /// No store delivers to the address.
    /// </summary>
    public class NoStoreForDelivery : DomainError
    {
    }
}
