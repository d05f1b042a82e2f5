/*
 * Turns the three supported product unit types into short per-unit labels in Russian and rejects
 * any other value.
 */
using System;

namespace Lanmerio.Common.Ecom.Products
{
    public static class ProductUnitTypeExtensions
    {
        public static string ToPerUnitString(this ProductUnitType productUnitType)
        {
            switch (productUnitType)
            {
                case ProductUnitType.Unit:
                    return "1 шт";
                case ProductUnitType.Kilogram_1:
                    return "1 кг";
                case ProductUnitType.Gram_100:
                    return "100 гр";
                // Any other enum value, including one cast from an unknown number, throws
                // ArgumentException rather than returning a fallback label.
                default:
                    throw new ArgumentException(
                        $"{nameof(productUnitType)} value {productUnitType} is not supported");
            }
        }
    }
}
