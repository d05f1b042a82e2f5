using Google.Android.Material.TextField;

namespace Lanmerio.Android.Extensions
{
    public static class TextInputLayoutExtensions
    {
        /// <summary>
        /// Shows <paramref name="error"/> under the field while <paramref name="isError"/> is set,
        /// and clears it otherwise.
        /// </summary>
        public static void SetError(this TextInputLayout layout, string? error, bool isError)
        {
            layout.Error = isError ? error : null;
            layout.ErrorEnabled = isError;
        }
    }
}
