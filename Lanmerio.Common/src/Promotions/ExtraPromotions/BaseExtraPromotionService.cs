using System.Linq;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Navigation;

namespace Lanmerio.Common.Promotions.ExtraPromotions
{
    /// <summary>
    /// Shows the region's popup promotions, each once per user; the platform opens the popup.
    /// </summary>
    public abstract class BaseExtraPromotionService
    {
        protected BaseExtraPromotionService(IAdminContext adminContext, IEcomContext ecomContext, INavigationContext navigationContext)
        {
            AdminContext = adminContext;
            EcomContext = ecomContext;
            NavigationContext = navigationContext;
        }

        protected IAdminContext AdminContext { get; }
        protected IEcomContext EcomContext { get; }
        protected INavigationContext NavigationContext { get; }

        /// <summary>
        /// Opens the first loaded popup promotion not shown yet and marks it shown. Returns false
        /// when every one has been shown.
        /// </summary>
        public bool TryShowExtraPromotion()
        {
            var promotion = AdminContext.ExtraPromotions().FirstOrDefault(p => !AdminContext.IsShowedExtraPromotion(p.Id));
            if (promotion == null)
            {
                return false;
            }

            AdminContext.AddShowedExtraPromotion(promotion.Id);
            OpenPopup(promotion);
            return true;
        }

        protected abstract void OpenPopup(ExtraPromotion extraPromotion);
    }
}
