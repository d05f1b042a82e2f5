namespace Lanmerio.Common.Ecom.Cart.Managers
{
    public interface INetworkSettings
    {
        /// <summary>
        /// The salt of the request signing hash.
        /// </summary>
        string GetVersionString();
    }
}
