/*
 * Maps a category to the raw resource shown for it.
 */
using Lanmerio.Common.Ecom;
using static Lanmerio.Common.Ecom.CategoryType;

namespace Lanmerio.Android.Extensions;

public static class CategoryTypeExtensions
{
    public static int? ToImageResource(this CategoryType categoryType)
    {
        // Only two categories have a resource; any other gives null, which callers must handle.
        return categoryType switch
        {
            NewYearPartyProgram => Resource.Raw.new_year_lottie_icon,
            PensionerProgram => Resource.Raw.pensioner_lottie_icon,
            _ => null
        };
    }
}
