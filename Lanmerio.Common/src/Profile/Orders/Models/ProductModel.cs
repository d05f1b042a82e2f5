/*
 * Holds one product line of an order with its ordered and collected quantity and price, its weight
 * and the modifications chosen for it.
 */
using System.Collections.Generic;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Profile.Orders.Models
{
    /// <summary>
    /// An ordered product: QtyInit and PriceInit as ordered, Qty and Price as collected.
    /// </summary>
    public class ProductModel
    {
        public int ItemId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public long? ImageId { get; set; }
        public decimal Price { get; set; }
        public decimal PriceInit { get; set; }
        /// <summary>
        /// Quantities are doubles, so fractional amounts fit.
        /// </summary>
        public double Qty { get; set; }
        public double QtyInit { get; set; }
        public double Weight { get; set; }
        public bool ProductTypeIsPerKilo { get; set; }
        public int? SourceItemId { get; set; }
        public int? DestItemId { get; set; }
        /// <summary>
        /// No default list, so this may be null.
        /// </summary>
        public List<SelectedModification> SelectedModifications { get; set; }
    }
}
