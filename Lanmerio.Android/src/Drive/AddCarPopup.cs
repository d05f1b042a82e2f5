using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.Drive;

namespace Lanmerio.Android.Drive
{
    /// <summary>
    /// The car form shown over the current activity, for screens that take the car it saves.
    /// </summary>
    internal static class AddCarPopup
    {
        /// <summary>
        /// The saved car, or null when the form closes without saving (or no activity shows it).
        /// </summary>
        public static async Task<Car?> ShowAsync(FragmentFactory fragmentFactory, CarFormViewModel.Parameter parameter)
        {
            if (Xamarin.Essentials.Platform.CurrentActivity is not AppCompatActivity activity)
            {
                return null;
            }

            var sheet = fragmentFactory.Instantiate<AddCarPopupFragment>();
            sheet.Arguments = parameter.ToNavBundle();
            sheet.Show(activity.SupportFragmentManager, string.Empty);
            return await sheet.WaitAddingCar();
        }
    }
}
