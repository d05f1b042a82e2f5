/*
 * A category item view model that also keeps an optional parent category. Parent is null when none
 * is given, and everything else comes from the base CategoryItemViewModel.
 */
namespace Lanmerio.Common.Ecom.Products.ViewModels
{
    public class SubCategoryItemViewModel : Lanmerio.Common.Home.CategoryItemViewModel
    {
        #region Properties

        public Category Parent { get; }

        #endregion

        #region Constructor

        public SubCategoryItemViewModel (Category category, Category parent = null) : base (category)
        {
            Parent = parent;
        }

        #endregion
    }
}
