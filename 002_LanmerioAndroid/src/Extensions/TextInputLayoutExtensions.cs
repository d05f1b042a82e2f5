using Google.Android.Material.TextField;

namespace Lanmerio.Android.Extensions
{
    public static class TextInputLayoutExtensions
    {
        /// <summary>
        /// Shows the error text under the field while hasError is true, and clears and turns off
        /// the error otherwise.
        /// </summary>
        public static void SetError(this TextInputLayout layout, string? error, bool hasError)
        {
            layout.ErrorEnabled = hasError;
            layout.Error = hasError ? error : null;
        }
    }
}
