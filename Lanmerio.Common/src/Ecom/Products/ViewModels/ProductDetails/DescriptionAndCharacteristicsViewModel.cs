/*
 * Builds the product-details block that shows the description and the characteristics table. The
 * description keeps its text with each newline turned into an HTML line break. Each characteristic
 * becomes an item view model, and an extra first row is built from the product's GimaId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
     public class DescriptionAndCharacteristicsViewModel : BaseItemViewModel
    {
        #region Properties

        private string _description;
        public string Description
        {
            get => _description;
            private set => SetProperty(ref _description, value);
        }

        public string DescriptionString => "Описание";
        public string CharacteristicString=> "Характеристики";
        public List<CharacteristicItemViewModel> Characteristics { get; }

        #endregion

        #region Constructor

        public DescriptionAndCharacteristicsViewModel(Product product)
        {
            // Produces null if either Description or Content is null. Otherwise "a\nb" becomes
            // "a<br />b".
            Description = product.Description?.Content?.Replace("\n", "<br />");
            // A null Characteristics yields an empty list, so the Insert below never runs against
            // null.
            Characteristics = product.Characteristics?
                .Select(x => new CharacteristicItemViewModel(x))
                .ToList() ?? new List<CharacteristicItemViewModel>();
            
            // This Id 0 row always goes at index 0, ahead of the product's own characteristics,
            // even when the product has none.
            Characteristics.Insert(0, new CharacteristicItemViewModel(new Characteristic
            {
                Id = 0,
                Title = "Артикул",
                Value = product.GimaId
            }));
        }
        #endregion
    }
}
