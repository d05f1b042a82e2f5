/*
 * Holds the mapped cart: available and unavailable offers, discounts, and the summary amounts
 * taken from the server.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.Cart
{
    public class CartModel
    {
        /// <summary>
        /// CartMapper passes the decimals in this order: delivery total, delivery, delivery over
        /// price, weight, subtotal, total. All of them are decimal, so swapped arguments still
        /// compile.
        /// </summary>
        public CartModel(
            IEnumerable<ProductOffer> items,
            IEnumerable<ProductOffer> itemsUnavailable,
            IEnumerable<CartDiscount> discounts,
            decimal summaryDeliveryTotalPrice,
            decimal summaryDeliveryPrice,
            decimal summaryDeliveryOverPrice,
            decimal summaryTotalWeight,
            decimal subtotal,
            decimal total)
        {
            // Each sequence is copied into a new list, so lazy LINQ queries from CartMapper run
            // once here and later edits to these lists leave the sources untouched.
            Items = new List<ProductOffer>(items);
            ItemsUnavailable = new List<ProductOffer>(itemsUnavailable);
            Discounts = new List<CartDiscount>(discounts);
            DeliveryTotalPrice = summaryDeliveryTotalPrice;
            DeliveryPrice = summaryDeliveryPrice;
            DeliveryOverPrice = summaryDeliveryOverPrice;
            TotalWeight = summaryTotalWeight;
            Subtotal = subtotal;
            Total = total;
        }

        public List<ProductOffer> Items { get; set; }

        public List<ProductOffer> ItemsUnavailable { get; set; }

        public List<CartDiscount> Discounts { get; set; }

        public decimal DeliveryTotalPrice { get; set; }

        public decimal TotalWeight { get; set; }

        public decimal DeliveryPrice { get; set; }

        public decimal DeliveryOverPrice { get; set; }

        /// <summary>
        /// Subtotal and Total can only be set through the constructor, unlike the other amounts.
        /// </summary>
        public decimal Subtotal { get; }

        public decimal Total { get; }
    }
}
