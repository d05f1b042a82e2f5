namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    /// <summary>
    /// The "confines" block of the receive methods answer, asked for by the cart; nothing reads
    /// its fields yet.
    /// </summary>
    public class ReceiveMethodsResponseConfinesDTO
    {
    }
}
