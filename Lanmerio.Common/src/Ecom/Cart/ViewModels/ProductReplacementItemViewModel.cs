/*
 * Represents one unavailable cart offer together with the product view models suggested in its
 * place. Id and Name are read live from the offer, while ImageUrl is stored and notifies on
 * change.
 */
using System;
using System.Collections.Generic;

using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    public sealed class ProductReplacementItemViewModel : BaseItemViewModel
    {
        private readonly ProductOffer _offer;

        private string _imageUrl;

        public long? Id => _offer.Id;
        public string Name => _offer.Name;
        public string ImageUrl
        {
            get => _imageUrl;
            private set
            {
                if (string.Equals(_imageUrl, value))
                {
                    return;
                }

                _imageUrl = value;
                RaisePropertyChanged();
            }
        }
        public string Subheader => "Похожие товары";
        public IReadOnlyList<ProductItemViewModel> Recommendations { get; }

        public ProductReplacementItemViewModel(
            ProductOffer offer,
            IReadOnlyList<ProductItemViewModel> recommendations,
            string imageUrl
        )
        {
            _offer = offer;
            Recommendations = recommendations;
            // Going through the setter means a null imageUrl matches the initial null and raises
            // no event.
            ImageUrl = imageUrl;
        }
    }
}
