namespace Lanmerio.Common.Reviews
{
    /// <summary>
    /// Read from the number or the name the server sends.
    /// </summary>
    public enum CheckAddingStatus
    {
        CanReview,
        NoProduct,
        AlreadyReviewed
    }
}
