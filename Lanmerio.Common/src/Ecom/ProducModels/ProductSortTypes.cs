/*
 * Holds the list of sort types; DefaultSort builds a new rank-ascending instance on each read, so
 * changing one copy affects no other.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class ProductSortTypes
    {
        public static ProductSortType DefaultSort => 
            new ProductSortType {Name = "По популярности", Field = "rank", Direction = "asc", SerialNumber = 1};

        public List<ProductSortType> Items;
    }
}
