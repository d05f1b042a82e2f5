namespace Lanmerio.Common.Reviews
{
    /// <summary>
    /// Where the product was bought: sent as "online" or "offline".
    /// </summary>
    public enum Channel
    {
        Online,
        Offline
    }
}
