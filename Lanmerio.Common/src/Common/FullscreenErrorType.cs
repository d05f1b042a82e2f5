namespace Lanmerio.Common.Common
{
    public enum FullscreenErrorType
    {
        Retry,
        IncorrectAddress,
        /// <summary>
        /// The generic error, shown with the texts of Retry.
        /// </summary>
        CommonError = Retry
    }
}
