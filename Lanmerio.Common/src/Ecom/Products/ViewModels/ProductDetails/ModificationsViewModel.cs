/*
 * Turns each modification of a ProductInCart into a picker view model and records what the user
 * picks. Each picker receives WriteSelected as its callback, its modification item, and an
 * observable of the warning's IsEnabled state. When a value is picked, WriteSelected stores it in
 * the ProductInCart. For image-type modifications it also replaces the shared ProductImages URLs.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Products.Modifications;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Ecom.ProducModels;
using static Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails.ProductDetailsViewModel_D;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class ModificationsViewModel : BaseItemViewModel
    {
        #region Fields

        private readonly ProductInCart _productInCart;
        private readonly ProductImages _productImages;

        #endregion

        #region Properties

        public ObservableCollection<ModificationPickerViewModel> Modifications { get; }

        #endregion

        #region Constructor

        public ModificationsViewModel (
            ProducModels.Product product,
            ForCase forCase,
            ProductInCart productInCart,
            ProductImages productImages,
            NotAllModificationsWarningViewModel notAllModsWarningVm)
        {
            _productInCart = productInCart;
            _productImages = productImages;

            // StartWith makes each picker receive the warning's current IsEnabled value as soon as
            // it subscribes, then every later change. Without it a picker would see nothing until
            // the flag changed.
            Modifications = _productInCart.Modifications
                .Select (modItemVm => new ModificationPickerViewModel (
                    WriteSelected, 
                    modItemVm,
                    notAllModsWarningVm.OnPropertyChanges (x => x.IsEnabled).StartWith (notAllModsWarningVm.IsEnabled)))
                .ToObservableCollection ();
        }
        
        #endregion

        #region Methods

        private void WriteSelected (ProductDetailsModificationItemViewModel_D modificationItemVm,
            ModificationValueViewModel modificationValueVm)
        {
            // A null value leaves both the images and the cart selection unchanged.
            if(modificationValueVm == null) return;

            var modification = modificationItemVm.Modification;
            // Only image-type modifications swap the gallery. Other types just record the chosen
            // value in the cart.
            if (modification.ViewType == ModificationValueType.Image)
            {
                _productImages.ImageUrls = modificationValueVm.ImageUrls;
            }
            _productInCart.WriteSelectedModifications (modification, modificationValueVm.Value);
        }
        #endregion
    }
}
