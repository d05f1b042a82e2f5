/*
 * Holds a product's image links for binding, built once in the constructor by passing each Media
 * item through the link provider. Setting ImageUrls to a different sequence raises a change
 * notification.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class ProductImages : NotifyPropertyChanged
    {
        private IEnumerable<string> _imageUrls;
        public IEnumerable<string> ImageUrls
        {
            get => _imageUrls;
            set
            {
                if (Equals(value, _imageUrls)) return;
                _imageUrls = value;
                RaisePropertyChanged(nameof(ImageUrls));
            }
        }
        
        public ProductImages(Product product, IEcomImageLinkProvider ecomImageLinkProvider)
        {
            // Null Media gives an empty sequence. A null link becomes an empty string, so there is
            // one entry per Media item. Select is lazy, so BuildLink runs again each time the
            // sequence is enumerated.
            _imageUrls = product.Media?
                .Select(img => ecomImageLinkProvider.BuildLink(img) ?? "")
                ?? Enumerable.Empty<string>();
        }
    }
}
