/*
 * Holds one cart line: the product data fixed at construction, plus the two members the cart
 * changes later, Qty and Comment. Every constructor parameter is optional, the lists always end up
 * non-null, and IsNew falls back to false. FromProduct builds an offer from a Product through its
 * CreateOffer extension.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Reviews.Model;

namespace Lanmerio.Common.Ecom.Cart
{
    /// <summary>
    /// A product as a cart line: the product's data and the quantity in the cart. An offer built
    /// from ids only (a cart item that could not be read) has no price or name.
    /// </summary>
    public class ProductOffer
    {
        public ProductOffer(long? id = null,
                            long? productIdLong = null,
                            double qty = 0,
                            string title = null,
                            double normalPrice = 0,
                            double? oldPrice = null,
                            bool isSaleActive = false,
                            Discount discount = null,
                            double weight = 0,
                            int? media = null,
                            double qtyInStock = 0,
                            List<CategoryCodeDto> categoryCodes = null,
                            ProductUnitType unitType = ProductUnitType.Unit,
                            double qtyStep = 1,
                            string code = null,
                            string gimaId = null,
                            bool isAdult = false,
                            bool? isNew = null,
                            List<SelectedModification> selectedModifications = null,
                            ProducModels.Cashback cashback = null,
                            CollectibleInfo collectible = null,
                            PlusOnePromotion plusOnePromotion = null,
                            string comment = null,
                            IEnumerable<object> tags = null)
        {
            Id = id;
            ProductId = productIdLong;
            Qty = qty;
            Name = title;
            Price = normalPrice;
            OldPrice = oldPrice;
            IsSaleActive = isSaleActive;
            Discount = discount;
            Weight = weight;
            ImageId = media;
            QtyInStock = qtyInStock;
            // A missing list becomes an empty one, here and for SelectedModifications and Tags
            // below.
            CategoryCodes = categoryCodes ?? new List<CategoryCodeDto>();
            UnitType = unitType;
            BasketStep = qtyStep;
            Code = code;
            GimaId = gimaId;
            IsAdult = isAdult;
            IsNew = isNew ?? false;
            // Cart.SameLine reads the counts and codes of this list directly, relying on it never
            // being null.
            SelectedModifications = selectedModifications ?? new List<SelectedModification>();
            Cashback = cashback;
            Collectible = collectible;
            PlusOnePromotion = plusOnePromotion;
            Comment = comment;
            // Tags are copied into a new list, so later changes to the passed sequence do not
            // reach the offer.
            Tags = tags?.ToList() ?? new List<object>();
        }

        /// <summary>
        /// The cart item id.
        /// </summary>
        public long? Id { get; }

        public long? ProductId { get; }

        /// <summary>
        /// Set by Cart.SetQty after the server accepts a change, and 0 for a removed line.
        /// </summary>
        public double Qty { get; set; }

        public string Name { get; }

        /// <summary>
        /// The price of one unit (of 1 kg for weighed goods).
        /// </summary>
        public double Price { get; }

        public double? OldPrice { get; }

        public bool IsSaleActive { get; }

        public Discount Discount { get; }

        public double Weight { get; }

        public int? ImageId { get; }

        /// <summary>
        /// Cart.CanBeAdded skips its stock check when this is zero or less.
        /// </summary>
        public double QtyInStock { get; }

        public List<CategoryCodeDto> CategoryCodes { get; }

        public ProductUnitType UnitType { get; }

        /// <summary>
        /// Taken from qtyStep, which defaults to 1. Cart.AddToBasket starts or grows a line by this
        /// amount.
        /// </summary>
        public double BasketStep { get; }

        public string Code { get; }

        public string GimaId { get; }

        public bool IsAdult { get; }

        public bool IsNew { get; }

        /// <summary>
        /// Together with Id, these decide which cart line an offer belongs to.
        /// </summary>
        public List<SelectedModification> SelectedModifications { get; }

        public ProducModels.Cashback Cashback { get; }

        public CollectibleInfo Collectible { get; }

        public PlusOnePromotion PlusOnePromotion { get; }

        /// <summary>
        /// Changed by Cart.SetComment only after the server saved the new text.
        /// </summary>
        public string Comment { get; set; }

        public List<object> Tags { get; }

        /// <summary>
        /// Recomputed on each read, so Price 400 and Qty 0.5 give 200.
        /// </summary>
        public double TotalPrice => Price * Qty;

        public static ProductOffer FromProduct(Product product, double qty, List<SelectedModification> modifications) =>
            product.CreateOffer(qty, modifications);
    }
}
