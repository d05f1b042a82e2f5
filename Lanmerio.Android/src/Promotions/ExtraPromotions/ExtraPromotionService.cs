/*
 * Opens an extra promotion as a dialog over the current activity, filling in the popup step of the
 * shared base service. The fragment is created through the activity's fragment factory and
 * receives the promotion as its navigation parameter.
 */
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.Promotions.ExtraPromotions;
using AndroidX.AppCompat.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Xamarin.Essentials;

namespace Lanmerio.Android.Promotions.ExtraPromotions
{
    public class ExtraPromotionService : BaseExtraPromotionService
    {
        public ExtraPromotionService(IAdminContext adminContext, IEcomContext ecomContext, INavigationContext navigationContext) : base(adminContext, ecomContext, navigationContext)
        {
        }
        
        protected override void OpenPopup(ExtraPromotion extraPromotion)
        {
            // Nothing is shown when there is no current activity or when it is not an
            // AppCompatActivity.
            if (Platform.CurrentActivity is AppCompatActivity activity)
            {
                var dialogFragment = activity.SupportFragmentManager.FragmentFactory.Instantiate<ExtraPromotionFragment>();
                // The bundle carries the parameter that ExtraPromotionFragment reads back with
                // RequireNavParam to build its view model.
                dialogFragment.Arguments = new ExtraPromotionViewModel.Parameter(extraPromotion).ToNavBundle();
                dialogFragment.Show(activity.SupportFragmentManager, dialogFragment.Tag);
            }
        }
    }
}
