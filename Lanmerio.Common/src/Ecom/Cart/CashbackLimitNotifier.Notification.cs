using System.Threading.Tasks;

namespace Lanmerio.Common.Ecom.Cart
{
    public partial class CashbackLimitNotifier
    {
        /// <summary>
        /// The cart quantity (pieces, or kg for weighed goods) is what the cashback limit counts.
        /// </summary>
        private Task HandleNotification(ProductOffer product) => CompareCashbackLimitThenShowSnack(product, product.Qty);
    }
}
