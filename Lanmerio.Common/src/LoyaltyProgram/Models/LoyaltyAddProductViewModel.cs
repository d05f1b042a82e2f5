/*
 * Carries one product line of a loyalty transaction as immutable data and formats it for display
 * through LoyaltyProductViewModel, which reads the wrapped LoyaltyProduct on every property access
 * rather than caching strings. Points and express points render with two decimals and a plus sign
 * when positive, stamps render as whole numbers, and the Negative flags let the view style
 * deductions separately.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class LoyaltyProduct
    {
        public LoyaltyProduct(string code,
            string domain,
            decimal points,
            decimal expressPoints,
            decimal stamps,
            double quantity,
            double price,
            long image,
            string name)
        {
            Code = code;
            Domain = domain;
            Points = points;
            ExpressPoints = expressPoints;
            Stamps = stamps;
            Quantity = quantity;
            Price = price;
            Image = image;
            Name = name;
        }

        public string Name { get; }

        public string Code { get; }
        
        public string Domain { get; }

        public double Price { get; }

        public long Image { get; }

        public double Quantity { get; }

        public decimal Points { get; }

        public decimal ExpressPoints { get; }

        public decimal Stamps { get; }
    }

    public class LoyaltyProductViewModel : BaseItemViewModel
    {
        private readonly LoyaltyProduct _loyaltyProduct;
        private readonly IEcomImageLinkProvider _ecomImageLinkProvider;
        private readonly bool _shouldShowStamps;

        public LoyaltyProductViewModel(LoyaltyProduct loyaltyProduct, bool showStamps, IEcomImageLinkProvider ecomImageLinkProvider)
        {
            _loyaltyProduct = loyaltyProduct;
            _ecomImageLinkProvider = ecomImageLinkProvider;
            _shouldShowStamps = showStamps;
        }

        public string Code => _loyaltyProduct.Code ?? "";

        /// <summary>
        /// A null name falls back to a fixed placeholder text, just as a null Code falls back to an
        /// empty string.
        /// </summary>
        public string Name => _loyaltyProduct.Name ?? "Имя товара";

        public string Price => $"{_loyaltyProduct.Price:N2} ₽";

        /// <summary>
        /// An image id of 0 counts as having no image.
        /// </summary>
        public bool HasImage => _loyaltyProduct.Image != default;

        public string ImageUrl => _ecomImageLinkProvider.BuildLink(_loyaltyProduct.Image) ?? "";

        /// <summary>
        /// Example: Price 300 and Quantity 2 give 150.00 per unit followed by 2 pieces; the N2
        /// output follows the current culture's separators.
        /// </summary>
        public string UnitPriceAndQuantity => $"{_loyaltyProduct.Price / _loyaltyProduct.Quantity:N2} ₽/шт · {_loyaltyProduct.Quantity} шт";

        public bool HasPoints => _loyaltyProduct.Points != decimal.Zero;

        /// <summary>
        /// Example: 5 gives +5.00, -3 gives -3.00 and 0 gives 0.00 with no sign.
        /// </summary>
        public string Points => _loyaltyProduct.Points <= 0 ? string.Format("{0:N2}", _loyaltyProduct.Points)
            : string.Format("+{0:N2}", _loyaltyProduct.Points);

        public bool HasExpressPoints => _loyaltyProduct.ExpressPoints != decimal.Zero;

        public string ExpressPoints => _loyaltyProduct.ExpressPoints <= 0 ? string.Format("{0:N2}", _loyaltyProduct.ExpressPoints)
            : string.Format("+{0:N2}", _loyaltyProduct.ExpressPoints);

        /// <summary>
        /// Only this flag honours the constructor's showStamps switch; Stamps and NegativeStamps
        /// ignore it.
        /// </summary>
        public bool HasStamps => _shouldShowStamps && _loyaltyProduct.Stamps != decimal.Zero;

        /// <summary>
        /// The int cast truncates toward zero, so 2.7 renders as +2 and 0.5 renders as +0.
        /// </summary>
        public string Stamps => _loyaltyProduct.Stamps <= 0 ? $"{(int)_loyaltyProduct.Stamps}" : $"+{(int)_loyaltyProduct.Stamps}";

        public bool NegativeStamps => _loyaltyProduct.Stamps < default(decimal);

        public bool NegativePoints => _loyaltyProduct.Points < default(decimal);

        public bool NegativeExpressPoints => _loyaltyProduct.ExpressPoints < default(decimal);
    }
}
