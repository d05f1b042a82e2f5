/*
 * Central catalog product model that gathers identity, price and old price, stock, cashback,
 * images, description, characteristics, modifications, gluings and review data. Most members are
 * plain settable properties. Three are computed: GimaIdInt from GimaId, InStock from Stock, and
 * BasketStep from Price and a backing field. Modifications and Gluings start as empty lists, so a
 * freshly created product can be enumerated without null checks unless null is assigned later.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Reviews.Model;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class Product
    {
        public string ProductId { get; set; }

        public int Id { get; set; }

        public string? Name { get; set; }

        public string? Title { get; set; }

        public string Code { get; set; }

        public string? Icon { get; set; }

        public string? BrandName { get; set; }

        public string? CategoryName { get; set; }

        public List<CategoryCodeDto>? CategoryCodes { get; set; }

        public string? Type { get; set; }

        public string? Rating { get; set; }

        public List<object> Tags { get; set; }

        public float Weight { get; set; }

        public bool IsNew { get; set; }

        public bool IsActive { get; set; }

        public bool IsAdult { get; set; }

        public bool IsSaleActive { get; set; }

        public Stock Stock { get; set; }

        public Price Price { get; set; }

        public Cashback Cashback { get; set; }

        public CollectibleInfo? Collectible { get; set; }

        public Price OldPrice { get; set; }

        public ProductImage Image { get; set; }

        public string? VendorCode { get; set; }

        public List<int>? Media { get; set; }

        public Description Description { get; set; }

        public List<Characteristic> Characteristics { get; set; }

        public BrandDto Brand { get; set; }

        public string? GimaId { get; set; }

        /// <summary>
        /// int.TryParse yields 0, not null, for null, empty or non-numeric text; for example "42"
        /// gives 42 and "x1" gives 0.
        /// </summary>
        public int? GimaIdInt => int.TryParse(GimaId, out var id) ? id : 0;

        public List<ProductModification> Modifications { get; set;} = new List<ProductModification>();

        /// <summary>
        /// True only when Stock is set and its Qty is above zero; a missing Stock, a Qty of 0 or a
        /// negative Qty all read as not in stock.
        /// </summary>
        public bool InStock => Stock is null ? false : Stock.Qty > 0;

        private double _basketStep;

        /// <summary>
        ///     Шаг корзины. Только для весовых (UnitType == Weight)
        ///     Если вес неизвестен, то значение не задается. Возвращается в таком случае - 1.
        /// </summary>
        public double BasketStep
        {
            // Products sold per piece always get a step of 1. Otherwise a stored 0 also falls back
            // to 1, and any other stored value is returned as is. With Price null the comparison
            // is false, so a stored 0.5 yields 0.5.
            get => Price?.UnitType == Products.ProductUnitType.Unit || _basketStep == 0.0d ? 1.0d : _basketStep;
            set { _basketStep = value; }
        }

        public List<GluingProperty> Gluings { get; set; } = new List<GluingProperty>();

        public Discount? Discount { get; set; }

        public EnergyValue? EnergyValue { get; set; }

        public bool? RegionalCategory { get; set; }

        public Rate? Rate { get; set; }

        public bool ReviewingIsAllowed { get; set; }

        public PlusOnePromotion? PlusOnePromotion { get; set; }
    }
}
