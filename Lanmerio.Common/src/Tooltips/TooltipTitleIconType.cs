/*
 * Lists the icon kinds a tooltip title can show, including none.
 */
namespace Lanmerio.Common.Tooltips
{
    public enum TooltipTitleIconType
    {
        None,
        Category,
        Delivery,
        Offers,
        Shopping
    }
}
