/*
 * Gathers the section view models of the product details screen into one object with get-only
 * properties, each set once in the constructor. Every section except modifications arrives already
 * built. The modifications section is created here by calling the supplied factory. The product,
 * forCase and productInCart arguments are used only to feed that factory and are not stored.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Products.Modifications;
using Lanmerio.Common.Recommendations.ViewModels;
using static Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails.ProductDetailsViewModel_D;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class MainViewModel : BaseItemViewModel
    {
        #region Properties

        public ImagesAndCashbackViewModel ImagesAndCashbackViewModel { get; }

        public PriceAndLabelsViewModel PriceAndLabelsViewModel { get; }

        public AdultWarningsViewModel AdultWarningsViewModel { get; }

        public ModificationsViewModel ModificationsViewModel { get; }

        public DescriptionAndCharacteristicsViewModel DescriptionAndCharacteristicsViewModel { get; }

        public BrandAndCategoryViewModel BrandAndCategoryViewModel { get; }

        public UnitTypeInfoViewModel UnitTypeInfoViewModel { get; }

        public RecommendationsViewModel RecommendationsViewModel { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// The parameter order is part of the contract for whatever constructs this type.
        /// Reordering or inserting parameters changes every call site.
        /// </summary>
        public MainViewModel (
            ProductInCart productInCart,
            ProducModels.Product product,
            ForCase forCase,
            ImagesAndCashbackViewModel imagesAndCashbackViewModel,
            PriceAndLabelsViewModel priceAndLabelsViewModel,
            AdultWarningsViewModel adultWarningsViewModel,
            System.Func<ProducModels.Product, ForCase, ProductInCart, ModificationsViewModel> modificationsViewModelFactory,
            DescriptionAndCharacteristicsViewModel descriptionAndCharacteristicsViewModel,
            BrandAndCategoryViewModel brandAndCategoryViewModel,
            UnitTypeInfoViewModel unitTypeInfoViewModel,
            RecommendationsViewModel recommendationsViewModel)
        {
            ImagesAndCashbackViewModel = imagesAndCashbackViewModel;
            PriceAndLabelsViewModel = priceAndLabelsViewModel;
            AdultWarningsViewModel = adultWarningsViewModel;
            // The factory runs once per MainViewModel, so each instance gets its own
            // ModificationsViewModel built from the same cart entry and product passed in
            // alongside the other sections.
            ModificationsViewModel = modificationsViewModelFactory (product, forCase, productInCart);
            DescriptionAndCharacteristicsViewModel = descriptionAndCharacteristicsViewModel;
            BrandAndCategoryViewModel = brandAndCategoryViewModel;
            UnitTypeInfoViewModel = unitTypeInfoViewModel;
            RecommendationsViewModel = recommendationsViewModel;
        }

        #endregion
    }
}
