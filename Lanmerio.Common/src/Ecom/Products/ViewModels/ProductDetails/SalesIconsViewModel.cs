/*
 * Works out once, from a product, which sale badges to show and their texts; every value is
 * read-only after construction.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class SalesIconsViewModel : BaseItemViewModel
    {
        public bool IsNewProductVisible { get; }
        
        public bool IsCashbackVisible { get; }
        
        public bool IsDiscountVisible { get; }
        
        public string NewProductText { get; }
        
        public string CashbackText { get; }
        
        public string DiscountText { get; }

        public SalesIconsViewModel(Product product)
        {
            IsNewProductVisible = product.IsNew ;
            IsCashbackVisible = product.Cashback != null;
            // A discount badge needs both a discount and an old price.
            IsDiscountVisible = product.Discount != null && product.OldPrice != null;
            NewProductText = "новинка";
            // A null Cashback interpolates as empty, giving just "%". The same applies to
            // DiscountText, giving just "-". Visibility flags keep these texts hidden.
            CashbackText = $"{product.Cashback?.Amount}%";
            DiscountText = $"-{product.Discount?.ValueInPercent}";
            
            // When all three badges qualify, the new-product badge is dropped, so at most two
            // badges are visible.
            if(IsNewProductVisible && IsCashbackVisible && IsDiscountVisible)
                IsNewProductVisible = false;
        }
    }
}
