/*
 * Display state of one gluing value: default, selected or grayed out.
 */
namespace Lanmerio.Common.Ecom.Products.Gluings
{
    public enum GluingValueState
    {
        Default,
        Selected,
        GrayedOut
    }
}
