namespace Lanmerio.Common.Ecom.ProducModels
{
    /// <summary>
    /// The unit of a cashback limit: pieces (the default) or kilograms.
    /// </summary>
    public enum LimitType
    {
        Pieces,
        Kg
    }
}
