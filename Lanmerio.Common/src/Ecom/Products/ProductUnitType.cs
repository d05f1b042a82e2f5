namespace Lanmerio.Common.Ecom.Products
{
    /// <summary>
    /// The unit a price is given for; read from JSON by name.
    /// </summary>
    public enum ProductUnitType
    {
        Unit,
        Gram_100,
        Kilogram_1
    }
}
