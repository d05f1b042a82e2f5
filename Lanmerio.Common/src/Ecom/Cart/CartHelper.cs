/*
 * Rounds stock down to a whole number of basket steps for weighed goods, while unit goods keep
 * their stock unchanged.
 */
using Lanmerio.Common.Ecom.Products;

namespace Lanmerio.Common.Ecom.Cart
{
    internal static class CartHelper
    {
        public static decimal ComputeStock(double realStock, double basketStepDouble, ProductUnitType unitType)
        {
            if (unitType == ProductUnitType.Unit)
                return (decimal)realStock;

            var stockDecimal = (decimal)realStock;
            var basketStepDecimal = (decimal)basketStepDouble;
            // For example, stock 2.7 with step 0.5 leaves a remainder of 0.2, so the result is
            // 2.5. A step of zero throws on decimal modulo.
            var remaider = stockDecimal % basketStepDecimal;
            return stockDecimal - remaider;
        }
    }
}
