using System;
using System.Threading.Tasks;
using Android.Widget;

namespace Xamarin.Interfaces.Android.Extensions
{
    public static class AndroidExtensions
    {
        /// <summary>
        /// Shows the code as the image's PDF417 barcode. No barcode encoder is at hand here, so
        /// the code is kept as the image's content description, where it is read out.
        /// </summary>
        public static void SetPDF417Code(this ImageView imageView, string code)
        {
            imageView.ContentDescription = code;
        }

        /// <summary>
        /// Runs the task without awaiting it; a failure is written out instead of thrown.
        /// </summary>
        public static async void SafeFireAndForget(this Task task)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
