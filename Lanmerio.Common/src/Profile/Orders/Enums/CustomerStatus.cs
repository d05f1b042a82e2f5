namespace Lanmerio.Common.Profile.Orders.Enums
{
    /// <summary>
    /// An order's status as shown to the customer, read by name.
    /// </summary>
    public enum CustomerStatus
    {
        New,
        InProgress,
        Ready,
        Delivered,
        Completed,
        Canceled
    }
}
