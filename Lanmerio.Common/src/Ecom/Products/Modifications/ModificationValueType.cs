namespace Lanmerio.Common.Ecom.Products.Modifications
{
    /// <summary>
    /// How a modification's values are shown: as a list, as text chips or as images.
    /// </summary>
    public enum ModificationValueType
    {
        Enum,
        Text,
        Image
    }
}
