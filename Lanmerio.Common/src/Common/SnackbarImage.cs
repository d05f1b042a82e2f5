namespace Lanmerio.Common.Common
{
    public enum SnackbarImage
    {
        None,
        Success,
        Error,
        Warning,
        /// <summary>
        /// The name the Android side uses for Success.
        /// </summary>
        Succesful = Success
    }
}
