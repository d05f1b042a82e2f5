/*
 * Stock snapshot with quantity, store id, an unavailable flag, an optional PriceFrom value and the
 * list of per-shop availability entries.
 */
using Lanmerio.Common.Ecom.ProducModels;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class Stock
    {
        public double Qty { get; set; }

        public int StoreId { get; set; }
        public bool NotAvailable { get; set; }
        public double? PriceFrom { get; set; }
        public List<AvailableShop> Shops { get; set; }
    }
}
