/*
 * Maps a snackbar image kind to the drawable resource for its icon.
 */
using System;
using Lanmerio.Common.Common;

namespace Lanmerio.Android.Helpers
{
    public static class SnackbarImageHelper
    {
        /// <summary>
        /// The snackbar icon's drawable; None has no icon.
        /// </summary>
        public static int GetImageId(SnackbarImage image) => image switch
        {
            SnackbarImage.Success => Resource.Drawable.ic_snackbar_success,
            SnackbarImage.Error => Resource.Drawable.ic_snackbar_error,
            SnackbarImage.Warning => Resource.Drawable.ic_snackbar_warning,
            _ => throw new ArgumentOutOfRangeException(nameof(image), image, "The snackbar image has no icon")
        };
    }
}
