/*
 * Reuses the category item unchanged and differs from its base only by type.
 */
using Lanmerio.Common.Ecom;

namespace Lanmerio.Common.Home
{
    public class CashbackAvailableCategoryItemViewModel : CategoryItemViewModel
    {
        public CashbackAvailableCategoryItemViewModel(Category category) : base(category) { }
    }
}
