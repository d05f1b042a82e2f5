/*
 * Turns product prices, quantities, units and stock into Russian display strings. Each method
 * switches on ProductUnitType or the product list type. Unit values that a switch does not handle
 * throw NotSupportedException. GetStockInfo returns null when it has nothing to show, and
 * FromProductsTypeToTitle returns an empty string for unlisted types.
 */
using Lanmerio.Common.Ecom.Cart;
using System;
using System.Globalization;

namespace Lanmerio.Common.Ecom.Products
{
    using ProducModels;
    /// <summary>
    /// Вспомогательные методы форматирования для <see cref="Product"/>.
    /// </summary>
    public static class ProductsConverter
    {
        /// <summary>
        /// Цена продукта <see cref="ProductOffer"/> в формате строки.
        /// </summary>
        public static string FromProductOfferToPricePerUnit(ProductOffer product)
        {
            // Price is formatted with the current culture's currency format and two decimals. For
            // Gram_100 a tenth of Price is shown, so a Price of 250 is printed as 25 per 100 g.
            switch (product.UnitType)
            {
                case ProductUnitType.Unit:
                    return $"{product.Price:C2}/шт";
                case ProductUnitType.Kilogram_1:
                    return $"{product.Price:C2}/кг";
                case ProductUnitType.Gram_100:
                    return $"{product.Price / 10:C2}/100г";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Возвращает строковое представление количества товара.
        /// </summary>
        public static string FromProductToQty(this double qty, ProductUnitType unitType, bool addDot = false, bool withFraction = true)
        {
            // The cast cuts unit counts to an integer, so 2.7 becomes "2 шт". addDot only appends
            // a period in this case.
            switch (unitType)
            {
                case ProductUnitType.Unit:

                    if (addDot)
                    {
                        return $"{((int)qty).ToString()} шт.";
                    }
                    else
                    {
                        return $"{((int)qty).ToString()} шт";
                    }

                // Both weight units are shown in kilograms. With withFraction they use two
                // decimals in the ru-RU culture, so 1.5 gives "1,50 кг"; without it the cast drops
                // the fraction and gives "1 кг".
                case ProductUnitType.Kilogram_1 when withFraction:
                case ProductUnitType.Gram_100 when withFraction:
                    return qty.ToString("F2", CultureInfo.GetCultureInfo("ru-RU")) + " кг";

                case ProductUnitType.Kilogram_1 when !withFraction:
                case ProductUnitType.Gram_100 when !withFraction:
                    return $"{((int)qty).ToString()} кг";
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Возвращает строковое представление количества товара.
        /// </summary>
        public static string FromProductToQtyNumber(this double qty, ProductUnitType unitType)
        {
            // The "when true" guards match like plain cases. Unlike FromProductToQty, the F2 text
            // here follows the current culture, not ru-RU, so the decimal separator can differ.
            switch (unitType)
            {
                case ProductUnitType.Unit when true:
                    return $"{(int)qty}";

                case ProductUnitType.Kilogram_1 when true:
                case ProductUnitType.Gram_100 when true:
                    return $"{qty:F2}";
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Возвращает строковое представление единицы измерения товара. (например: шт, кг)
        /// </summary>
        public static string QuantityAlias(ProductUnitType unitType)
        {
            // Gram_100 maps to "кг" here, matching the kilogram display in FromProductToQty;
            // QuantityAliasExtended returns "100 г" for it instead.
            switch (unitType)
            {
                case ProductUnitType.Unit when true:
                    return "шт";
                case ProductUnitType.Kilogram_1 when true:
                case ProductUnitType.Gram_100 when true:
                    return "кг";
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Возвращает строковое представление единицы измерения товара. (например: шт, кг, 100 г)
        /// </summary>
        public static string QuantityAliasExtended(this ProductUnitType unitType)
        {
            switch (unitType)
            {
                case ProductUnitType.Unit:
                    return "шт";
                case ProductUnitType.Kilogram_1:
                    return "кг";
                case ProductUnitType.Gram_100:
                    return "100 г";
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Получить Qty как строку с меткой от этого продукта для выбранного магазина.
        /// </summary>
        public static string GetStockInfo(Product product, bool withFraction = false)
        {
            var price = product.Price;
            var stock = product.Stock;
            // Nothing is shown without both stock and price, because the unit type comes from the
            // price.
            if (stock == null || price == null)
            {
                return null;
            }

            if (stock.Qty <= 0)
            {
                return null;
            }

            // Quantities above 999 are not printed: 1000 gives "В наличии: много", while 999
            // pieces give "В наличии: 999 шт.".
            if (stock.Qty > 999)
            {
                return "В наличии: много";
            }

            // withFraction defaults to false here, so 2.5 kg of stock is shown as "В наличии: 2
            // кг.".
            var qtyText = FromProductToQty(stock.Qty, price.UnitType, false, withFraction);

            return $"В наличии: {qtyText}.";
        }

        /// <summary>
        /// Получить заголовок для типа продуктов.
        /// </summary>
        public static string FromProductsTypeToTitle(ProductsToLoad type)
        {
            return type switch
            {
                ProductsToLoad.ByPromoOnly => "Суперцены",
                ProductsToLoad.ByCashbackAvailable => "Мой Кешбэк",
                _ => string.Empty
            };
        }
    }
}
