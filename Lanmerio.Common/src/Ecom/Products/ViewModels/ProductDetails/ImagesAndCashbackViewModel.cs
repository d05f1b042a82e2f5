/*
 * Exposes the image URLs held by a ProductImages object, together with a sales icons view model.
 * Bind sets up an EBind binding that keeps ImageUrls equal to _productImages.ImageUrls, and adds
 * that binding to Disposables. ModificationsViewModel writes ProductImages.ImageUrls when an
 * image-type value is picked. If both receive the same ProductImages instance, the gallery follows
 * that choice.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class ImagesAndCashbackViewModel : BaseItemViewModel
    {
        #region Fields

        private readonly ProductImages _productImages;
        
        #endregion
        
        #region Properties

        /// <summary>
        /// Starts as an empty sequence rather than null, so consumers can enumerate it before the
        /// binding supplies a value.
        /// </summary>
        private IEnumerable<string> _imageUrls = Enumerable.Empty <string>();
        public IEnumerable<string> ImageUrls
        {
            get => _imageUrls;
            private set => SetProperty(ref _imageUrls, value);
        }

        public SalesIconsViewModel SalesIcons { get; }

        #endregion

        #region Constructor

        public ImagesAndCashbackViewModel (ProductImages productImages, SalesIconsViewModel salesIconsVm)
        {
            _productImages = productImages;
            SalesIcons = salesIconsVm;

            Bind ();
        }

        #endregion
        
        #region Methods

        private void Bind ()
        {
            new EBind.EBinding
                {
                    {() => ImageUrls == _productImages.ImageUrls}
                }
                .AddTo(Disposables);
        }

        #endregion
    }
}
